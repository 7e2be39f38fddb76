/*
 * Resolves which server and credentials serve a domain. It keeps a per-domain list of ServidorEFCM
 * in storage and asks the broker web service when an entry is missing, expired or has no Uri.
 * Broker results carry a validity of now plus BROKER_PRAZO_EM_MINUTOS, and their password is
 * decrypted with the user name as key. Broker errors other than ServidorException are reduced to
 * an empty ServidorDTO, which then fails the Uri check, so callers see ServidorException or
 * ValidationException.
 */
using PCRCore.BLL;
using PCRCore.DTO;
using PCRCore.Exceptions;
using PCRCore.Facades;
using PCRCore.Interfaces;
using PCRCore.Util;
using SAPHGestaoInterfaceService.Broker;
using System;
using System.Collections.Generic;
using System.Linq;


namespace PCRCore.Servicos
{
    static class Broker
    {
		/// <summary>
		/// Builds a fresh connector from the broker constants on every read; nothing is kept
		/// between calls.
		/// </summary>
		private static BrokerConnectorWCF BrokerConnectorWCF
		{
			get
			{
				return new BrokerConnectorWCF(Constantes.ServiceBrokerUri, Constantes.SERVICE_BROKER_USERNAME, Constantes.SERVICE_BROKER_PASSWORD, Constantes.SERVICE_BROKER_OPEN_TIMEOUT_SECONDS, Constantes.SERVICE_BROKER_CLOSE_TIMEOUT_SECONDS, Constantes.SERVICE_BROKER_SEND_TIMEOUT_SECONDS, Constantes.SERVICE_BROKER_RECEIVE_TIMEOUT_SECONDS);
			}
		}

		private const string msgFalha = "Falha ao retornar dados do Broker. Detalhes: ";
		internal static string tempUserName = string.Empty;
		public static void Carrega(IStorageProvider storage)
		{
			FacadeStorageProvider.Carrega(storage);
		}
		private static ServidorDTO RecuperaServidorSalvo()
		{
			return FacadeStorageProvider.Recuperar<ServidorDTO>();
		}
		public static List<ServidorEFCM> RecuperaListaServidorSalvo()
		{
			return FacadeStorageProvider.Recuperar<List<ServidorEFCM>>(Constantes.KEYLISTABROKER);
		}
		/// <summary>
		/// Matches the cached list by exact, case-sensitive equality, while the broker call
		/// lowercases the domain; forceBroker skips the cache entirely.
		/// </summary>
		public static ServidorDTO RecuperaServidorDominio(string dominio, bool forceBroker)
		{
			try
			{
				if (string.IsNullOrEmpty(dominio))
				{
					throw new ServidorException("Dominio inválido");
				}
				if (forceBroker)
				{
					return AtualizaServidorViaBroker(true, dominio);
				}
				var retorno = new ServidorDTO();
				var listaServidores = FacadeStorageProvider.Recuperar<List<ServidorEFCM>>(Constantes.KEYLISTABROKER);
				var servidor = listaServidores?.Where(p => p.Dominio == dominio)?.FirstOrDefault();
				if (servidor == null)
				{
					retorno = AtualizaServidorViaBroker(true, dominio);
				}
				else if (servidor?.Validade < DateTime.Now)
				{
					retorno = AtualizaServidorViaBroker(true, dominio);
				}
                else 
                {
					if (!string.IsNullOrEmpty(servidor.Uri))
					{
						retorno.Dominio = servidor.Dominio;
						retorno.Password = servidor.Password;
						retorno.Uri = servidor.Uri;
						retorno.UserName = servidor.UserName;
						retorno.Validade = servidor.Validade;

					}
					else
					{

						retorno = AtualizaServidorViaBroker(true, dominio);
						// Upserts by domain with an empty FCM topic, which replaces any topic
						// stored for that domain.
						SalvaListaServidor(retorno, string.Empty);
					}
				}

                // Catches every path that produced no server: a broker failure other than
                // ServidorException makes AtualizaServidorViaBroker return an empty ServidorDTO,
                // so this throws with a null domain in the message.
                if (string.IsNullOrEmpty(retorno?.Uri))
				{
					throw new ServidorException("Dados de servidor inválidos para o domínio: " + retorno?.Dominio);
				}

				return retorno;
			}
			catch (ServidorException e)
			{
				throw e;
			}
		}
		public static bool DeleteTodaListaServidor()
		{
			return FacadeStorageProvider.Remover<List<ServidorEFCM>>(Constantes.KEYLISTABROKER);
		}
		public static bool SalvaTodaListaServidor( List<ServidorEFCM>  lServidores)
		{ 
				// An empty list writes nothing and returns false; a null list throws on Count.
				if (lServidores.Count > 0)
				{
					return FacadeStorageProvider.Salvar<List<ServidorEFCM>>(lServidores, Constantes.KEYLISTABROKER);
				}
			
			return false;
		}
		/// <summary>
		/// Returns false without writing when the server or its domain is null; otherwise it
		/// replaces the entry with the same domain or appends one, then writes the whole list back.
		/// </summary>
		public static bool SalvaListaServidor(ServidorDTO servidor, string FCMTopic)
		{
			if (servidor?.Dominio != null)
			{
				var lServidores = FacadeStorageProvider.Recuperar<List<ServidorEFCM>>(Constantes.KEYLISTABROKER);
                ServidorEFCM servidorEFCM = new ServidorEFCM(servidor.Dominio, servidor.UserName, servidor.Password, servidor.Uri, servidor.Validade, FCMTopic);
				
				if (lServidores != null)
				{
					int index = lServidores.FindIndex(p => p.Dominio == servidor.Dominio);
					if (index >= 0)
					{
						lServidores[index] = servidorEFCM;
					}
					else
					{
						lServidores.Add(servidorEFCM);
					}

					return SalvaTodaListaServidor(lServidores);	
				}
				else
				{
					var umServidor = new List<ServidorEFCM>();
					umServidor.Add(servidorEFCM);
					return SalvaTodaListaServidor(umServidor);
				}
			}
			return false;
		}
		private static ServidorDTO ConsultarServidor(string dominio)
		{
			try
			{
				if (!string.IsNullOrEmpty(dominio))
				{
					// The domain is lowercased before it is sent to the broker.
					var cServidor = BrokerConnectorWCF.ConsultaServidor(dominio.ToLower());
					if (string.IsNullOrEmpty(cServidor.Uri))
					{
						throw new ServidorException(Constantes.SERVIDOR_EXCEPTION);
					}
					return new ServidorDTO(cServidor.Dominio, cServidor.Usuario, cServidor.Senha, cServidor.Uri, DateTime.Now.AddMinutes(Constantes.BROKER_PRAZO_EM_MINUTOS));

				}
				else
				{
					throw new Exception();
				}
			}
			catch (Exception e)
			{
				// Every failure goes through ExceptionHandler first; if that returns, the original
				// exception is rethrown.
				ExceptionHandler.LancarExcecoesConexaoBroker(e);
				throw e;
			}
		}
		/// <summary>
		/// Uses the single saved ServidorDTO rather than the per-domain list, asking the broker again
		/// for its domain once it has expired; when nothing is saved, servidor is null, the expiry test
		/// is false and the Uri check throws ValidationException.
		/// </summary>
		internal static ServidorDTO RecuperarServidor()
		{
			ServidorDTO servidor = RecuperaServidorSalvo();
			if (servidor?.Validade < DateTime.Now)
			{
				servidor = ConsultarServidor(servidor.Dominio);
			}
			if (string.IsNullOrEmpty(servidor?.Uri))
			{
				throw new ValidationException("Dados de servidor inválidos para o domínio: " + servidor?.Dominio);
			}

            // The stored password is decrypted with the user name as key before the server is
            // returned.
            servidor.Password = Util.Cryptography.DecryptString(servidor.Password, servidor.UserName);

            return servidor;
		}
		/// <summary>
		/// ServidorException passes through, and any other failure yields an empty ServidorDTO, so
		/// callers detect it by its missing Uri.
		/// </summary>
		internal static ServidorDTO AtualizaServidorViaBroker(bool diferente = false, string dominio = "")
		{
			#region ao atualizar lista pelo broker fica na classe

			ServidorDTO servidor;
			try
			{
				servidor = PCRCore.Servicos.Broker.ConsultarServidor(dominio);

				if (!string.IsNullOrWhiteSpace(servidor?.Password))
				{
					servidor.Password = PCRCore.Util.Cryptography.DecryptString(servidor.Password, servidor.UserName);
				}

				return servidor;
			}
			catch (ServidorException e)
			{
				throw e;
			}
			catch (Exception)
			{
				return new ServidorDTO();
			}

			#endregion
		}
	}
}

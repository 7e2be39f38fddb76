/*
 * Keeps push-notification state for the app in static members and routes each incoming message by
 * type. Carregar must run first: it stores the platform push service, loads storage and creates
 * the repository once. ReceberMensagem lets the platform parse the message, then
 * TratamentoNotificacao sends type 1 (case alert) to a per-platform filter and type 2 to removal
 * of a centre's topic. The filters drop an alert when GPS or alerts are off, a case is already in
 * progress, the alert has expired or the device is outside its radius; the Android filter also
 * drops patients already seen. Otherwise they set DadosNotificacao and NovaPushTipoPCR and raise
 * ChegouNotificacaoPCR for screens to read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PCRCore.BLL;
using PCRCore.DTO;
using PCRCore.Enumeradores;
using PCRCore.Interfaces;
using PCRCore.Repository;
using PCRCore.Servicos;
using PCRCore.Util;

namespace PCRCore.Facades
{
	public static class FacadePushNotifications
	{
		static IPushNotification pushNotification;
		/// <summary>
		/// Notification types that have a badge waiting. ExecutaNotificacao removes a type before
		/// adding it, so each type appears at most once.
		/// </summary>
		static List<int> pendentes = new List<int>();
		static IRepositoryDispositivo repositoryDispositivo;
		public static bool NovaPushTipoPCR { get; private set; } = false;
		public static bool NovaPushTipoDesativa { get; private set; } = false;
		public static bool AtivaNotificao { get; private set; } = false;
		public static NotificacaoDTO DadosNotificacao { get; private set; }
		public static NotificacaoDTO DadosNotificacaoDesativa { get; private set; }
		public static event EventHandler ChegouNotificacaoPCR;
		public static event EventHandler ChegouNotificacaoDesregistro;
		
		public static void Carregar(IPushNotification pushNotification, IStorageProvider storageProvider)
		{
			FacadePushNotifications.pushNotification = pushNotification;

			FacadeStorageProvider.Carrega(storageProvider);

			// The repository is created only on the first call, so calling Carregar again keeps
			// the same instance.
			if (repositoryDispositivo == null)
				repositoryDispositivo = new RepositoryDispositivo();
		}

		public static void LimparDadosNotificacao()
		{
			DadosNotificacao = null;
		}

		public static void SetDadosNotificacaoIOS()
		{
			DadosNotificacao = FacadeStorageProvider.Recuperar<NotificacaoDTO>(Constantes.KEY_PUSH_RECEBIDA_NAO_LIDA_DADO);
		}

		public static string ServicoDisponivel(object activity = null)
		{
			return pushNotification.ServicoDisponivel(activity);
		}

		public static void RegistraRegiaoTopicFCM(string topicFCM)
		{
			pushNotification.RegistraRegiaoTopicFCM(topicFCM);
		}

		public static void DesRegistraRegiaoTopicFCM(string FCMTopic)
		{
			pushNotification.DesRegistraRegiaoTopicFCM(FCMTopic);
		}

		/// <summary>
		/// Removes every saved device whose volunteer topic equals the notice's topic. If the list
		/// is left empty, the key is deleted rather than an empty list saved. The notice then
		/// becomes DadosNotificacao, the topic is unsubscribed and NovaPushTipoDesativa is set.
		/// </summary>
		public static void DesRegistraRegiaoTopicFCM(NotificacaoDTO notif)
		{
			var listaDispositivo = FacadeStorageProvider.Recuperar<List<DispositivoDTO>>(Constantes.KEYLISTADISPOSITIVO);

			if (listaDispositivo?.Count() > 0)
			{
				listaDispositivo.RemoveAll(p => p.VoluntarioDTO?.FCMTopico == notif.FCMTopico);

				if (listaDispositivo != null && listaDispositivo.Count() > 0)
				{
					FacadeStorageProvider.Salvar(listaDispositivo, Constantes.KEYLISTADISPOSITIVO);
				}
				else
				{
					FacadeStorageProvider.Remover<List<DispositivoDTO>>(Constantes.KEYLISTADISPOSITIVO);
				}
			}

			DadosNotificacao = notif;
			pushNotification.DesRegistraRegiaoTopicFCM(notif.FCMTopico);

			SetNovaPushTipoDesativa();
		}

		public static void AtualizaToken(string newToken)
		{
			FacadeStorageProvider.Salvar(new FCMTokenDTO(newToken), "FCMTokenDTO");
		}

		/// <summary>
		/// Sends the instance id and token to the domain of every saved server. A failure on one
		/// server goes to crash reporting and the servers after it are still sent.
		/// </summary>
		public static void AtualizaDadosServidor()
		{
			try
			{
				var uid = FacadeStorageProvider.Recuperar<string>(Constantes.KEYUIDEQUIPAMENTO);
				var fcmData = new FCMDataDTO(FacadeUtilidades.RecuperaInstanceID(), Token());

				var lista = Broker.RecuperaListaServidorSalvo();
				if (lista?.Count > 0)
				{
					for (int i = 0; i < lista.Count; i++)
					{
						var servidorDominio = lista.ElementAt(i).Dominio;
						try
						{
							repositoryDispositivo.AtualizaRegistroFCM(uid, fcmData, servidorDominio);
						}
						catch (Exception e)
						{
							BaseAppCenter.AppCrash(e);
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Reads the token that AtualizaToken saved under "FCMTokenDTO".
		/// </summary>
		public static string Token()
		{
			return FacadeStorageProvider.Recuperar<FCMTokenDTO>("FCMTokenDTO").Token;
		}

		public static void ReceberMensagem(object message, bool sOperacionalIOS, object args)
		{
			TratamentoNotificacao(pushNotification.ReceberMensagem(message, args), sOperacionalIOS, args);
		}

		static void TratamentoNotificacao(NotificacaoDTO notificacao, bool sOperacionalIOS, object args)
		{
			// Type 1 is a case alert and type 2 removes a centre. Type 0 and any other value are
			// ignored.
			switch (notificacao.Tipo)
			{
				// PCR
				case (int)EnumTipoNotificacao.AlertaPcr:
					if (!sOperacionalIOS)
					{
						AlertaPCRDroid(notificacao, args);
					}
					else
					{
						AlertaPCRiOS(notificacao);
					}
					break;
				// Remover
				case (int)EnumTipoNotificacao.RetiraTopicRegiao:
					// Both branches first prune the list through the overload above, then pass the
					// notice to the platform service. Only Android also keeps it in
					// DadosNotificacaoDesativa.
					if (!sOperacionalIOS)
					{
						DesRegistraRegiaoTopicFCM(notificacao);

						DadosNotificacaoDesativa = notificacao;
						pushNotification.DesRegistraRegiaoTopicFCM(notificacao);
                        ChegouNotificacaoDesregistro?.Invoke(typeof(FacadePushNotifications), EventArgs.Empty);
                    }
					else
					{
						DesRegistraRegiaoTopicFCM(notificacao);
						pushNotification.DesRegistraRegiaoTopicFCM(notificacao);
                        ChegouNotificacaoDesregistro?.Invoke(typeof(FacadePushNotifications), EventArgs.Empty);
                    }
					break;
				case (int)EnumTipoNotificacao.Geral:
					break;
			}
		}

		private static void AlertaPCRDroid(NotificacaoDTO notificacao, object args)
		{
			try
			{
				// When GPS or alerts are off, the alert is dropped silently. The alerts flag is
				// set to true by PresenterRegistrar on a successful registration.
				if (!FacadeGPS.GPSEstaAtivo() || !FacadeStorageProvider.Recuperar<bool>(Constantes.KEYNOTIFICACAOATIVA))
				{
					NovaPushTipoPCR = false;
					return;
				}

				// A stored case in progress makes the new alert be ignored, leaving every flag as
				// it was.
				if (FacadeStorageProvider.Recuperar<PCREmAtendimento>() != null)
				{
					return;
				}


				// The age of the alert in seconds. For example, one sent 90 s ago with
				// TempoExpiraPCR 120 passes, and one sent 130 s ago fails.
				TimeSpan ts = DateTime.Now - notificacao.DataEnvio;
				if (!ExisteCodigoPaciente(notificacao.CodPaciente) && ts.TotalSeconds <= notificacao.TempoExpiraPCR && FacadeGPS.StatusGPS())
				{
					// Cleared before the range check, so an out-of-range alert leaves an empty DTO
					// rather than the previous case.
					DadosNotificacao = new NotificacaoDTO();

					var dcoordenada = FacadeGPS.GetLastLocationT();
					FacadeGPS.ImprimiDadosGPS(notificacao.Latitude, notificacao.Longitude);

					// DistanciaKm is in kilometres and is scaled to metres before the comparison
					// with Raio. For example, 0.8 km becomes 800 m, which is within a Raio of
					// 1000.
					if ((dcoordenada.DistanciaKm(notificacao.Latitude, notificacao.Longitude) * 1000) <= notificacao.Raio)
					{
						DadosNotificacao = notificacao;
						NovaPushTipoPCR = true;
                        ChegouNotificacaoPCR?.Invoke(typeof(FacadePushNotifications), EventArgs.Empty);
					}
				}
			}
			catch (Exception)
			{
				// Any failure, such as reading the last location, leaves no pending alert.
				NovaPushTipoPCR = false;
			}
		}

		/// <summary>
		/// Unlike the Android path, every outcome calls DisparaAlarme. The first flag is true only
		/// for an accepted alert, the second only when GPS or alerts are off, and the third only
		/// when a case is already in progress.
		/// </summary>
		private static void AlertaPCRiOS(NotificacaoDTO notificacao)
		{
			try
			{
				if (!FacadeGPS.GPSEstaAtivo() || !FacadeStorageProvider.Recuperar<bool>(Constantes.KEYNOTIFICACAOATIVA))
				{
					NovaPushTipoPCR = false;
					pushNotification.DisparaAlarme(false, true, false, notificacao);
				}
				else
				{
					if (FacadeStorageProvider.Recuperar<PCREmAtendimento>() != null)
					{
						pushNotification.DisparaAlarme(false, false, true, notificacao);
					}
					else
					{
						TimeSpan ts = DateTime.Now - notificacao.DataEnvio;
						if (ts.TotalSeconds <= notificacao.TempoExpiraPCR && FacadeGPS.StatusGPS())
						{
							DadosNotificacao = new NotificacaoDTO();

							var dcoordenada = FacadeGPS.GetLastLocationT();
							if (((dcoordenada.DistanciaKm(notificacao.Latitude, notificacao.Longitude) * 1000) <= notificacao.Raio))
							{
								DadosNotificacao = notificacao;
								NovaPushTipoPCR = true;


								// The accepted alert is saved so SetDadosNotificacaoIOS can
								// restore it into DadosNotificacao later.
								FacadeStorageProvider.Salvar(true, Constantes.KEY_PUSH_RECEBIDA_NAO_LIDA);
								FacadeStorageProvider.Salvar(notificacao, Constantes.KEY_PUSH_RECEBIDA_NAO_LIDA_DADO);

                                ChegouNotificacaoPCR?.Invoke(typeof(FacadePushNotifications), EventArgs.Empty);

                                pushNotification.DisparaAlarme(true, false, false, notificacao);
							}
							else
							{
								pushNotification.DisparaAlarme(false, false, false, notificacao);
							}
						}
						else
						{
							pushNotification.DisparaAlarme(false, false, false, notificacao);
						}
					}
				}
			}
			catch (Exception)
			{
				NovaPushTipoPCR = false;
			}
		}

		static void ExecutaNotificacao(NotificacaoDTO notificacao, object args)
		{
			if (notificacao.FromBackground)
			{
				pushNotification.ExecutaNotificacaoBackground(notificacao, args);
			}
			else
			{
				pushNotification.ExecutaNotificacaoForeground(notificacao, args);
			}
		}

		/// <summary>
		/// Shows a badge and moves the type to the end of pendentes, keeping it there once.
		/// </summary>
		static void ExecutaNotificacao(NotificacaoDTO notificacao, object args, int idxTabForBadge)
		{
			pushNotification.ExecutaNotificacaoBadge(notificacao, args, idxTabForBadge);
			RemoveNotificacaoPendente(notificacao.Tipo);
			pendentes.Add(notificacao.Tipo);
		}

		public static void RemoveNotificacaoPendente(int tipo)
		{
			if (pendentes.Contains(tipo))
			{
				pendentes.Remove(tipo);
			}
		}

		public static List<int> NotificacoesPendentes()
		{
			// Returns the live list, so a caller that changes it changes the shared state.
			return pendentes;
		}

		public static void ResetNovaNotificaoTipo()
		{
			NovaPushTipoPCR = false;
		}

		public static void ResetAtivaNotificao()
		{
			AtivaNotificao = false;
		}

		public static void SetAtivaNotificao()
		{
			AtivaNotificao = true;
		}

		public static void ResetNovaPushTipoDesativa()
		{
			NovaPushTipoDesativa = false;
		}

		public static void SetNovaPushTipoDesativa()
		{
			NovaPushTipoDesativa = true;
		}

		/// <summary>
		/// Appends the code and then trims the list. For example, [a,b,c] plus d becomes [a,b,c,d],
		/// and TamanhoPacienteLista drops a to leave [b,c,d]. A list of at most three codes
		/// therefore stays at most three.
		/// </summary>
		public static void AddPacienteLista(int codPaciente)
		{
			var lista = FacadeStorageProvider.Recuperar<List<int>>(Constantes.KEY_LISTA_COD_PACIENTE);
			if (lista != null)
			{
				lista.Add(codPaciente);
			}
			else
			{
				lista = new List<int> { codPaciente };
			}

			FacadeStorageProvider.Salvar(lista, Constantes.KEY_LISTA_COD_PACIENTE);
			TamanhoPacienteLista();
		}

		static void TamanhoPacienteLista()
		{
			var lista = FacadeStorageProvider.Recuperar<List<int>>(Constantes.KEY_LISTA_COD_PACIENTE);
			if (lista?.Count() >= Constantes.TAMANHO_LISTA_CODIGO_PACIENTE)
			{
				lista.RemoveAt(0);
				FacadeStorageProvider.Salvar(lista, Constantes.KEY_LISTA_COD_PACIENTE);
			}
		}

		public static bool ExisteCodigoPaciente(int codPaciente)
		{
			var lista = FacadeStorageProvider.Recuperar<List<int>>(Constantes.KEY_LISTA_COD_PACIENTE);
			// A missing list counts as no patient seen.
			return !(lista == null || lista.Count() < 0) && lista.Exists(p => p == codPaciente);
		}
	}
}

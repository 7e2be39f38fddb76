/*
 * Registers the device with a dispatch centre from an activation code. RegistrarDispositivo
 * disables the register button and checks the code on the UI thread. It keeps the trimmed code in
 * the chave field and starts a BackGroundTask for the domain "pcr" plus the code's first two
 * characters. The background step stores the server's reply in the dispositivo field, which
 * PosExecute reads afterwards. Every failure callback re-enables the button. On success the device
 * goes into the stored device list, any case in progress is dropped, alerts are switched on, the
 * FCM topic is subscribed, the servers get the current token and the view opens the main screen.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using PCRCore.DTO;
using PCRCore.Facades;
using PCRCore.Interfaces;
using PCRCore.Repository;
using PCRCore.Util;
using PCRCore.Views;

namespace PCRCore.Presenters
{
	public class PresenterRegistrar : IContractRegistrarView.IUserActionsListener
	{
		private readonly IContractRegistrarView.IView registroDispositivoView;
		private readonly IEquipamentoId equipamentoId;
		private readonly IRepositoryDispositivo repositoryDispositivo;
		/// <summary>
		/// Written by RunInBackGrounds and read by PosExecute, so it carries the server reply from
		/// the background step to the UI step.
		/// </summary>
		private DispositivoDTO dispositivo;
		private string chave;
		private IRunUiThread runUiThread;

		public PresenterRegistrar(IContractRegistrarView.IView registroDispositivoView, IEquipamentoId equipamentoId, IRunUiThread runUiThread)
		{
			// Description - Sets the equipment ID and device registration's view
			this.equipamentoId = equipamentoId;
			this.registroDispositivoView = registroDispositivoView;
			repositoryDispositivo = new RepositoryDispositivo();
			this.runUiThread = runUiThread;
		}

		public void RegistrarDispositivo(string chave)
		{
			// Description - Validates provided activation passcode, initiates the registration process and, in case of success, goes to the main screen

			runUiThread.ExecuteOnUiThread(() =>
			{
				registroDispositivoView.DesabilitaRegistra();
			});

			// Validate if the provided activation passcode follows the expected pattern, interrupt it isn't
			if (!ChaveEhValida(chave?.Trim()))
				return;

			// Get the provided activation passcode
			this.chave = chave.Trim();

			// Get the received activation passcode subdomain
			string subDominio = this.chave.Substring(0, 2);

			// The callbacks are passed by position. Each failure handler below re-enables
			// registration, so the button does not stay disabled once the call ends.
			var t = new BackGroundTask(PreExecute,
				RunInBackGrounds,
				PosExecute,
				Cancel,
				Error,
				OnValidationException,
				OnPCRException,
				OnCredencialExcepetion,
				OnServidorException,
				OnPermissaoException
			);
			t.ExecuteDominio(Constantes.PREDOMINIO + subDominio);
		}

		private void PreExecute()
		{
		}

		/// <summary>
		/// Runs off the UI thread, so it only fills the field and leaves all view work to
		/// PosExecute.
		/// </summary>
		private void RunInBackGrounds(CancellationToken ct, string dominio)
		{
			// Call the webservice for the applicability of the provided activation passcode and store it
			dispositivo = repositoryDispositivo.RegistraDispositivo(chave, equipamentoId.GetIdentificadorEquipamento(), dominio);
		}

		private void PosExecute()
		{
			runUiThread.ExecuteOnUiThread(() =>
			{
				// Description - Re-enables the registration once the call to WS has finished
				registroDispositivoView.HabilitaRegistra();
			});

			// Only goes on when the registered device came back with an FCM topic
			if (dispositivo != null && !string.IsNullOrEmpty(dispositivo.VoluntarioDTO.FCMTopico))
			{
				runUiThread.ExecuteOnUiThread(() =>
				{
					//Salva atributos do dispositivo na memória para ser resgatar depois
					SalvaDispositivo(dispositivo);

					//Atualiza informações para a nova central
					FacadeStorageProvider.Remover<BLL.PCREmAtendimento>();
					// This is the flag that AlertaPCRDroid and AlertaPCRiOS read before showing
					// any case, so it turns alerts on for the newly registered centre.
					FacadeStorageProvider.Salvar(true, Constantes.KEYNOTIFICACAOATIVA);
					FacadeStorageProvider.Salvar(true, Constantes.KEY_TEVE_REGISTRO_COM_CENTRAL);

					//Faz eregistro para receber notificações da nova central
					FacadePushNotifications.RegistraRegiaoTopicFCM(dispositivo.VoluntarioDTO.FCMTopico);
					FacadePushNotifications.AtualizaDadosServidor();

					registroDispositivoView.NavegarParaTelaPrincipal();
				});
			}
		}

		/// <summary>
		/// Upserts by TagDominio. A stored device with the same tag is replaced in place, a new tag
		/// is appended, and a missing list becomes a one-item list. The list is then saved under
		/// "listadedispositivo", the same key that FacadePushNotifications prunes when a centre
		/// unregisters.
		/// </summary>
		void SalvaDispositivo(DispositivoDTO dispositivo)
		{
			var listaDispositivo = FacadeStorageProvider.Recuperar<List<DispositivoDTO>>(Constantes.KEYLISTADISPOSITIVO);

			if (listaDispositivo != null)
			{
				var index = listaDispositivo.FindIndex(p => p.TagDominio == dispositivo.TagDominio);

				if (index >= 0)
				{
					listaDispositivo[index] = dispositivo;
				}
				else
				{
					listaDispositivo.Add(dispositivo);
				}
			}
			else
			{
				listaDispositivo = new List<DispositivoDTO>();
				listaDispositivo.Add(dispositivo);
			}

			FacadeStorageProvider.Salvar(listaDispositivo, Constantes.KEYLISTADISPOSITIVO);
		}

		private void OnServidorException(string mensagem)
		{
			// The server-identification failure is shown to the user as an invalid code instead of
			// the raw text.
			if (Constantes.SERVIDOR_EXCEPTION == mensagem)
			{
				mensagem = "Chave invalida";
			}

			runUiThread.ExecuteOnUiThread(() =>
			{
				registroDispositivoView.OnServidorException(mensagem);
				registroDispositivoView.HabilitaRegistra();
			});
		}

		/// <summary>
		/// These handlers only re-enable registration and show no message.
		/// </summary>
		private void OnPCRException(string msg)
		{
			runUiThread.ExecuteOnUiThread(() =>
			{
				registroDispositivoView.HabilitaRegistra();
			});
		}

		private void OnPermissaoException(string msg)
		{
			runUiThread.ExecuteOnUiThread(() =>
			{
				registroDispositivoView.HabilitaRegistra();
			});
		}

		private void OnCredencialExcepetion(string msg, string dominio)
		{
			runUiThread.ExecuteOnUiThread(() =>
			{
				registroDispositivoView.HabilitaRegistra();
			});
		}

		private void OnValidationException(string msg)
		{
			runUiThread.ExecuteOnUiThread(() =>
			{
				registroDispositivoView.HabilitaRegistra();
				registroDispositivoView.OnValidationException(msg);
			});
		}

		private void Error(string msg)
		{
			// Description - In case the call to WS goes wrong, notifies the user that something was wrong and return to the registration screen
			runUiThread.ExecuteOnUiThread(() =>
			{
				registroDispositivoView.HabilitaRegistra();
				registroDispositivoView.OnError(msg);
			});
		}

		private void Cancel()
		{
			// Description - In case the WS call is canceled, notifies the user that something was wrong and return to the registration screen
			runUiThread.ExecuteOnUiThread(() =>
			{
				registroDispositivoView.HabilitaRegistra();
				registroDispositivoView.OnCancel();
			});
		}

		/// <summary>
		/// The checks run on the UI thread because they write errors to the view. Whitespace or
		/// empty input gets the "Informe" message, and a single character such as "a" gets "Código
		/// inválido". Anything of two or more characters passes.
		/// </summary>
		private bool ChaveEhValida(string chave)
		{
			// Description - Validates if the provided activation passcode follows the expected pattern and return the result
			// The activation passcode must have at least two characters to form the subdomain for the registration's WS
			bool retorno = false;

			runUiThread.ExecuteOnUiThread(() =>
			{
				if (string.IsNullOrWhiteSpace(chave))
				{
					registroDispositivoView.MostrarErroCadastro("Informe o código de ativação");
					registroDispositivoView.HabilitaRegistra();
					return;
				}
				if (chave.Length < 2)
				{
					registroDispositivoView.MostrarErroCadastro("Código inválido");
					registroDispositivoView.HabilitaRegistra();
					return;
				}

				retorno = true;
			});


            return retorno;
        }

        /// <summary>
        /// Formats the error as "code - message", so code 3 with message "X" shows "3 - X".
        /// </summary>
        void TratarErro(ErroDTO erro)
        {
			registroDispositivoView.MostrarErroCadastro($"{erro.Codigo} - {erro.Mensagem}");
        }
    }
}

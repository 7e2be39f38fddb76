/*
 * Presenter for the principal screen. The constructor loads the storage provider, saves the
 * equipment identifier and immediately pushes the stored volunteers to the view. The presenter
 * reads the stored notification-enabled flag and toggles it, asking for confirmation only before
 * disabling. It answers boolean queries about stored state. It also accepts a PCR from the pending
 * push notification in a BackGroundTask, saves it, and then navigates to the attendance screen.
 */
using PCRCore.BLL;
using PCRCore.DTO;
using PCRCore.Facades;
using PCRCore.Interfaces;
using PCRCore.Repository;
using PCRCore.Repository.PCR;
using PCRCore.Util;
using static PCRCore.Views.IContractPrincipalView;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace PCRCore.Presenters
{
    public class PresenterPrincipal : IUserActionsListener
    {
        private readonly IView view;
        private readonly IEquipamentoId equipamentoId;
        private readonly IRunUiThread runUiThread;
        private readonly IRepositoryDispositivo repositoryDispositivo;

        public PresenterPrincipal(IView view, IEquipamentoId equipamentoId, IStorageProvider storageProvider, IRunUiThread runUiThread)
        {
            repositoryDispositivo = new RepositoryDispositivo();
            this.view = view;
            this.equipamentoId = equipamentoId;
            this.runUiThread = runUiThread;
            FacadeStorageProvider.Carrega(storageProvider);
            FacadeStorageProvider.Salvar(equipamentoId.GetIdentificadorEquipamento(), Constantes.KEYUIDEQUIPAMENTO);

            // Called here so the view receives the stored volunteers as soon as the presenter is
            // created.
            CarregarDadosVoluntario();
        }

        /// <summary>
        /// When the stored device list is missing or empty, the view is not called, so it keeps
        /// whatever it already shows.
        /// </summary>
        public void CarregarDadosVoluntario()
        {
            var lDispositivos = FacadeStorageProvider.Recuperar<List<DispositivoDTO>>(Constantes.KEYLISTADISPOSITIVO);

            if (lDispositivos != null && lDispositivos.Any())
            {
                view.SetInfomarcaoVoluntario(lDispositivos.Select(v => v.VoluntarioDTO).ToList());
            }
        }

        /// <summary>
        /// Sets the view's switch to match the stored flag.
        /// </summary>
        public void StatusAtivarNotificacao()
        {
            if (FacadeStorageProvider.Recuperar<bool>(Constantes.KEYNOTIFICACAOATIVA))
            {
                view.SetNotificacaoAtiva(true);
            }
            else
            {
                view.SetNotificacaoAtiva(false);
            }
        }

        public void AtualizaDadosUsuario()
        {
        }

        /// <summary>
        /// Continues only when there is a pending notification and either no PCR is stored or the
        /// stored one has expired; a stale PCR is removed first. AceitaPCR runs in the background.
        /// A non-null acceptance is saved as PCREmAtendimento, and the notification data is cleared
        /// and the attendance screen opened only if that save succeeded.
        /// </summary>
        public void VerficaPCRVindoNotificacao()
        {
            var notificacaoDTO = FacadePushNotifications.DadosNotificacao;
            if (notificacaoDTO == null) return;

            var pcrEmAtendimento = FacadeStorageProvider.Recuperar<PCREmAtendimento>();

            if (pcrEmAtendimento == null || pcrEmAtendimento.Expirado)
            {
                FacadeStorageProvider.Remover<PCREmAtendimento>();

                if (notificacaoDTO != null)
                {
                    var pcrAceito = default(AceitaPCRDTO);
                    var repositoryPCR = new RepositoryPCR((Constantes.PREDOMINIO + notificacaoDTO.TagBroker).ToLower(), equipamentoId.GetIdentificadorEquipamento(), notificacaoDTO.CodPaciente);
                    new BackGroundTask(
                         () => { },
                        ct =>
                        {
                            pcrAceito = repositoryPCR.AceitaPCR();
                        },
                        () =>
                        {
                            if (pcrAceito != null)
                            {
                                // Records the acceptance moment, DateTime.Now, as the PCR's time.
                                var salvou = FacadeStorageProvider.Salvar(new PCREmAtendimento((Constantes.PREDOMINIO + notificacaoDTO.TagBroker).ToLower(), notificacaoDTO.CodPaciente, pcrAceito.InformacoesPCR, DateTime.Now, false, false));

                                if (salvou)
                                {
                                    FacadePushNotifications.LimparDadosNotificacao();
                                    runUiThread.ExecuteOnUiThread(() => view.NavegarParaTelaAtendimento());
                                }
                            }
                        },
                        () => Cancel(),
                        PCROnError,
                        onPCRException: OnPCRException,
                        onServidorException: OnServidorException
                         ).Execute();
                }
            }
        }

        private void OnServidorException(string mensagem)
        {
            runUiThread.ExecuteOnUiThread(() => view.OnServidorException(mensagem));
        }

        /// <summary>
        /// Deletes the stored PCR before reporting, so a failed PCR is not resumed later.
        /// </summary>
        private void OnPCRException(string msg)
        {
            FacadeStorageProvider.Remover<PCREmAtendimento>();
            runUiThread.ExecuteOnUiThread(() => view.OnPCRException(msg));
        }

        private void OnValidationException(string msg)
        {
            view.OnValidationException(msg);
        }

        private void PCROnError(string mensagem)
        {
            runUiThread.ExecuteOnUiThread(() => view.OnError(mensagem));
        }

        private void Cancel()
        {
            view.OnCancel();
        }

        public void PreExecute()
        {

        }

        public void RegistrarNovaRegiao()
        {
        }

        /// <summary>
        /// When notifications are enabled, the user is asked first: yes saves false and shows them
        /// off, and no restores the switch to on. When they are disabled, they are enabled at once
        /// without asking.
        /// </summary>
        public async Task AtivaDesativaNotificacao()
        {
            if (FacadeStorageProvider.Recuperar<bool>(Constantes.KEYNOTIFICACAOATIVA))
            {
                if (await view.PerguntarDesejaDesabilitarNotificacoes())
                {
                    FacadeStorageProvider.Salvar(false, Constantes.KEYNOTIFICACAOATIVA);
                    view.SetNotificacaoAtiva(false);
                }
                else
                {
                    view.SetNotificacaoAtiva(true);
                }
            }
            else
            {
                FacadeStorageProvider.Salvar(true, Constantes.KEYNOTIFICACAOATIVA);

                view.SetNotificacaoAtiva(true);
            }
        }

        /// <summary>
        /// Returns the stored notification-enabled flag.
        /// </summary>
        public bool GetAtivaDesativaNotificacao()
        {
            var teste = FacadeStorageProvider.Recuperar<bool>(Constantes.KEYNOTIFICACAOATIVA);

            if (FacadeStorageProvider.Recuperar<bool>(Constantes.KEYNOTIFICACAOATIVA))
            {

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True only when at least one stored device exists.
        /// </summary>
        public bool ConsultaStatusStorageDispositivo()
        {
            var lDispositivos = FacadeStorageProvider.Recuperar<List<DispositivoDTO>>(Constantes.KEYLISTADISPOSITIVO);
            if (lDispositivos != null && lDispositivos.Count() > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the stored flag saying whether a registration with the central took place.
        /// </summary>
        public bool ConsultaTeveRegistroCentral()
        {
            if (FacadeStorageProvider.Recuperar<bool>(Constantes.KEY_TEVE_REGISTRO_COM_CENTRAL))
            {
                return true;
            }

            return false;
        }

        public bool VerificarMostrouWalktrue()
            => FacadeStorageProvider.Recuperar<bool>(Constantes.KEY_MOSTROU_WALKTRUE);

        /// <summary>
        /// An expired stored PCR is deleted here, so later calls return false without finding it.
        /// </summary>
        public bool ExistePCREmAtendimento()
        {
            var pcrEmAtendimento = FacadeStorageProvider.Recuperar<PCREmAtendimento>();
            if (pcrEmAtendimento == null)
            {
                return false;
            }
            else
            {
                if (pcrEmAtendimento.Expirado)
                {
                    FacadeStorageProvider.Remover<PCREmAtendimento>();

                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
    }
}

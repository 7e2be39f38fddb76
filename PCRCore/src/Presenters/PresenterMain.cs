/*
 * Coordinates the main screen with push notifications, local storage and the remote repositories,
 * and reports every outcome to the view. The constructor loads the storage provider, saves the
 * equipment identifier and initializes BaseAppCenter for the platform. Once
 * InscreverEventoNotificacao is called, a PCR notification is checked against its expiry window
 * and offered to the user. An accepted one is confirmed through RepositoryPCR in a BackGroundTask
 * and saved as PCREmAtendimento. A deregistration notification queries every saved server domain
 * in parallel, collects results and credential failures into shared locked lists, then hands them
 * to VerificaDadosDispositivos.
 */
using PCRCore.BLL;
using PCRCore.DTO;
using PCRCore.Exceptions;
using PCRCore.Facades;
using PCRCore.Interfaces;
using PCRCore.Repository;
using PCRCore.Repository.PCR;
using PCRCore.Servicos;
using PCRCore.Util;
using static PCRCore.Views.IContractMain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace PCRCore.Presenters
{
    public class PresenterMain : IUserActionsListener
    {
        private readonly IView mainView;
        private readonly IRunUiThread runUiThread;
        private readonly IRepositoryDispositivo repositoryDispositivo;
        private readonly IEquipamentoId equipamentoId;
        private readonly INetworkConnection networkConnection;
        private DispositivoDTO dadosDispositivo;
        /// <summary>
        /// Devices found during the current status query, added concurrently by PosExecute under a
        /// lock, cleared at the start of each query and saved by VerificaDadosDispositivos when not
        /// empty.
        /// </summary>
        private List<DispositivoDTO> lDadosDispositivo;
        /// <summary>
        /// Saved server list reloaded by each status query; VerificaDadosDispositivos removes
        /// failed domains from this same list object.
        /// </summary>
        private List<ServidorEFCM> listaServidores = new List<ServidorEFCM>();
        /// <summary>
        /// Domains whose device query raised a credential exception, added under a lock from the
        /// parallel tasks.
        /// </summary>
        private List<string> lDominiosDelete;
        private BackGroundTask bt;
        private bool ehNotificacaoDesregistro;
        /// <summary>
        /// Per-thread slot, so parallel domain queries on different threads each read back only the
        /// result they stored themselves.
        /// </summary>
        private readonly ThreadLocal<DispositivoDTO> dados = new ThreadLocal<DispositivoDTO>();
        private bool chamarPCRException = true;
        private Task tGerencia;

        public PresenterMain(IView mainView, IRunUiThread runUiThread, IStorageProvider storage, IEquipamentoId equipamentoId, INetworkConnection netConn, bool? ehIos = null)
        {
            this.mainView = mainView;
            this.runUiThread = runUiThread;
            this.repositoryDispositivo = new RepositoryDispositivo();
            this.equipamentoId = equipamentoId;
            FacadeStorageProvider.Carrega(storage);
            // Carrega runs first so that this save goes to the provider just loaded.
            FacadeStorageProvider.Salvar(equipamentoId.GetIdentificadorEquipamento(), Constantes.KEYUIDEQUIPAMENTO);
            this.dadosDispositivo = new DispositivoDTO(new VoluntarioDTO(), String.Empty);
            this.lDadosDispositivo = new List<DispositivoDTO>();
            this.lDominiosDelete = new List<string>();
            this.networkConnection = netConn;

            // Comparing the nullable with true sends both null and false to the second branch.
            if (ehIos == true)
                BaseAppCenter.Inicializa(netConn, "<appcenter-ios-app-secret>");
            else
                BaseAppCenter.Inicializa(netConn, "<appcenter-android-app-secret>");
        }

        public bool VerificarMostrouWalktrue()
            => FacadeStorageProvider.Recuperar<bool>(Constantes.KEY_MOSTROU_WALKTRUE);

        /// <summary>
        /// The handler is async void so the event can await the dialog;
        /// VerificaPCRVindoNotificaoAsync catches its own exceptions.
        /// </summary>
        private async void FacadePushNotifications_ChegouNotificacaoPCR(object sender, EventArgs e)
            => await VerificaPCRVindoNotificaoAsync();

        private void FacadePushNotifications_ChegouNotificacaoDesregistro(object sender, EventArgs e)
        {
            // Runs on another thread because ConsultaStatusWebServiceDispositivo blocks until
            // every server query has finished.
            Task.Factory.StartNew(() => ConsultaStatusWebServiceDispositivo());
        }

        /// <summary>
        /// Acts only when a notification exists and no PCR is stored. The expiry window is checked
        /// before the dialog and again after it, because the user may answer late. For example, if
        /// TempoExpiraPCR is 60 and the notification is 30 s old, the dialog opens, but an answer
        /// given 40 s later (70 s) counts as expired. Every outcome adds CodPaciente to the list,
        /// so ExistePCRNaoLida's sibling check ExisteCodigoPaciente stops the same patient from
        /// being offered twice.
        /// </summary>
        public async Task VerificaPCRVindoNotificaoAsync()
        {
            try
            {
                var notificacaoDTO = FacadePushNotifications.DadosNotificacao;
                var pcrEmAtendimento = FacadeStorageProvider.Recuperar<PCREmAtendimento>();

                if (notificacaoDTO != null && pcrEmAtendimento == null)
                {
                    var tempoPassou = (DateTime.Now - notificacaoDTO.DataEnvio).TotalSeconds;
                    if (tempoPassou <= notificacaoDTO.TempoExpiraPCR && !FacadePushNotifications.ExisteCodigoPaciente(notificacaoDTO.CodPaciente))
                    {
                        if (await mainView.DesejaAtenderPCRDialogo(notificacaoDTO.TempoExpiraPCR))
                        {
                            if ((DateTime.Now - notificacaoDTO.DataEnvio).TotalSeconds <= notificacaoDTO.TempoExpiraPCR)
                            {
                                FacadePushNotifications.AddPacienteLista(notificacaoDTO.CodPaciente);
                                VerificaPCRVindoNotificacao();
                            }
                            else
                            {
                                FacadePushNotifications.AddPacienteLista(notificacaoDTO.CodPaciente);
                                runUiThread.ExecuteOnUiThread(() => mainView.PCRNegadaPeloUsuario("PCR Expirou. Obrigado por sua colaboração."));
                            }

                        }
                        else
                        {
                            FacadePushNotifications.AddPacienteLista(notificacaoDTO.CodPaciente);
                            runUiThread.ExecuteOnUiThread(() => mainView.PCRNegadaPeloUsuario("Obrigado por sua colaboração."));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged through AppCrash; the view is not told.
                BaseAppCenter.AppCrash(ex);
            }
        }

        /// <summary>
        /// Each call adds the handlers again, so without a matching DesinscreverEventoNotificacao
        /// the events would run the handlers more than once.
        /// </summary>
        public void InscreverEventoNotificacao()
        {
            FacadePushNotifications.ChegouNotificacaoPCR += FacadePushNotifications_ChegouNotificacaoPCR;
            FacadePushNotifications.ChegouNotificacaoDesregistro += FacadePushNotifications_ChegouNotificacaoDesregistro;
        }

        public void DesinscreverEventoNotificacao()
        {
            FacadePushNotifications.ChegouNotificacaoPCR -= FacadePushNotifications_ChegouNotificacaoPCR;
            FacadePushNotifications.ChegouNotificacaoDesregistro -= FacadePushNotifications_ChegouNotificacaoDesregistro;
        }

        /// <summary>
        /// Proceeds when no PCR is stored or the stored one is expired, because the null-coalescing
        /// treats a missing PCR as expired. The stale entry is removed, and AceitaPCR runs in the
        /// background. If the server returns an acceptance, it is saved with the notification's
        /// send time. The notification data is cleared and navigation happens only if that save
        /// succeeded.
        /// </summary>
        public void VerificaPCRVindoNotificacao()
        {
            var notificacaoDTO = FacadePushNotifications.DadosNotificacao;
            if (notificacaoDTO == null) return;

            var pcrEmAtendimento = FacadeStorageProvider.Recuperar<PCREmAtendimento>();

            if (pcrEmAtendimento?.Expirado ?? true)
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
                            // Runs in the background; the captured pcrAceito is then read by the
                            // post-execute callback.
                            pcrAceito = repositoryPCR.AceitaPCR();
                        },
                        () =>
                        {
                            if (pcrAceito != null)
                            {
                                var salvou = FacadeStorageProvider.Salvar(new PCREmAtendimento((Constantes.PREDOMINIO + notificacaoDTO.TagBroker).ToLower(), notificacaoDTO.CodPaciente, pcrAceito.InformacoesPCR, notificacaoDTO.DataEnvio, false, false));
                                if (salvou)
                                {
                                    FacadePushNotifications.LimparDadosNotificacao();
                                    runUiThread.ExecuteOnUiThread(() => mainView.NavegarParaTelaAtendimento());
                                }
                            }
                        },
                        () => Cancel(), PCROnError,
                        onPCRException: OnPCRException,
                        onServidorException: OnServidorException).Execute();
                }
            }
        }

        /// <summary>
        /// An expired stored PCR is deleted as a side effect, so later calls find nothing and
        /// return false.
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

        /// <summary>
        /// The flag is reset to false before it is tested, so a pending push is reported at most
        /// once. SetDadosNotificacaoIOS then loads the notification data, and the result is true
        /// only while its age in seconds is within TempoExpiraPCR.
        /// </summary>
        public bool ExistePCRNaoLida()
        {
            var pcrChegouCasoApp = FacadeStorageProvider.Recuperar<bool>(Constantes.KEY_PUSH_RECEBIDA_NAO_LIDA);

            FacadeStorageProvider.Salvar(false, Constantes.KEY_PUSH_RECEBIDA_NAO_LIDA);
            if (pcrChegouCasoApp)
            {
                FacadePushNotifications.SetDadosNotificacaoIOS();

                var tempoPassou = (DateTime.Now - FacadePushNotifications.DadosNotificacao.DataEnvio).TotalSeconds;

                if (tempoPassou <= FacadePushNotifications.DadosNotificacao.TempoExpiraPCR)
                    return true;

                return false;
            }
            return false;
        }

        /// <summary>
        /// True only when a stored device list exists with at least one entry.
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
        /// An empty or missing server list raises CredencialException, which reaches the view
        /// through the catch below. Otherwise each domain gets its own BackGroundTask, run with
        /// ExecuteMulti on the thread pool, with a token that cancels after CancelAfterMiliseconds.
        /// The method then waits for all of them, disposes the tokens, reconciles the results and
        /// notifies the view.
        /// </summary>
        public void ConsultaStatusWebServiceDispositivo()
        {
            try
            {
                listaServidores = Broker.RecuperaListaServidorSalvo();

                // The shared lists are emptied so that results from an earlier query are not mixed
                // into this one.
                lDominiosDelete?.Clear();
                lDadosDispositivo?.Clear();

                if (listaServidores == null || listaServidores.Count == 0)
                    throw new CredencialException(Constantes.CREDENCIALEXCEPTION);

                List<Task> lTask = new List<Task>();
                List<CancellationTokenSource> lCancellationTokens = new List<CancellationTokenSource>();

                for (int i = 0; i < listaServidores?.Count; i++)
                {
                    try
                    {
                        string dominioServidor = listaServidores.ElementAt(i).Dominio;

                        bt = new BackGroundTask(
                            () => PreExecute(),
                            (ct, dominio) => RunInBackGrounds(ct, dominio),
                            () => PosExecute(),
                            () => Cancel(),
                            (msg) => Error(msg),
                            (msg) => OnValidationException(msg),
                            onPCRException: (msg) => OnPCRException(msg),
                            onCredencialException: (msg, dominio) => OnCredencialExcepetion(msg, dominio),
                            onServidorException: (msg) => OnServidorException(msg),
                            onPermissaoException: (msg) => OnPermissaoException(msg),
                            20000, "");

                        var cancellationToken = new CancellationTokenSource();
                        lCancellationTokens.Add(cancellationToken);
                        lTask.Add(Task.Run(() => bt.ExecuteMulti(cancellationToken.Token, dominioServidor)));
                        // The cancel timer starts after the task is queued, so the timeout counts
                        // from this point.
                        cancellationToken.CancelAfter(bt.CancelAfterMiliseconds);
                    }
                    catch (Exception ex)
                    {
                        // A failure while setting up one server is logged, and the loop continues
                        // with the remaining servers.
                        BaseAppCenter.AppCrash(ex);
                    }
                }

                // Blocks the calling thread until every domain query ends, so the shared lists are
                // complete before VerificaDadosDispositivos reads them.
                Task.WhenAll(lTask).Wait();
                lCancellationTokens.ForEach(c => c.Dispose());

                VerificaDadosDispositivos();

                runUiThread.ExecuteOnUiThread(() => mainView.PosExecuteConferenciaServidores());
            }
            catch (CredencialException ex)
            {
                runUiThread.ExecuteOnUiThread(() => mainView.OnCredencialException(ex.Message));
            }
            catch (Exception ex)
            {
                BaseAppCenter.AppCrash(ex);
            }
        }

        private void PCROnError(string mensagem)
        {
            runUiThread.ExecuteOnUiThread(() => mainView.OnError(mensagem));
        }

        private void PCROnCredencialException(string mensagem)
        {
            FacadeStorageProvider.Remover<PCREmAtendimento>();
            runUiThread.ExecuteOnUiThread(() => mainView.OnCredencialException(mensagem));
        }

        private void OnServidorException(string mensagem)
        {
            runUiThread.ExecuteOnUiThread(() => mainView.OnServidorException(mensagem));
        }

        /// <summary>
        /// For each domain that failed with a credential error, unregisters its FCM topic if it has
        /// one, drops the server and removes that domain's devices from the stored list. The whole
        /// saved server list is deleted and rewritten. For example, with servers A and B where B
        /// failed, only A is saved back. If no server remains, the device list is removed, push is
        /// set to deactivate, and CredencialException goes to the view.
        /// </summary>
        private void VerificaDadosDispositivos()
        {
            try
            {
                var lDispositivos = FacadeStorageProvider.Recuperar<List<DispositivoDTO>>(Constantes.KEYLISTADISPOSITIVO);

                if (lDominiosDelete?.Count > 0)
                {
                    var listaServidoresTemp = listaServidores;

                    foreach (var dominio in lDominiosDelete)
                    {
                        var servidor = listaServidoresTemp.Where(p => p.Dominio == dominio).FirstOrDefault();

                        if (!string.IsNullOrEmpty(servidor?.FCMTopico))
                        {
                            FacadePushNotifications.DesRegistraRegiaoTopicFCM(servidor.FCMTopico);
                        }

                        if (servidor != null)
                        {
                            listaServidoresTemp.Remove(servidor);
                            lDispositivos.RemoveAll(p => p.TagDominio == servidor.Dominio);
                        }
                    }

                    Broker.DeleteTodaListaServidor();

                    if (listaServidoresTemp.Count == 0)
                    {
                        FacadeStorageProvider.Remover<List<DispositivoDTO>>(Constantes.KEYLISTADISPOSITIVO);

                        FacadePushNotifications.SetNovaPushTipoDesativa();

                        // Thrown so that the catch below delivers the credential message to the
                        // view on the UI thread.
                        throw new CredencialException(Constantes.CREDENCIALEXCEPTION);
                    }
                    else
                    {
                        FacadeStorageProvider.Salvar(lDispositivos, Constantes.KEYLISTADISPOSITIVO);
                        Broker.SalvaTodaListaServidor(listaServidoresTemp);
                    }
                }

                if (lDadosDispositivo?.Count > 0)
                {
                    // Overwrites the stored device list with the devices fetched in this run,
                    // replacing the pruned list saved above.
                    FacadeStorageProvider.Salvar(lDadosDispositivo, Constantes.KEYLISTADISPOSITIVO);
                }
            }
            catch (CredencialException ex)
            {
                runUiThread.ExecuteOnUiThread(() => mainView.OnCredencialException(ex.Message));
            }
            catch (Exception ex)
            {
                BaseAppCenter.AppCrash(ex);
            }
        }

        private void PreExecute()
        {

        }

        /// <summary>
        /// Stores the query result for this domain in the thread's own slot, where PosExecute reads
        /// it.
        /// </summary>
        private void RunInBackGrounds(CancellationToken ct, string dominio)
        {
            dados.Value = repositoryDispositivo.ConsultaDispositivo(equipamentoId.GetIdentificadorEquipamento(), dominio);
        }

        private void PosExecute()
        {
            // Keeps only devices whose volunteer has an FCM topic; the lock is needed because
            // several domain tasks add to the list at once.
            if (dados.Value != null && dados.Value.VoluntarioDTO.FCMTopico != null)
            {
                lock (lDadosDispositivo)
                    lDadosDispositivo.Add(dados.Value);
            }
        }

        /// <summary>
        /// Removes the stored PCR before reporting, so ExistePCREmAtendimento will not resume it.
        /// </summary>
        private void OnPCRException(string msg)
        {
            if (!chamarPCRException)
                return;

            chamarPCRException = false;

            FacadeStorageProvider.Remover<PCREmAtendimento>();

            runUiThread.ExecuteOnUiThread(() => mainView.OnPCRException(msg));

            chamarPCRException = true;
        }

        private void OnPermissaoException(string msg)
        {
        }

        /// <summary>
        /// Only records the domain; the pruning happens later in VerificaDadosDispositivos, after
        /// all tasks have finished.
        /// </summary>
        private void OnCredencialExcepetion(string msg, string dominio)
        {
            lock (lDominiosDelete)
                lDominiosDelete.Add(dominio);
        }

        private void OnValidationException(string msg)
        {
            mainView.OnValidationException(msg);
        }

        private void Error(string msg)
        {
            mainView.OnError(msg);
        }

        private void Cancel()
        {
            mainView.OnCancel();
        }

        /// <summary>
        /// Queries this equipment's device for the tag's domain in the background. On a credential
        /// failure, the view shows the credential message as a validation error and the push
        /// message is passed to ReceberMensagem with true.
        /// </summary>
        public void DispositivoCadastrado(string tagBroker, object message, bool sOperacionalIOS, object args)
        {
            IRepositoryDispositivo repositorioDispositivo = new RepositoryDispositivo();
            DispositivoDTO dispositivo = null;
            new BackGroundTask(
                () => { },
                ct => { dispositivo = repositorioDispositivo.ConsultaDispositivo(equipamentoId.GetIdentificadorEquipamento(), (Constantes.PREDOMINIO + tagBroker).ToLower()); },
                () => { },
                () => Cancel(),
                onError: PCROnError,
                onPCRException: OnPCRException,
                onCredencialException: (msg, dominio) =>
                {
                    runUiThread.ExecuteOnUiThread(() => mainView.OnValidationException(Constantes.CREDENCIALEXCEPTION));
                    FacadePushNotifications.ReceberMensagem(message, true, args);
                },
                onServidorException: OnServidorException
            ).Execute();
        }
    }
}

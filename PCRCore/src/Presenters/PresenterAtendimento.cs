/*
 * Drives the screen for a PCREmAtendimento record loaded from storage. It builds a RepositoryPCR
 * from that record's Dominio, the device identifier and CodigoPaciente, then shows the record's
 * data. It polls the server with ConfirmaPCR on a one-shot timer that re-arms itself after each
 * tick. User actions, moving to the next situation or giving up, run repository calls in
 * BackGroundTask instances. Their success callbacks update the stored record and refresh the view,
 * while the error handlers report to the view or end the session. Removing the stored record ends
 * the session and stops the polling, and Dispose unhooks the map event and stops the timer.
 */
using Newtonsoft.Json;
using PCRCore.BLL;
using PCRCore.DTO;
using PCRCore.Enumeradores;
using PCRCore.Facades;
using PCRCore.Interfaces;
using PCRCore.Repository;
using PCRCore.Repository.PCR;
using PCRCore.Util;
using static PCRCore.Views.IContractAtendimentoView;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static PCRCore.Facades.FacadeStorageProvider;

namespace PCRCore.Presenters
{
    public class PresenterAtendimento : IAtendimentoActionListener, IDisposable
    {
        private readonly IAtendimentoView atendimentoView;
        private readonly IRepositoryPCR repositoryPCR;
        /// <summary>
        /// The record read in the constructor. It is null only when nothing was stored, and in that
        /// case the constructor ends the session at once, while most members dereference it.
        /// </summary>
        private PCREmAtendimento pcr;
        /// <summary>
        /// One-shot timer (period Timeout.Infinite) that VerificarPCRCallback re-arms after each
        /// tick. It stays null when no record was found.
        /// </summary>
        private Timer timerVerificarExistePCR;
        private readonly IRunUiThread runUiThread;
        /// <summary>
        /// Set from each VerificarPCR result and cleared by OnPCrException. A false result from
        /// VerificarPCR stops the timer from being re-armed.
        /// </summary>
        private bool continuarVerificando = true;
        /// <summary>
        /// The latest ConfirmaPCR task, kept so that a new check is skipped while this one is still
        /// active.
        /// </summary>
        private BackGroundTask taskVerificarPCR;
        private const string PERGUNTA_DESISTIR_ATENDIMENTO = "Tem certeza que deseja desistir?";

        public PresenterAtendimento(IAtendimentoView atendimentoView,
            IRunUiThread runUiThread,
            IEquipamentoId equipamentoId,
            IStorageProvider storageProvider)
        {
            // Carrega must run before Recuperar so the stored record is read through the given
            // provider.
            FacadeStorageProvider.Carrega(storageProvider);
            this.atendimentoView = atendimentoView;
            this.runUiThread = runUiThread;
            pcr = Recuperar<PCREmAtendimento>();

            if (pcr != null)
            {
                // The repository is built only when a record exists, so repositoryPCR stays null
                // otherwise.
                repositoryPCR = new RepositoryPCR(
                pcr.Dominio,
                equipamentoId.GetIdentificadorEquipamento(),
                pcr.CodigoPaciente);

                MostrarDadosPCR();

                this.atendimentoView.OnLoadMapEvent += AtendimentoView_OnLoadMapEvent;

                // The first check fires after DELAY_VERIFICAR_PCR. Timeout.Infinite makes it fire
                // only once, and the callback schedules the next check.
                timerVerificarExistePCR = new Timer(VerificarPCRCallback, null, Constantes.DELAY_VERIFICAR_PCR, Timeout.Infinite);

                return;
            }
            // No stored record: remove any leftover record and show the view the closed state.
            FinalizarAtendimentoPCR();
        }

        /// <summary>
        /// Runs on a timer thread. For example, once the stored record is gone VerificarPCR returns
        /// false, so no Change call follows and polling stops. Otherwise the timer is pushed
        /// another DELAY_VERIFICAR_PCR ahead.
        /// </summary>
        private void VerificarPCRCallback(object state)
        {
            continuarVerificando = VerificarPCR();

            if (!continuarVerificando)
            {
                return;
            }
            try
            {
                // Dispose may run on another thread before this call. The ObjectDisposedException
                // is swallowed so a late tick simply ends.
                timerVerificarExistePCR.Change(Constantes.DELAY_VERIFICAR_PCR, Timeout.Infinite);
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Returns whether polling should go on. It is true while a previous check is still
        /// running, which avoids overlapping requests, and true after starting a new check. It is
        /// false only when no record is stored anymore.
        /// </summary>
        public bool VerificarPCR()
        {
            if (taskVerificarPCR != null && taskVerificarPCR.IsActive)
            {
                return true;
            }

            if (Recuperar<PCREmAtendimento>() == null)
            {
                return false;
            }

            // The confirmation runs in the background with the handlers below. Handlers that
            // remove the stored record make the next poll return false.
            taskVerificarPCR = new BackGroundTask(
                ct => repositoryPCR.ConfirmaPCR(),
            OnCancelException,
            OnErrorException,
            null,
            OnCredencialExceptionSemDominio,
            null,
            OnPCrException,
            OnServidorException,
            20000
            );

            taskVerificarPCR.Execute();
            return true;
        }

        private void OnCredencialExceptionSemDominio(string mensagem)
        {
        }

        /// <summary>
        /// Positions the map on the record's location once the view raises its map-load event.
        /// </summary>
        private void AtendimentoView_OnLoadMapEvent(object sender, EventArgs e)
        {
            runUiThread.ExecuteOnUiThread(() => MarcarLocalizacaoNoMapa(pcr.InformacaoPCRDTO.Local));
        }

        /// <summary>
        /// Picks the foreground situation from the flags, with EstouNoLocal taking precedence over
        /// EmDeslocamento. It then shows the acceptance time, patient, requester, address and
        /// central phone. It is run again after each successful status change so the screen
        /// reflects the new flags.
        /// </summary>
        private void MostrarDadosPCR()
        {
            var dadosPCR = pcr.InformacaoPCRDTO;
            var solicitante = dadosPCR.Solicitante;
            var telefoneCentral = dadosPCR.TelefoneCentral;
            var pacienteDTO = dadosPCR.Paciente;
            var local = dadosPCR.Local;

            if (pcr.EstouNoLocal)
            {
                runUiThread.ExecuteOnUiThread(() =>
                {
                    atendimentoView.MostrarTelaEstouNoLocal();
                    atendimentoView.StartForeground(EnumSituacaoPCR.EstouNoLocal);
                });
            }
            else if (pcr.EmDeslocamento)
            {
                runUiThread.ExecuteOnUiThread(() =>
                {
                    atendimentoView.MostrarTelaDeslocamento();
                    atendimentoView.StartForeground(EnumSituacaoPCR.ACaminho);
                });
            }
            else
            {
                // Neither flag is set, so the service starts as EmAtendimento. This call is made
                // on the current thread, not through runUiThread.
                atendimentoView.StartForeground(EnumSituacaoPCR.EmAtendimento);
            }

            runUiThread.ExecuteOnUiThread(() =>
            atendimentoView.MostrarDadosPCR(
            pcr.DataHoraAceite,
            pacienteDTO.Nome,
            pacienteDTO.Idade,
            pacienteDTO.Sexo,
            solicitante,
            local.Endereco,
            telefoneCentral)
            );
        }

        /// <summary>
        /// Advances one step each call. For example, the first call sends ACaminhoPCR and sets
        /// EmDeslocamento, and the next call sees that flag and sends NoLocalPCR instead.
        /// </summary>
        public void InformarSitucaoACaminhoNoLocal()
        {
            if (pcr.EmDeslocamento)
            {
                NoLocalPCR();
                return;
            }
            AcaminhoPcr();
        }

        private void AcaminhoPcr()
        {
            // The flag is set only after the server call succeeds. The screen is refreshed only if
            // Atualizar reports that the stored record was updated.
            var backGroundTask = new BackGroundTask(null,
            ct => repositoryPCR.ACaminhoPCR(),
            () =>
            {
                pcr.EmDeslocamento = true;
                var atualizou = Atualizar(pcr);
                if (atualizou)
                {
                    MostrarDadosPCR();
                }
            },
            OnCancelException,
            OnErrorException,
            OnValidationException,
            OnPCrException,
            OnCredencialException,
            OnServidorException,
            OnPermissaoException,
            20000
            );
            backGroundTask.Execute();
        }

        private void NoLocalPCR()
        {
            // Same pattern as AcaminhoPcr, but it sets EstouNoLocal, which MostrarDadosPCR ranks
            // above EmDeslocamento.
            var backGroundTask = new BackGroundTask(null,
            ct => repositoryPCR.NoLocalPCR(),
            () =>
            {
                pcr.EstouNoLocal = true;
                var atualizou = Atualizar(pcr);
                if (atualizou)
                {
                    MostrarDadosPCR();
                }
            },
            OnCancelException,
            OnErrorException,
            OnValidationException,
            OnPCrException,
            OnCredencialException,
            OnServidorException,
            OnPermissaoException,
            20000
            );
            backGroundTask.Execute();
        }

        public string ObterNumeroCentral()
        {
            return pcr.InformacaoPCRDTO.TelefoneCentral;
        }

        /// <summary>
        /// True when the stored device list keeps any entry after removing those whose trimmed
        /// TagDominio equals this record's trimmed Dominio. For example, tags "A" and " B " with
        /// Dominio "B" leave "A", giving true. A null TagDominio never matches, so such an entry
        /// counts as another domain, and a missing list gives false.
        /// </summary>
        public bool VoluntarioCadastradoEmOutroDominio()
        {
            var listaDispositivo = Recuperar<List<DispositivoDTO>>(Constantes.KEYLISTADISPOSITIVO);
            if (listaDispositivo == null)
            {
                return false;
            }

            listaDispositivo.RemoveAll(c => c.TagDominio?.Trim() == pcr.Dominio.Trim());
            return listaDispositivo.Any();
        }

        private void OnPermissaoException(string mensagem)
        {
            runUiThread.ExecuteOnUiThread(() => atendimentoView.OnError(mensagem));
        }

        private void OnServidorException(string msg)
        {
            runUiThread.ExecuteOnUiThread(() => atendimentoView.OnServidorException(msg));
        }

        private void OnCredencialException(string mensagem, string dominio)
        {
            // The stored record is dropped before the view is told, so the next poll stops.
            RemoverPCREmAtendimento();

            runUiThread.ExecuteOnUiThread(() => atendimentoView.OnCredencialException(mensagem));
        }

        private void OnPCrException(string mensagem)
        {
            // Clears the flag and ends the session. The removal in FinalizarAtendimentoPCR also
            // makes the next VerificarPCR return false.
            continuarVerificando = false;
            FinalizarAtendimentoPCR();
        }

        private void OnValidationException(string mensagem)
        {
            // Removes the stored record before showing the message.
            RemoverPCREmAtendimento();
            runUiThread.ExecuteOnUiThread(() => atendimentoView.OnValidationException(mensagem));
        }

        private void OnErrorException(string mensagem)
        {
            runUiThread.ExecuteOnUiThread(() => atendimentoView.OnError(mensagem));
        }

        private void OnCancelException()
        {
            runUiThread.ExecuteOnUiThread(() => atendimentoView.OnCancel());
        }

        /// <summary>
        /// Asks the user first. Only a confirmed answer sends DesistePCR, and its success ends the
        /// session.
        /// </summary>
        public async Task DesistirPCR()
        {
            var desistirAtend = await atendimentoView.DesistirAtendimento(PERGUNTA_DESISTIR_ATENDIMENTO);

            if (!desistirAtend)
            {
                return;
            }
            var backGroundTask = new BackGroundTask(null,
            ct => repositoryPCR.DesistePCR(),
            () => FinalizarAtendimentoPCR(),
            OnCancelException,
            OnErrorException,
            OnValidationException,
            OnPCrException,
            OnCredencialException,
            OnServidorException,
            OnPermissaoException,
            20000
            );
            backGroundTask.Execute();
        }

        /// <summary>
        /// Removes the stored record, then switches the foreground to Encerrado and signals the
        /// view with an empty message.
        /// </summary>
        private void FinalizarAtendimentoPCR()
        {
            RemoverPCREmAtendimento();
            runUiThread.ExecuteOnUiThread(() =>
            {
                atendimentoView.StartForeground(EnumSituacaoPCR.Encerrado);
                atendimentoView.OnPCRException("");
            });
        }

        private void MarcarLocalizacaoNoMapa(LocalDTO local)
        {
            // Latitude and Longitude are cast to double for the view.
            runUiThread.ExecuteOnUiThread(() => atendimentoView.PosicionarMapa((double)local.Latitude, (double)local.Longitude));
        }

        private void RemoverPCREmAtendimento()
        {
            Remover<PCREmAtendimento>();
        }

        /// <summary>
        /// The null-conditional covers the case where no record was found and no timer was created.
        /// </summary>
        public void Dispose()
        {
            atendimentoView.OnLoadMapEvent -= AtendimentoView_OnLoadMapEvent;
            timerVerificarExistePCR?.Dispose();
        }
    }
}

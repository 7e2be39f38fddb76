/*
 * Contract between the principal screen and its presenter. The listener registers a new region,
 * toggles and reads the notification setting asynchronously, refreshes and loads volunteer data,
 * and checks stored device status, the walkthrough, any current case and whether a central
 * preference was recorded. The view shows volunteer data and notification state, goes to
 * attendance, and asks before notifications are disabled.
 */
using PCRCore.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PCRCore.Views
{
    public interface IContractPrincipalView
    {
        public interface IUserActionsListener
        {
            void RegistrarNovaRegiao();

            /// <summary>
            /// Desabilita se estiver ativa e se não desativa se estiver ativa
            /// </summary>
            Task AtivaDesativaNotificacao();

            /// <summary>
            /// Consulta se as notificações estão ativas
            /// </summary>
            bool GetAtivaDesativaNotificacao();

            void AtualizaDadosUsuario();

            void VerficaPCRVindoNotificacao();

            bool ConsultaStatusStorageDispositivo();

            bool VerificarMostrouWalktrue();

            void CarregarDadosVoluntario();

            bool ExistePCREmAtendimento();

            /// <summary>
            /// Função consulta caso a pessoa teve registro de preferência.
            /// Caso mande true não sera mostrado a janela de preferências ao navegar para a principal.
            /// </summary>
            bool ConsultaTeveRegistroCentral();
        }

        public interface IView : IBaseView
        {
            /// <summary>
            /// Takes a list of VoluntarioDTO rather than a single one, so the view must handle
            /// several entries or none.
            /// </summary>
            void SetInfomarcaoVoluntario(List<VoluntarioDTO> informacoesDispositivos);
            void SetNotificacaoAtiva(bool status);
            void NavegarParaTelaAtendimento();

            /// <summary>
            /// Mostra caixa de dialogo que pergunta se pode desabilitar notificações
            /// </summary>
            /// <returns>false - caso o cara queira manter habilitado</returns>
            Task<bool> PerguntarDesejaDesabilitarNotificacoes();
        }
    }
}

/*
 * Contract between the main screen and its presenter. The listener checks the device's stored and
 * server status, current and unread cases and the walkthrough flag, and handles cases opened from
 * a notification in sync and async forms. On iOS it also subscribes and unsubscribes notification
 * events. The view runs a server check split into an execute and a post-execute step, asks whether
 * to take a case given an expiry time, reports a refused case and navigates to attendance.
 */
using System.Threading.Tasks;
using PCRCore.DTO;

namespace PCRCore.Views
{
    public interface IContractMain
    {
        public interface IUserActionsListener
        {
            bool ConsultaStatusStorageDispositivo();

            /// <summary>
            /// Faz a consulta do status do dispositivo pelo WebService (se está registrado, se está compatível...)
            /// </summary>
            void ConsultaStatusWebServiceDispositivo();

            bool ExistePCREmAtendimento();

            /// <summary>
            /// Consulta se habilita ou não a navegação para tela de Atendimento de uma PCR vinda da notificação.
            /// Chamado ao abrir a principal, ao fazer tap na notificação da barra quando o app
            /// estive em background ou ter fechado.
            /// </summary>
            void VerificaPCRVindoNotificacao();

            /// <summary>
            /// Para ser chamado apenas no iOS, pois se inscreve em eventos
            /// após o app vir do background, pois no iOS apps em background nada rodam, nem tão pouco o serviço Broker
            /// </summary>
            void InscreverEventoNotificacao();

            /// <summary>
            /// Para ser chamado apenas no iOS, pois se desinscreve em eventos
            /// Chamado ao "matar" app, pois no iOS apps em background nada rodam, nem tão pouco o serviço Broker
            /// </summary>
            void DesinscreverEventoNotificacao();

            bool VerificarMostrouWalktrue();

            /// <summary>
            /// Consulta se habilita ou não a navegação para tela de Atendimento de uma PCR vinda da notificação.
            /// Chamado ao abrir a principal, ao fazer tap na notificação da barra quando o app
            /// estive em background ou ter fechado.
            /// </summary>
            Task VerificaPCRVindoNotificaoAsync();
            bool ExistePCRNaoLida();
            /// <summary>
            /// message and args are typed as object, so what they hold depends on the platform
            /// implementation.
            /// </summary>
            void DispositivoCadastrado(string tagBroker, object message, bool sOperacionalIOS, object args);
        }
        public interface IView : IBaseView
        {
            void ExecuteConferenciaServidores();
            void PosExecuteConferenciaServidores();
            void NavegarParaTelaAtendimento();
            Task<bool> DesejaAtenderPCRDialogo(int tempoExpiraDialogo);
            void PCRNegadaPeloUsuario(string msg);
        }
    }
}

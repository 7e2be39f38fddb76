/*
 * Platform push service that FacadePushNotifications drives: Google Play availability, FCM topic
 * subscriptions, parsing a received message into a NotificacaoDTO and the alarm and badge hooks.
 */
using PCRCore.DTO;

namespace PCRCore.Interfaces
{
    public interface IPushNotification
    {
        string ServicoDisponivel(object activity = null);
        void RegistraRegiaoTopicFCM(string topic);
        void DesRegistraRegiaoTopicFCM(string topic);
        void DesRegistraRegiaoTopicFCM(NotificacaoDTO notificacao);
        NotificacaoDTO ReceberMensagem(object msg, object args);
        void DisparaAlarme(bool ehRaio, bool ehGps, bool estouPCR, NotificacaoDTO notificacao);
        void ExecutaNotificacaoBackground(NotificacaoDTO notificacao, object args);
        void ExecutaNotificacaoForeground(NotificacaoDTO notificacao, object args);
        void ExecutaNotificacaoBadge(NotificacaoDTO notificacao, object args, int idxTab);
    }
}

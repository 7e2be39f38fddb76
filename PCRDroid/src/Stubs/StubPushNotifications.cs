using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Firebase.Iid;
using Firebase.Messaging;
using Java.Lang;
using Newtonsoft.Json.Linq;
using PCRCore.Facades;
using PCRCore.Util;
using PCRDroid.Implementacoes.Firebase;
using PCRDroid.Implementacoes.Storage;
using PCRDroid.Interface.Fragments;
using PCRDroid.Util;
using Xamarin.Essentials;
using Android.App;
using PCRDroid.Services;
using PCRCore.DTO;
using System;
using Android.Graphics;
using Newtonsoft.Json;
using PCRCore.Interfaces;

namespace PCRDroid.Stubs
{
    /// <summary>
    /// Classe que iterage com as implementaçoes firebase e as funçoes do core
    /// </summary>
    internal static class StubPushNotifications
    {

        private static PushNotificationImpl pushNotification;

        internal static bool origemActionSimAceitaPCR;

        internal static bool estouEmPCRNotificacao;

        #region Novas PUSH

        /// <summary>
        /// Informa se chegou uma nova push do tipo PCR
        /// </summary>
        internal static bool NovaPushTipoPCR()
        {
            Log.Debug(PCRDroid.Util.Application.PCR, "PCR Push Tipo PCR");
            return FacadePushNotifications.NovaPushTipoPCR;
        }

        /// <summary>
        /// Reseta o estado para Novas Pushs
        /// </summary>
        internal static void ResetNovaPushTipoPCR()
        {
            FacadePushNotifications.ResetNovaNotificaoTipo();
        }


        /// <summary>
        /// Informa se chegou uma nova push do tipo desativar (amarelo)
        /// </summary>
        public static bool NovaPushTipoDesativa() {
            return FacadePushNotifications.NovaPushTipoDesativa;
        }

        /// <summary>
        /// Reseta o estado para nova information desativar (amarelo)
        /// </summary>
        public static void ResetNovaPushTipoDesativa()
        {
            FacadePushNotifications.ResetNovaPushTipoDesativa();
        }

        /// <summary>
        /// Set o estado para nova information desativar (amarelo)
        /// </summary>
        public static void SetNovaPushTipoDesativa() {
            FacadePushNotifications.SetNovaPushTipoDesativa();
        }

        public static void ResetAtivaNotificao()
        {
            FacadePushNotifications.ResetAtivaNotificao();
        }

        public static void SetAtivaNotificao()
        {
            FacadePushNotifications.SetAtivaNotificao();
        }


        // Metodo de pegar a information na carteira do information na PushNotification

        internal static NotificacaoDTO DadosNotificacao() {
            Android.Util.Log.Debug(PCRDroid.Util.Application.PCR, "Dados Notificacao");
            return FacadePushNotifications.DadosNotificacao;
        }


        internal static NotificacaoDTO DadosNotificacaoDesativa() {
            Android.Util.Log.Debug(PCRDroid.Util.Application.PCR, "Dados Notificacao Desativa");
            return FacadePushNotifications.DadosNotificacaoDesativa;
        }

        // Metodo que limpa a carteira da notificaçao da Push

        internal static void LimparDadosNotificacao()
        {
            FacadePushNotifications.LimparDadosNotificacao();
        }


        #endregion
        /// <summary>
        /// Método que inicializa os serviços de PuhsNotification. 
        /// Quando o parametro force é verdadeiro recria a implementação de PushNotification
        /// </summary>
        internal static void Carregar(bool force = false)
        {
            if (force||pushNotification == null)
            {
                //Aqui iterage com a implementação
                pushNotification = new PushNotificationImpl();
            }

            //Depois com o Core
            FacadePushNotifications.Carregar(pushNotification, new StorageProviderImpl());
        }

        internal static string ServicoDisponivel(Activity activity)
        {
            Carregar();

            return FacadePushNotifications.ServicoDisponivel(activity);
        }

        internal static void RegistraRegiaoTopicFCM(string topic)
        {
            Carregar();
            FacadePushNotifications.RegistraRegiaoTopicFCM(topic);

        }

        internal static void AtualizaToken(string newToken)
        {
            Carregar();
            FacadePushNotifications.AtualizaToken(newToken);

        }

        internal static void AtualizaDadosServidor()
        {
            FacadePushNotifications.AtualizaDadosServidor();
        }

        internal static string Token()
        {
            return FacadePushNotifications.Token();
        }

        internal static void ReceberMensagem(RemoteMessage message, MyFirebaseMessagingService myFirebaseMessagingService) {
            try
            {
                if (myFirebaseMessagingService == null)
                {
                    BaseAppCenter.AppCrash(new NullReferenceException(), nameof(StubPushNotifications), nameof(myFirebaseMessagingService));
                    return;
                }

                FacadePushNotifications.ReceberMensagem(message, false, myFirebaseMessagingService);
            }
            catch (System.Exception ex)
            {
                BaseAppCenter.AppCrash(ex, nameof(StubPushNotifications), "Ao tentar tratar uma mensagem recebida do Firebase");
            }
        }
    }
}

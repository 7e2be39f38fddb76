/*
 * Two Android services receive Firebase events. On a token refresh, the current instance token is
 * stored through StubPushNotifications and then a server data update runs. On each incoming
 * message, the GPS foreground service is started, push notification handling is loaded and given
 * the message, and GPS is released again. Any exception is logged, reported to App Center and also
 * releases GPS.
 */
using System;
using Firebase.Iid;
using Firebase.Messaging;
using Android.App;
using Android.Content;
using Newtonsoft.Json;
using PCRDroid.Services;
using PCRDroid.Stubs;
using PCRDroid.Implementacoes.GPS;
using PCRCore.Util;

namespace PCRDroid
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    internal class MyFirebaseIIDService : FirebaseInstanceIdService
    {
        private const string TAG = "MyFirebaseIIDService";

        public override void OnTokenRefresh()
        {
            // The new token is read from the FirebaseInstanceId singleton, because OnTokenRefresh
            // receives no argument.
            var refreshedToken = FirebaseInstanceId.Instance.Token;
            StubPushNotifications.AtualizaToken(refreshedToken);
            Android.Util.Log.Debug(TAG, "Refreshed token: " + refreshedToken);

            SendRegistrationToServer(refreshedToken);
        }

        private void SendRegistrationToServer(string token)
        {
            // Only the server data update runs here; the token was already stored by AtualizaToken
            // before this call.
            StubPushNotifications.AtualizaDadosServidor();
        }
    }

    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    internal class MyFirebaseMessagingService : FirebaseMessagingService
    {
        public override void OnMessageReceived(RemoteMessage message)
        {

            try
            {
                base.OnMessageReceived(message);
                Android.Util.Log.Info(PCRDroid.Util.Application.PCR, "Recebi uma notificação");
                // A null message is reported as a crash and dropped before any GPS or notification
                // work starts.
                if (message == null)
                {
                    BaseAppCenter.AppCrash(new NullReferenceException(), "MyFirebaseMessagingService", "Notificação do firebase veio nulo");
                    return;
                }

                StubGPS.CarregaForegroundService(this);

                Android.Util.Log.Info(PCRDroid.Util.Application.PCR, "Carreguei gps pela OnMessageReceived");

                StubPushNotifications.Carregar(true);

                Android.Util.Log.Info(PCRDroid.Util.Application.PCR, "Carreguei stubPushNotification");

                StubPushNotifications.ReceberMensagem(message, this);

                Android.Util.Log.Info(PCRDroid.Util.Application.PCR, "Passe pelo receber messagem");

                StubGPS.Dispose(this);

                Android.Util.Log.Info(PCRDroid.Util.Application.PCR, "Descarreguei GPS");
            }
            catch(Exception e)
            {
                Android.Util.Log.Info(PCRDroid.Util.Application.PCR, e.StackTrace);
                BaseAppCenter.AppCrash(e, "MyFirebaseMessagingService", "Ao tentar tratar uma notificação recebida do Firebase");
                // Disposing here as well stops the GPS foreground service from staying loaded when
                // any step above throws.
                StubGPS.Dispose(this);
            }
        }

        public void SendNotificatios(string body, string Header)
        {

        }
    }
}

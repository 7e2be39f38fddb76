/*
 * Connects the shared push-notification contract to Android and Firebase Cloud Messaging.
 * EnviarNotificacao turns a message and its data dictionary into a system notification that
 * reopens MainActivity, passing the data along as intent extras. ReceberMensagem maps the
 * key/value payload of a RemoteMessage onto a NotificacaoDTO. The topic methods subscribe and
 * unsubscribe the device on background tasks, and ServicoDisponivel reports whether Google Play
 * Services can be used. Service, activity and message all arrive as object and are cast here, so
 * callers must pass the concrete type each method expects.
 */
using Android.App;
using Android.Content;
using Android.Support.V4.Content;
using Firebase.Iid;
using Firebase.Messaging;
using Newtonsoft.Json;
using PCRCore.DTO;
using PCRCore.Enumeradores;
using PCRCore.Interfaces;
using PCRCore.Util;
using PCRDroid.Stubs;
using System;
using System.Collections.Generic;
using Android.Util;
using Android.Gms.Common;
using PCRCore.Exceptions;
using PCRCore.Facades;

namespace PCRDroid.Implementacoes.Firebase
{
    class PushNotificationImpl : IPushNotification
    {
        /// <summary>
        /// dados must be an IDictionary&lt;string,string&gt; and svc a MyFirebaseMessagingService,
        /// otherwise the casts throw InvalidCastException; a null dados fails when the keys are
        /// enumerated.
        /// </summary>
        public void EnviarNotificacao(string msg, object dados, object svc)
        {
            IDictionary<string, string> data = (IDictionary<string, string>)dados;
            var svcP = ((MyFirebaseMessagingService)svc);
            var intentP = new Intent(svcP, typeof(MainActivity));
            // ClearTop brings an already running MainActivity to the front and closes the
            // activities above it, instead of stacking another copy on top.
            intentP.AddFlags(ActivityFlags.ClearTop);

            // Every payload entry becomes a string extra, so the opened activity reads the same
            // keys that arrived in the push.
            foreach (string key in data.Keys)
            {
                intentP.PutExtra(key, data[key]);
            }

            // OneShot lets this pending intent be fired only once, by the first tap on the
            // notification.
            var pendingIntent = PendingIntent.GetActivity(svcP, 0, intentP, PendingIntentFlags.OneShot);
            var notificationBuilder = new Notification.Builder(svcP)
                .SetSmallIcon(Resource.Mipmap.pcr_headset_2)
                .SetContentTitle("True PCR")
                .SetContentText(msg)
                .SetAutoCancel(true)
                .SetContentIntent(pendingIntent);

            var notificationManager = NotificationManager.FromContext(svcP);
            // The id passed to Notify is always 0, so each new notification replaces the one
            // already shown instead of adding another.
            notificationManager.Notify(0, notificationBuilder.Build());

        }
        /// <summary>
        /// Executa a ação de notificações em plano de fundo
        /// </summary>
        /// <param name="notificacao"></param>
        /// <param name="args"></param>
        public void ExecutaNotificacaoBackground(NotificacaoDTO notificacao, object args)
        {
        }

        public void ExecutaNotificacaoBadge(NotificacaoDTO notificacao, object args, int idxTab)
        {
        }

        /// <summary>
        /// Executa a  notificação quando a aplicação estiver em foreground
        /// </summary>
        /// <param name="notificacao"></param>
        /// <param name="args"></param>
        public void ExecutaNotificacaoForeground(NotificacaoDTO notificacao, object args)
        {
        }

        /// <summary>
        /// Returns a readable status text, not a bool. A resolvable Play Services error gives the
        /// library's own error description, an unresolvable one gives a fixed "device not
        /// supported" text, and success gives the availability message. activity must be an
        /// Activity or null.
        /// </summary>
        public string ServicoDisponivel(object activity = null)
        {
            Activity act = (Activity)activity;
            var token = FirebaseInstanceId.Instance.Token;
            int resultCode =GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(act);
            if (resultCode != ConnectionResult.Success)
            {
                if (GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                    return GoogleApiAvailability.Instance.GetErrorString(resultCode);
                else
                    return "Este dispositivo não é suportado.";
            }
            return "Google Play Services está disponível.";
        }

        /// <summary>
        /// Registra a região em um tópico FCM para receber notificações e poder
        /// acionar os PCR's
        /// Obs.: 1 - O nome do tópico não poderá conter espaços em branco.
        ///       2 - Existe limite da quantidade de tópico a que um aparelho pode est
        ///           registrado(+-2000), obedecer essa técnica caso necessária a sua utilização.
        /// </summary>
        /// <param name="topic"></param>
        public void RegistraRegiaoTopicFCM(string topic)
        {
            // SubscribeToTopic runs on a thread-pool task that is not awaited, so this method
            // returns before the subscription completes.
            System.Threading.Tasks.Task.Run(() =>
            {
                FirebaseMessaging.Instance.SubscribeToTopic(topic);
            });
        }

        /// <summary>
        /// Registra aparelho em vários tópicos                                        
        /// </summary>
        /// <param name="topic">Lista dos nomes dos tópicos</param>
        public void RegistraTopicsFCM(string[] topic)
        {
            // Each name goes through RegistraRegiaoTopicFCM and gets its own background task, with
            // no ordering between the subscriptions; a null array throws here.
            for (int i = 0; i <= topic.Length - 1; i++)
            {
                RegistraRegiaoTopicFCM(topic[i]);
            }
        }

        /// <summary>
        /// Desregistra a região do tópico FCM.
        /// </summary>
        /// <param name="topic"></param>
        public void DesRegistraRegiaoTopicFCM(string topic)
        {
            // Like the subscribe path, the unsubscribe runs on an unawaited task and the method
            // returns at once.
            System.Threading.Tasks.Task.Run(() =>
            {
                FirebaseMessaging.Instance.UnsubscribeFromTopic(topic);
            });
        }
        /// <summary>
        /// Recebe as notificações FCM.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public NotificacaoDTO ReceberMensagem(object msg, object args)
        {
            StubUtilidades.SetCultureInfo();
            NotificacaoDTO notificacao;
            try
            {
                Log.Info(PCRDroid.Util.Application.PCR, "rECEBI Notificacao ENTREI TRATAR");
                // If msg is not a RemoteMessage this cast throws, and the catch then treats msg as
                // an already built NotificacaoDTO.
                RemoteMessage messageRemote = ((RemoteMessage)(msg));
                notificacao = new NotificacaoDTO
                {
                    FromBackground = false
                };

                // Payload keys are matched against NotificacaoDTO property names through nameof,
                // so a key must equal the property name exactly, and unknown keys are ignored. For
                // example, {"Raio":"500","Tipo":"2"} sets Raio=500 and Tipo=2 and leaves the other
                // fields at their defaults.
                foreach (KeyValuePair<string, string> entry in messageRemote.Data)
                {
                    switch (entry.Key)
                    {
                        case nameof(notificacao.DataEnvio):
                            notificacao.DataEnvio = Convert.ToDateTime(entry.Value);
                            break;

                        case nameof(notificacao.Latitude):
                            notificacao.Latitude = Convert.ToDouble(entry.Value.Replace(".", ","));
                            break;

                        case nameof(notificacao.Longitude):
                            notificacao.Longitude = Convert.ToDouble(entry.Value.Replace(".", ","));
                            break;

                        case nameof(notificacao.Raio):
                            notificacao.Raio = Convert.ToInt32(entry.Value);
                            break;

                        case nameof(notificacao.TempoExpiraPCR):
                            notificacao.TempoExpiraPCR = Convert.ToInt32(entry.Value);
                            break;

                        case nameof(notificacao.TagBroker):
                            notificacao.TagBroker = entry.Value;
                            break;

                        case nameof(notificacao.FCMTopico):
                            notificacao.FCMTopico = entry.Value;
                            break;

                        case nameof(notificacao.CodPaciente):
                            notificacao.CodPaciente = Convert.ToInt32(entry.Value);
                            break;

                        case nameof(notificacao.Tipo):
                            notificacao.Tipo = Convert.ToInt32(entry.Value);
                            break;

                        // The "Notification" entry holds a JSON object, which is deserialized into
                        // the nested NotificacaoBody.
                        case "Notification":
                            notificacao.Notificacao = JsonConvert.DeserializeObject<NotificacaoDTO.NotificacaoBody>(entry.Value);
                            break;

                        default:
                            
                            break;
                    }
                }
                
                Log.Info(PCRDroid.Util.Application.PCR, "rECEBI Notificacao ENTREI TRATAR Finalizei");
            }
            catch (InvalidCastException)
            {
                // Only InvalidCastException is handled here. A malformed value under a recognised
                // key throws a format or overflow exception out of this method, and an msg that is
                // neither type makes this second cast throw as well.
                notificacao = (NotificacaoDTO)msg;
            }
            return notificacao;
        }

        public void ExecutaNotificacaoDePCR(NotificacaoDTO notificacao, object args)
        {
        }

        public string SelecionarTela(EnumTipoNotificacao tipoNotificacao)
        {
            return "DSDSD";
        }

        public void DesRegistraRegiaoTopicFCM(NotificacaoDTO notificacao)
        {

        }

        /// <summary>
        /// Estratégia de notificação de toque sonoro para o usuário de plantão
        /// </summary>
        /// <param name="ehRaio"></param>
        /// <param name="ehGps"></param>
        /// <param name="estouPCR"></param>
        /// <param name="notificacao"></param>
        public void DisparaAlarme(bool ehRaio, bool ehGps, bool estouPCR, NotificacaoDTO notificacao)
        {
        }
    }


}

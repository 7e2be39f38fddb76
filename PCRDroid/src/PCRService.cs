/*
 * A started Android service keeps a foreground notification on screen and polls push-notification
 * state in a loop on a Handler. OnCreate builds the polling action, and the first start command
 * schedules it; each pass reposts itself. When a PCR push arrives and notifications are enabled, a
 * pass shows a notification with Sim/Nao buttons, starts the alarm, and arms two timers: one
 * silences the alarm after 30 seconds and one withdraws the offer when the push's time runs out.
 * Other start actions rewrite the notification text or stop the alarm. The timers and the
 * StubPushNotifications.estouEmPCRNotificacao flag are shared between the poll, the start commands
 * and the timer callbacks.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.Content;
using Android.Util;
using PCRDroid.Enumeradores;
using PCRDroid.Implementacoes.MediaPlayers;
using PCRDroid.Stubs;
using PCRDroid.Util;
using PCRCore.Facades;
using PCRCore.Util;
using System.Linq;
using PCRDroid.Implementacoes.Storage;
using Timer = System.Timers.Timer;
using PCRCore.DTO;

namespace PCRDroid
{
    [Service]
    public class PCRService : Service
    {
        /// <summary>
        /// Created in OnCreate on the thread that runs OnCreate, so every poll pass runs on that
        /// thread's looper.
        /// </summary>
        Handler handler;
        /// <summary>
        /// The polling pass reposts itself at the end, on success and in the catch alike, so the
        /// loop keeps running until OnDestroy removes it.
        /// </summary>
        Action runnable;

        /// <summary>
        /// Guards one-time setup so that repeated start commands do not post a second polling loop
        /// alongside the first.
        /// </summary>
        bool isStarted;

        static readonly string TAG = typeof(PCRService).FullName;

        /// <summary>
        /// Silences the alarm 30 seconds after a PCR push. System.Timers callbacks run on a
        /// thread-pool thread, not on the handler's thread.
        /// </summary>
        Timer timerDesligaSom;
        /// <summary>
        /// Withdraws the Sim/Nao offer after the push's expiry time.
        /// </summary>
        Timer timerSimNao;

        public override void OnCreate()
        {
            try
            {
                base.OnCreate();
                Log.Info(PCRDroid.Util.Application.PCR, "CREATE");
                handler = new Handler();
                runnable = async () =>
                {
                    // Verificar se tem um nova push notification
                    try
                    {
                        Log.Info(PCRDroid.Util.Application.PCR, "Inicio Action");
                        // A pass handles at most one push kind; because of the else-if, a pending
                        // PCR push is served before a pending deactivation.
                        if (StubPushNotifications.NovaPushTipoPCR())
                        {
                            Log.Info(PCRDroid.Util.Application.PCR, "Push PCR - Raio ok estou dentro do serviço");
                            // With notifications switched off in storage, the push is still
                            // cleared below, so it is dropped rather than kept for later.
                            if (FacadeStorageProvider.Recuperar<bool>(Constantes.KEYNOTIFICACAOATIVA))
                            {
                                Log.Info(PCRDroid.Util.Application.PCR, "Push PCR - Raio ok estou dentro do serviço 2");
                                NotificacaoDTO notificacaoDTO = StubPushNotifications.DadosNotificacao();

                                if (notificacaoDTO != null)
                                {
                                    // Uses the same foreground notification ID as the status
                                    // notification, so the Sim/Nao notification replaces it
                                    // instead of adding a second one.
                                    RegisterForegroundServiceAceitaPCR(
                                        notificacaoDTO.Notificacao.title,
                                        notificacaoDTO.Notificacao.body);
                                    MediaPlayers.LigaAlarmeAtendePCR(true);

                                    InicializaTimer();
                                    // The Timer interval is in milliseconds, so an expiry value of
                                    // 45 becomes 45000 ms. A value of zero or less makes the Timer
                                    // throw, which lands in the catch below.
                                    InicializaTimerSimNao(notificacaoDTO.TempoExpiraPCR * 1000);
                                    // Set only after the notification, alarm and timers are in
                                    // place.
                                    StubPushNotifications.estouEmPCRNotificacao = true;
                                    Log.Info(PCRDroid.Util.Application.PCR, "Push PCR - Raio ok estou dentro do serviço 3 -notif não nula");
                                }
                            }

                            // Cleared whether or not a notification was shown, so the same push is
                            // not handled again on the next pass.
                            StubPushNotifications.ResetNovaPushTipoPCR();
                        }
                        else if (StubPushNotifications.NovaPushTipoDesativa())
                        {
                            if (FacadeStorageProvider.Recuperar<bool>(Constantes.KEYNOTIFICACAOATIVA))
                            {
                                StubPushNotifications.DadosNotificacaoDesativa();

                                // If no devices remain in storage after the deactivation, the
                                // foreground notification is removed and a broadcast restarts the
                                // app flow. While devices remain, the notification is left as it
                                // is.
                                if (!VerificaDipositivoExiste())
                                {
                                    StopForeground(true);
                                    Ferramentas.EnviaBroadcast((int)EnumBroadcasts.ReiniciaFluxo);
                                }
                            }

                            StubPushNotifications.ResetNovaPushTipoDesativa();
                        }
                        handler.PostDelayed(runnable, ConstantsAndroid.DELAY_BETWEEN_PUSH_CHECKS);
                    }
                    catch (Exception)
                    {
                        // Both pending flags are cleared so that a push that made a pass fail is
                        // not retried on every later pass.
                        StubPushNotifications.ResetNovaPushTipoPCR();
                        StubPushNotifications.ResetNovaPushTipoDesativa();
                        handler.PostDelayed(runnable, ConstantsAndroid.DELAY_BETWEEN_PUSH_CHECKS);
                    }
                };
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Reads the Parametros object stored under the type's simple name as its key, and returns
        /// null if reading throws.
        /// </summary>
        PCRDroid.Util.Parametros RecuperaParametros()
        {
            try
            {
                StorageProviderImpl sp = new StorageProviderImpl();
                string chave = typeof(Util.Parametros).Name;
                Util.Parametros paramDevice = sp.Recuperar<Util.Parametros>(chave);

                return paramDevice;
            }
            catch
            {
                return null;
            }
        }

        public override IBinder OnBind(Intent intent)
        {
            // Returning null means clients cannot bind; the service is driven only by start
            // commands.
            return null;
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            try
            {
                // The null check comes first because a sticky service restarted by Android
                // receives a null intent, and that restart is treated as a normal start. An intent
                // with a null Action throws on Equals, and the catch absorbs it.
                if (intent == null || intent.Action.Equals(ConstantsAndroid.ACTION_START_SERVICE))
                {
                    // Storage is loaded before VerificaDipositivo reads the device list from it.
                    StubStorageProvider.Carrega();

                    Log.Info(PCRDroid.Util.Application.PCR, "Info Teste PCR");

                    //Verifica se o usuario é um dispositivo
                    VerificaDipositivo();

                    // After the process is recreated, isStarted is false again, so the media
                    // player, push stub and poll are set up anew.
                    if (!isStarted)
                    {
                        MediaPlayers.Carrega(new Android.Media.MediaPlayer(), this);
                        StubPushNotifications.Carregar(false);
                        StubUtilidades.SetCultureInfo();
                        Log.Info(PCRDroid.Util.Application.PCR, "Start Media e push notification");

                        // A delay of 0 runs the first pass on the handler's next turn rather than
                        // inline.
                        handler.PostDelayed(runnable, 0);
                        isStarted = true;
                        Log.Info(PCRDroid.Util.Application.PCR, "Fim do start");
                    }
                }
                else if (intent.Action.Equals(ConstantsAndroid.ACTION_NAO_SERVICE))
                {
                    // timerSimNao is not stopped here, so if it is running it still fires later
                    // and reposts the active status notification.
                    StubPushNotifications.LimparDadosNotificacao();
                    VerificaDipositivo();
                    MediaPlayers.DesligaAlarmeAtendePCR();

                    StubPushNotifications.estouEmPCRNotificacao = false;
                }
                else if (intent.Action.Equals(ConstantsAndroid.ACTION_SIM_TIMER))
                {
                    RegisterForegroundService("PCR em andamento", "Você aceitou uma PCR", false);
                    MediaPlayers.DesligaAlarmeAtendePCR();
                    // Stopping the 30-second timer keeps it from firing after the alarm has
                    // already been turned off here.
                    timerDesligaSom?.Stop();
                }
                else if (intent.Action.Equals(ConstantsAndroid.ACTION_A_CAMINHO))
                {
                    RegisterForegroundService("PCR em andamento", "Estou a caminho", false);
                }
                else if (intent.Action.Equals(ConstantsAndroid.ACTION_ESTOU_NO_LOCAL))
                {
                    RegisterForegroundService("PCR em andamento", "Estou no local", false);
                }
                else if (intent.Action.Equals(ConstantsAndroid.ACTION_FINALIZADO))
                {
                    RegisterForegroundService("PCR Finalizado", "Obrigado por usa colaboração", false);
                    // After 10 seconds the notification falls back to the volunteer status derived
                    // from the stored device list.
                    new Handler().PostDelayed(() => {
                        VerificaDipositivo();
                    }, 10000);
                }
            }
            catch (Exception ex)
            {
            }
            // Returned even when the body threw, so Android recreates the service after killing
            // it; it then arrives at the null-intent case above.
            return StartCommandResult.Sticky;
        }

        void VerificaDipositivo()
        {
            // A null list and an empty list both count as an inactive volunteer. Any list with one
            // or more entries counts as active.
            List<DispositivoDTO> _dispositivos =
                FacadeStorageProvider.Recuperar<List<DispositivoDTO>>(Constantes.KEYLISTADISPOSITIVO);

            if (_dispositivos != null && (_dispositivos != null && _dispositivos.Count() > 0))
            {
                RegisterForegroundService("True PCR", "Voluntário Ativo");
            }
            else
            {
                RegisterForegroundService("Voluntário Inativo", "Entre em contato com a central");
            }
        }

        bool VerificaDipositivoExiste()
        {
            // Applies the same test as VerificaDipositivo but returns it instead of posting a
            // notification.
            List<DispositivoDTO> _dispositivos =
                FacadeStorageProvider.Recuperar<List<DispositivoDTO>>(Constantes.KEYLISTADISPOSITIVO);

            if (_dispositivos != null && _dispositivos != null && _dispositivos.Count() > 0)
            {
                return true;
            }

            return false;
        }

        void RegisterForegroundService(string titulo, string subTitulo, bool foregroundGPS = false)
        {
            // Android 8 (SDK 26) and later require a channel. Creating a channel whose ID already
            // exists does not create a duplicate, so repeating the call on every update is
            // harmless.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                // Criar um canal de notificação para versões do SDK 26 e superior
                var notificationManager = (NotificationManager)GetSystemService(NotificationService);
                var notificationChannel = new NotificationChannel(
                    ConstantsAndroid.CHANNEL_ID,
                    ConstantsAndroid.CHANNELNAME,
                    NotificationImportance.High);
                notificationManager.CreateNotificationChannel(notificationChannel);

                // Usar o canal de notificação
                var notification = new Notification.Builder(this, ConstantsAndroid.CHANNEL_ID)
                   .SetContentTitle(titulo)
                   .SetContentText(subTitulo)
                   .SetSmallIcon(Resource.Mipmap.ic_launcher_round)
                   .SetColor(ContextCompat.GetColor(this, Resource.Color.notification_color_true))
                   .SetContentIntent(foregroundGPS ? BuildIntentToGPSConfig() : BuildIntentToShowMainActivity())
                   .SetOngoing(true)
                   .SetWhen(0)
                   .Build();

                // Iniciar o foreground service
                StartForeground(ConstantsAndroid.SERVICE_RUNNING_NOTIFICATION_ID, notification);
            }
            else
            {
                // Reuses SERVICE_RUNNING_NOTIFICATION_ID, so each call replaces the current
                // notification. When foregroundGPS is true, tapping the notification opens
                // location settings instead of the main activity.
                var notification = new Notification.Builder(this)
                   .SetContentTitle(titulo)
                   .SetContentText(subTitulo)
                   .SetSmallIcon(Resource.Mipmap.ic_launcher_round)
                   .SetColor(ContextCompat.GetColor(this, Resource.Color.notification_color_true))
                   .SetContentIntent(foregroundGPS ? BuildIntentToGPSConfig() : BuildIntentToShowMainActivity())
                   .SetOngoing(true)
                   .SetWhen(0)
                   .Build();

                // Iniciar o foreground service
                StartForeground(ConstantsAndroid.SERVICE_RUNNING_NOTIFICATION_ID, notification);
            }
        }

        void RegisterForegroundServiceAceitaPCR(string titulo, string subtitulo)
        {
            try
            {
                // NotificationCompat is used here so the action buttons and PriorityMax also apply
                // below SDK 26; from SDK 26 on, the channel's importance governs instead.
                Android.Support.V4.App.NotificationCompat.Builder builder;
                Notification notification;

                if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                {
                    // Criar um canal de notificação para versões do SDK 26 e superior
                    var notificationManager = (NotificationManager)GetSystemService(NotificationService);
                    var notificationChannel = new NotificationChannel(
                        ConstantsAndroid.CHANNEL_ID,
                        ConstantsAndroid.CHANNELNAME,
                        NotificationImportance.High);
                    notificationManager.CreateNotificationChannel(notificationChannel);

                    // Usar o canal de notificação
                    builder = new Android.Support.V4.App.NotificationCompat.Builder(this, ConstantsAndroid.CHANNEL_ID);
                }
                else
                {
                    builder = new Android.Support.V4.App.NotificationCompat.Builder(this);
                }

                notification = builder
                  .SetContentTitle(titulo)
                  .SetContentText(subtitulo)
                  .SetSmallIcon(Resource.Mipmap.ic_launcher_round)
                  .SetColor(ContextCompat.GetColor(this, Resource.Color.notification_color_true))
                  .SetContentIntent(BuildIntentToShowMainActivity())
                  .SetOngoing(true)
                  .AddAction(BuildSimAction())
                  .AddAction(BuildNaoAction())
                  .SetPriority(Android.Support.V4.App.NotificationCompat.PriorityMax)
                  .SetWhen(0)
                  .Build();

                // Iniciar o foreground service
                StartForeground(ConstantsAndroid.SERVICE_RUNNING_NOTIFICATION_ID, notification);
            }
            catch (Exception _ex)
            {
            }
        }

        PendingIntent BuildIntentToShowMainActivity()
        {
            var notificationIntent = new Intent(this, typeof(MainActivity));
            // The Sim intent also targets MainActivity with request code 0 but sets no action.
            // This action keeps the two PendingIntents distinct, and UpdateCurrent refreshes only
            // this one's extras.
            notificationIntent.SetAction(ConstantsAndroid.ACTION_MAIN_ACTIVITY);
            notificationIntent.SetFlags(ActivityFlags.SingleTop | ActivityFlags.ClearTask);
            notificationIntent.PutExtra(ConstantsAndroid.SERVICE_STARTED_KEY, true);

            var pendingIntent = PendingIntent.GetActivity(this, 0, notificationIntent, PendingIntentFlags.UpdateCurrent);
            return pendingIntent;
        }

        PendingIntent BuildIntentToGPSConfig()
        {
            // Opens the system location-source settings screen.
            Intent gpsConfigIntent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);

            var pendingIntent = PendingIntent.GetActivity(this, 0, gpsConfigIntent, PendingIntentFlags.UpdateCurrent);
            
            return pendingIntent;
        }

        Android.Support.V4.App.NotificationCompat.Action BuildSimAction()
        {
            Intent simIntent = new Intent(this, typeof(MainActivity));
            simIntent.SetFlags(ActivityFlags.SingleTop | ActivityFlags.ClearTask);
            // The Sim button opens MainActivity and passes the ACTION_SIM_TIMER key as a boolean
            // extra; it does not send that action to this service.
            simIntent.PutExtra(ConstantsAndroid.ACTION_SIM_TIMER, true);

            PendingIntent pendingSimIntent = PendingIntent.GetActivity(this, 0, simIntent, PendingIntentFlags.UpdateCurrent);

            Android.Support.V4.App.NotificationCompat.Action.Builder simBuilder =
                new Android.Support.V4.App.NotificationCompat.Action.Builder(
                    Resource.Drawable.thumbsup, GetText(Resource.String.send_sim), pendingSimIntent);

            return simBuilder.Build();
        }

        Android.Support.V4.App.NotificationCompat.Action BuildNaoAction()
        {
            Intent naoIntent = new Intent(this, GetType());
            naoIntent.SetAction(ConstantsAndroid.ACTION_NAO_SERVICE);
            // The Nao button sends ACTION_NAO_SERVICE back to this service, where OnStartCommand's
            // Nao branch handles it.
            PendingIntent pendingNaoIntent = PendingIntent.GetService(this, 0, naoIntent, 0);

            Android.Support.V4.App.NotificationCompat.Action.Builder naoBuilder =
                new Android.Support.V4.App.NotificationCompat.Action.Builder(
                    Resource.Drawable.thumbsdown, GetText(Resource.String.send_nao), pendingNaoIntent);

            return naoBuilder.Build();
        }

        void InicializaTimer()
        {
            // Created once and reused; Start restarts the 30-second countdown for each new push.
            if (timerDesligaSom == null)
            {
                timerDesligaSom = new Timer(30000); // 30000 = 30 segundos
                                                    // 1 minuto = 60000
                timerDesligaSom.Elapsed += TimerElapsed;
            }
            timerDesligaSom.Start();
        }

        void InicializaTimerSimNao(int tempoExpiraPcr)
        {
            if (timerSimNao == null)
            {
                timerSimNao = new Timer(tempoExpiraPcr);
                timerSimNao.Elapsed += TimerElapsedSimNao;
            }
            // Reassigned on every call because the constructor value applies only when the timer
            // is first created. For example, a first push of 60 s followed by one of 30 s gives
            // the second push 30000 ms.
            timerSimNao.Interval = tempoExpiraPcr;
            timerSimNao.Start();
        }

        void TimerElapsedSimNao(object sender, System.Timers.ElapsedEventArgs e)
        {
            StubPushNotifications.LimparDadosNotificacao();
            RegisterForegroundService("True PCR", "Voluntário Ativo");
            StubPushNotifications.estouEmPCRNotificacao = false;
            // Stopped here so the timer fires once per push instead of repeating at each interval.
            timerSimNao.Stop();
        }

        void TimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            MediaPlayers.DesligaAlarmeAtendePCR();
            // Stopped after the first tick, so the default auto-reset does not silence the alarm
            // again every 30 seconds.
            timerDesligaSom.Stop();
        }

        public override void OnDestroy()
        {
            // Removes any pending pass so the loop does not run after the service is gone; both
            // timers are disposed before the base teardown.
            handler?.RemoveCallbacks(runnable);
            timerDesligaSom?.Dispose();
            timerSimNao?.Dispose();
            base.OnDestroy();
        }
    }
}

/*
 * Values shared across the Android app: intent action strings and keys used to start the
 * foreground service and tag broadcasts, the notification channel and service notification
 * identifiers, and mutable static fields for GPS, alarm and notification state that any class can
 * read or overwrite.
 */
using System;

namespace PCRDroid
{
    public static class ConstantsAndroid
    {
        public const int DELAY_BETWEEN_PUSH_CHECKS = 5000; // 5000 milis = 5 segundos.

        public const int SERVICE_RUNNING_NOTIFICATION_ID = 1111201900;

        public const string CHANNEL_ID = "channel-id-PCR-11-11-2019";
        public const string CHANNELNAME = "PCR TRUE";

        /// <summary>
        /// MainActivity also uses this key for its saved Bundle in OnSaveInstanceState and as the
        /// intent extra whose presence OnNewIntent checks.
        /// </summary>
        public const string SERVICE_STARTED_KEY = "com.garrozo.pcr-11-11-2019";

        public const string BROADCAST_MESSAGE_KEY = "broadcast_message";

        public const string NOTIFICATION_BROADCAST_ACTION = "com.garrozo.pcr.Notification.Action";

        public const string ACTION_START_SERVICE = "com.garrozo.pcr.action.START_SERVICE";
        public const string ACTION_NAO_SERVICE = "com.garrozo.pcr.action.ACTION_NAO_SERVICE";
        public const string ACTION_SIM_TIMER = "com.garrozo.pcr.action.ACTION_SIM_TIMER";
        public const string ACTION_MAIN_ACTIVITY = "com.garrozo.pcr.action.MAIN_ACTIVITY";

        public const string ACTION_A_CAMINHO = "com.garrozo.pcr.action.A_CAMINHO";
        public const string ACTION_FINALIZADO = "com.garrozo.pcr.action.FINALIZADO";
        public const string ACTION_ESTOU_NO_LOCAL = "com.garrozo.pcr.action.ESTOU_NO_LOCAL";
        public const string ACTION_GPS_SITUACAO = "com.garrozo.pcr.action.GPS_SITUACAO";

        public static double latitude;
        public static double longitude;
        internal static string Atualizacao = "Atualizacao";
        public static bool flagNovaNotificação;
        public static DateTime dataNotificacao;
        public static double raio = 0.2;
        public static bool alarmeAtivo;

        public static bool statusGPS;
        public static string tipoGPS; //Network ou Satelite
        public static Android.App.Activity activityAux;
    }
}

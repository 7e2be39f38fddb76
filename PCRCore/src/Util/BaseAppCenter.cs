/*
 * Reports to App Center: Inicializa starts it with the app's secret and the Analytics and Crashes
 * services that Constantes switches on; AppCrash sends an error with where it happened; AppAnalytic
 * sends an event.
 */
using System;
using System.Collections.Generic;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using PCRCore.Interfaces;

namespace PCRCore.Util
{
    public static class BaseAppCenter
    {
        public static void Inicializa(INetworkConnection networkConnection, string appSecret)
        {
            var servicos = new List<Type>();
            if (Constantes.APPCENTER_ANALYTICS_ACTIVATED)
                servicos.Add(typeof(Analytics));
            if (Constantes.APPCENTER_CRASHES_ACTIVATED)
                servicos.Add(typeof(Crashes));
            AppCenter.Start(appSecret, servicos.ToArray());
        }

        public static void AppCrash(Exception ex)
        {
            AppCrash(ex, string.Empty, string.Empty);
        }

        public static void AppCrash(Exception ex, string origem, string detalhe)
        {
            if (Constantes.APPCENTER_CRASHES_ACTIVATED)
                Crashes.TrackError(ex, new Dictionary<string, string> { { "Origem", origem }, { "Detalhe", detalhe } });
        }

        public static void AppAnalytic(string evento, string origem, string detalhe = "")
        {
            if (Constantes.APPCENTER_ANALYTICS_ACTIVATED)
                Analytics.TrackEvent(evento, new Dictionary<string, string> { { "Origem", origem }, { "Detalhe", detalhe } });
        }
    }
}

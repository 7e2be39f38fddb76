/*
 * Stand-in for the App Center SDK (Microsoft.AppCenter, .Analytics, .Crashes), which no registry
 * here serves. Only the members BaseAppCenter calls: starting, tracking an event and an error.
 * Each writes a line to the log (standard error); nothing is sent anywhere.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static bool Configured { get; private set; }

        public static void Start(string appSecret, params Type[] services)
        {
            Configured = true;
            Log("Start " + string.Join(", ", services.Select(s => s.Name)));
        }

        internal static void Log(string linha)
        {
            Console.Error.WriteLine("[AppCenter] " + linha);
        }

        internal static string Texto(IDictionary<string, string> properties)
        {
            return properties == null ? string.Empty : " " + string.Join(" ", properties.Select(p => p.Key + "=" + p.Value));
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            AppCenter.Log("Evento " + name + AppCenter.Texto(properties));
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            AppCenter.Log("Erro " + exception.GetType().Name + ": " + exception.Message + AppCenter.Texto(properties));
        }
    }
}

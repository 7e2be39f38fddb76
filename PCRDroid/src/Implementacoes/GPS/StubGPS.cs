/*
 * Static entry point that lazily creates one GPSImpl and forwards GPS work to FacadeGPS. The two
 * Carrega variants attach the given callbacks to that instance and then hand it to the facade
 * together with an Activity or a plain Context. Every other member delegates to a FacadeGPS static
 * call without touching the local instance.
 */
using Android.App;
using Android.Content;
using PCRCore.DTO;
using PCRCore.Facades;
using PCRCore.Interfaces;
using System;

namespace PCRDroid.Implementacoes.GPS
{
    public static class StubGPS
    {
        private static GPSImpl gps;

        /// <summary>
        /// Activity path: GPSImpl.Carrega may prompt the user for location permission.
        /// </summary>
        internal static void Carrega(Activity args, GPSAbstract.AtualizaDadosGPS atualizaDadosGPS = null, GPSAbstract.GPSStatus gPSStatus = null, GPSAbstract.AfterNotify afterNotify_event = null)
        {
            if (gps == null)
            {
                gps = new GPSImpl();
            }
            // Callbacks are replaced on every load; an omitted argument sets the handler to null,
            // removing the previous one.
            gps.AtualizaDadosGPS_Event = atualizaDadosGPS;
            gps.GPSStatus_Event = gPSStatus;

            FacadeGPS.Carregar(gps, args, afterNotify_event);
        }
        /// <summary>
        /// Context path for code that runs without a screen; here GPSImpl does not prompt for
        /// permission.
        /// </summary>
        internal static void CarregaForegroundService(Context args, GPSAbstract.AtualizaDadosGPS atualizaDadosGPS = null, GPSAbstract.GPSStatus gPSStatus = null, GPSAbstract.AfterNotify afterNotify_event = null)
        {
            if (gps == null)
            {
                gps = new GPSImpl();
            }
            gps.AtualizaDadosGPS_Event = atualizaDadosGPS;
            gps.GPSStatus_Event = gPSStatus;

            FacadeGPS.CarregaForegroundService(gps, args, afterNotify_event);
        }


        public static CoordenadaDTO GetLastLocationT()
        {
            return FacadeGPS.GetLastLocationT();
        }

        /// <summary>
        /// Descarrega o manager do GPS
        /// </summary>
        internal static void Descarrega()
        {
            // Same facade call as the parameterless Dispose below.
            FacadeGPS.Dispose();
        }

        public static void Dispose(object args)
        {
            FacadeGPS.Dispose(args);
        }

        public static DateTime? GetTimeOfLastLocation()
        {
            return FacadeGPS.GetTimeOfLastLocation();
        }
        public static CoordenadaDTO GetLastLocation()
        {
            return FacadeGPS.GetLastLocation();
        }

        public static void StopLocationManager()
        {
            FacadeGPS.StopLocationManager();
        }

        public static void Dispose()
        {
            FacadeGPS.Dispose();
        }
    }
}

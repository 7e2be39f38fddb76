/*
 * Static gate to the platform GPS stored by Carregar or CarregaForegroundService. It keeps the last
 * location that GetLastLocationT read and when it was read.
 */
using System;
using PCRCore.DTO;
using PCRCore.Interfaces;

namespace PCRCore.Facades
{
    public static class FacadeGPS
    {
        /// <summary>
        /// Set by whichever of Carregar or CarregaForegroundService ran last. GPSEstaAtivo,
        /// StatusGPS, ImprimiDadosGPS and GetLastLocationT dereference it directly, so a loader
        /// must run first; the stop and dispose methods skip a null instance.
        /// </summary>
        private static GPSAbstract gps;
        /// <summary>
        /// Only GetLastLocationT updates this cache. A null reading leaves the previous location
        /// and time untouched, so GetLastLocation can return an older fix than the one the provider
        /// would report now.
        /// </summary>
        private static CoordenadaDTO ultimaLocalizacao;
        private static DateTime? horaUltimaLocalizacao;

        public static void Carregar(GPSAbstract gps, object args = null, GPSAbstract.AfterNotify afterNotify_event = null)
        {
            FacadeGPS.gps = gps;
            gps.Carrega(args, afterNotify_event);
        }

        public static void CarregaForegroundService(GPSAbstract gps, object args = null, GPSAbstract.AfterNotify afterNotify_event = null)
        {
            FacadeGPS.gps = gps;
            gps.CarregaForegroundService(args, afterNotify_event);
        }

        public static CoordenadaDTO GetLastLocationT()
        {
            var coordenada = gps.GetLastLocationT();
            if (coordenada != null)
            {
                ultimaLocalizacao = coordenada;
                // Local clock time of this read, not the time the provider took the fix.
                horaUltimaLocalizacao = DateTime.Now;
            }
            return coordenada;
        }

        public static CoordenadaDTO GetLastLocation()
        {
            return ultimaLocalizacao;
        }

        public static DateTime? GetTimeOfLastLocation()
        {
            return horaUltimaLocalizacao;
        }

        public static bool GPSEstaAtivo()
        {
            return gps.GPSEstaAtivo();
        }

        public static bool StatusGPS()
        {
            return gps.StatusGPS();
        }

        public static void ImprimiDadosGPS(double latitude, double longitude)
        {
            gps.ImprimiDadosGPS(latitude, longitude);
        }

        public static void StopLocationManager()
        {
            gps?.StopLocationManager();
        }

        public static void Dispose()
        {
            gps?.Dispose();
        }

        public static void Dispose(object args)
        {
            gps?.Dispose(args);
        }
    }
}

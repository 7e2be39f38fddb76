/*
 * Platform GPS that FacadeGPS holds: loading from a screen or from a service, the last known
 * location, whether the provider is on (GPSEstaAtivo) and whether the location permissions are
 * granted (StatusGPS). The two event fields are set by the platform's loader.
 */
using PCRCore.DTO;

namespace PCRCore.Interfaces
{
    public abstract class GPSAbstract
    {
        public delegate void AtualizaDadosGPS(CoordenadaDTO coordenada);
        public delegate void GPSStatus(bool ativo);
        public delegate void AfterNotify();

        public AtualizaDadosGPS AtualizaDadosGPS_Event;
        public GPSStatus GPSStatus_Event;

        public abstract void Carrega(object args = null, AfterNotify afterNotify_event = null);
        public abstract void CarregaForegroundService(object args = null, AfterNotify afterNotify_event = null);
        public abstract void StopLocationManager();
        public abstract void Dispose();
        public abstract void Dispose(object args);
        public abstract CoordenadaDTO GetLastLocationT();
        public abstract string GetProviders();
        public abstract bool StatusGPS();
        public abstract bool GPSEstaAtivo();
        public abstract void ImprimiDadosGPS(double latitude, double longitude);
    }
}

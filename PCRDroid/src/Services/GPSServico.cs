/*
 * Watches the GPS provider for as long as the service is alive. OnCreate sets IsStarted and
 * registers the service itself as a location listener. From then on, each fix leaves as a local
 * broadcast. The provider on/off callbacks read the provider state again through the static
 * helpers and raise SituacaoGPS. OnDestroy removes the listener before clearing IsStarted.
 */
using System;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;

namespace PCRDroid.Services
{
    public enum StatusGPS
    {
        Ligado,
        Desligado
    }

    public class SituacaoGPSEventArgs : EventArgs
    {
        public SituacaoGPSEventArgs(StatusGPS statusGPS)
        {
            StatusGPS = statusGPS;
        }

        public StatusGPS StatusGPS { get; }
    }

    /// <summary>
    /// Acompanha o GPS enquanto está iniciado: cada nova localização vai num broadcast local
    /// "GPS_UPDATE" (latitude, longitude), e ligar ou desligar o provedor dispara SituacaoGPS.
    /// </summary>
    [Service]
    public class GPSServico : Service, ILocationListener
    {
        public static bool IsStarted { get; private set; }

        /// <summary>
        /// Static, so handlers stay referenced until they unsubscribe; it is raised with a null
        /// sender.
        /// </summary>
        public static event EventHandler<SituacaoGPSEventArgs> SituacaoGPS;

        LocationManager locationManager;

        public static bool GPSEstaAtivo()
        {
            var gerenciador = (LocationManager)Application.Context.GetSystemService(LocationService);
            return gerenciador.IsProviderEnabled(LocationManager.GpsProvider);
        }

        public static void VerificarGPSEDispararEvento()
        {
            // With no subscribers the null-conditional skips the whole call, including its
            // arguments, so the provider state is not even read.
            SituacaoGPS?.Invoke(null, new SituacaoGPSEventArgs(GPSEstaAtivo() ? StatusGPS.Ligado : StatusGPS.Desligado));
        }

        public override void OnCreate()
        {
            base.OnCreate();
            IsStarted = true;
            locationManager = (LocationManager)GetSystemService(LocationService);
            // Zero minimum time and zero minimum distance ask for every fix the provider reports.
            // The listener is this instance, which OnDestroy removes again.
            locationManager.RequestLocationUpdates(LocationManager.GpsProvider, 0, 0, this);
        }

        public override IBinder OnBind(Intent intent)
        {
            // Returning null means clients cannot bind; the service is only started and stopped.
            return null;
        }

        public override void OnDestroy()
        {
            locationManager.RemoveUpdates(this);
            IsStarted = false;
            base.OnDestroy();
        }

        public void OnLocationChanged(Location location)
        {
            var intent = new Intent("GPS_UPDATE");
            intent.PutExtra("latitude", location.Latitude);
            intent.PutExtra("longitude", location.Longitude);
            LocalBroadcastManager.GetInstance(this).SendBroadcast(intent);
        }

        /// <summary>
        /// The provider name is ignored; the state is read again from the system.
        /// </summary>
        public void OnProviderDisabled(string provider) => VerificarGPSEDispararEvento();

        public void OnProviderEnabled(string provider) => VerificarGPSEDispararEvento();

        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
        {
        }
    }
}

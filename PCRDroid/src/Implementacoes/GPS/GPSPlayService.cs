/*
 * Reads the last known location through the Play Services fused location provider. Play Services
 * availability is checked once, in the constructor, and cached. Because of that,
 * RecuperaUltimaLocalizacao returns null right away for the life of the object if the check failed
 * at construction. Location permission, by contrast, is checked again on every call.
 */
using Android.Gms.Common;
using Android.Gms.Location;
using Android.Util;
using System;
using Android.Content;
using System.Threading.Tasks;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Android;

namespace PCRDroid.Implementacoes.GPS
{
    public class GPSPlayService
    {
        private FusedLocationProviderClient fusedLocationProviderClient;
        private bool isGooglePlayServicesInstalled;
        private Context context;

        public GPSPlayService(Context context)
        {
            this.context = context;
            this.isGooglePlayServicesInstalled = this.IsGooglePlayServicesInstalled();
        }

        /// <summary>
        /// Verifica a versão do Google Play Services instalada no dispositivo.
        /// </summary>
        /// <returns>true caso esteja OK.</returns>
        private bool IsGooglePlayServicesInstalled()
        {
            // Any result other than Success returns false; resolvable errors are also logged with
            // the library's description.
            var queryResult = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this.context);
            if (queryResult == ConnectionResult.Success)
            {
                Log.Info("MainActivity", "Google Play Services is installed on this device.");
                return true;
            }

            if (GoogleApiAvailability.Instance.IsUserResolvableError(queryResult))
            {
                string errorString = GoogleApiAvailability.Instance.GetErrorString(queryResult);
                Log.Error("MainActivity", "There is a problem with Google Play Services on this device: {0} - {1}",
                          queryResult, errorString);
            }

            return false;
        }

        /// <summary>
        /// Recupera a última localização conhecida pelo Play Service.
        /// </summary>
        /// <returns> latitude e longitude, ou null quando não há localização ou permissão.</returns>
        public async System.Threading.Tasks.Task<double[]> RecuperaUltimaLocalizacao()
        {
            if (isGooglePlayServicesInstalled)
            {
                // A new fused client is obtained on every call and kept in the field.
                this.fusedLocationProviderClient = LocationServices.GetFusedLocationProviderClient(this.context);
                if (ContextCompat.CheckSelfPermission(this.context, Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted)
                {

                    // GetLastLocationAsync gives null when the provider has no cached fix, and
                    // that null is passed straight back to the caller.
                    var location = await this.fusedLocationProviderClient.GetLastLocationAsync();

                    if (location == null)
                        return null;

                    // The array is always two values, latitude first and longitude second.
                    return new double[] { location.Latitude, location.Longitude };
                }
                else
                    return null;
            }
            else
                return null;
        }

    }
}

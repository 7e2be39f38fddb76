/*
 * Android implementation of the GPS abstraction. Once location permission is granted it starts the
 * GPSServico background service, registers one local broadcast receiver for "GPS_UPDATE" intents,
 * and reads the last known fix from LocationManager. The Activity from Carrega, the Context from
 * CarregaForegroundService and the single receiver are static, so every instance shares them. Some
 * methods prefer the stored activity and others the stored context. One of the two load methods
 * must run first, because the location and permission methods dereference whichever one was
 * stored. StopLocationManager and the Dispose overloads unregister the receiver and stop the
 * service.
 */
using Android.App;
using Android.Content;
using Android.Locations;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using PCRCore.DTO;
using PCRCore.Interfaces;
using PCRCore.Util;
using PCRDroid.Services;
using PCRDroid.Stubs;
using System;

namespace PCRDroid.Implementacoes.GPS
{
    class GPSImpl : GPSAbstract
    {
        private static readonly string KEY_REQUESTING_LOCATION_UPDATES = "requesting_location_updates";
        /// <summary>
        /// Request code handed to ActivityCompat.RequestPermissions by both Carrega and
        /// GetLastLocationPerm; the permission result comes back to the activity tagged with this
        /// code.
        /// </summary>
        private static readonly int RC_LAST_LOCATION_PERMISSION_CHECK = 1000;
        private static readonly int RC_LOCATION_UPDATES_PERMISSION_CHECK = 1100;
        /// <summary>
        /// One receiver shared by all instances. Null means it is not registered, which
        /// LoadReceiver checks so it never registers a second one.
        /// </summary>
        private static GPSServicoReceiver receiver;
        private static Android.App.Activity activity;

        //Só é utilizado no processo do firebase quando
        //As telas nao estão criadas
        private static Context context;

        /// <summary>
        /// Assigned in GetLastLocationPerm just before GetLastLocationFromDevice reads it, so that
        /// call order must be kept.
        /// </summary>
        private LocationManager locationManager;
        /// <summary>
        /// Anchor view for the permission rationale Snackbar. When it is null, the activity's
        /// content view is used instead.
        /// </summary>
        private static View rootLayout;

        /// <summary>
        /// args must be an Activity, and it is stored statically for later permission requests and
        /// for receiver registration. Without permission, neither the service nor the receiver is
        /// set up here; only a permission request is made, and this method does not repeat the load
        /// after the user answers.
        /// </summary>
        public override void Carrega(object args = null, AfterNotify afterNotify_event = null)
        {
            activity = (Android.App.Activity)args;

            if (ContextCompat.CheckSelfPermission(activity,
                          Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted)
            {
                // The IsStarted check keeps StartService from being issued again while the service
                // is already running.
                if (!GPSServico.IsStarted)
                {
                    Intent gpsServicoIntent = new Intent(activity, typeof(GPSServico));
                    activity.StartService(gpsServicoIntent);
                }

                LoadReceiver();
            }
            else
            {
                RequestLocationPermission(RC_LAST_LOCATION_PERMISSION_CHECK);
            }
        }

        /// <summary>
        /// Context-based variant for when no screen exists. If permission is missing it does
        /// nothing, since no Activity is available to show a prompt. Any exception is only logged.
        /// </summary>
        public override void CarregaForegroundService(object args = null, AfterNotify afterNotify_event = null)
        {
            try
            {

                Log.Info(PCRDroid.Util.Application.PCR, "Inicio carreguei gps foreground");
                context = (Android.Content.Context)args;

                if (ContextCompat.CheckSelfPermission(context,
                          Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted)
                {
                    if (!GPSServico.IsStarted)
                    {
                        Intent gpsServicoIntent = new Intent(context, typeof(GPSServico));
                        context.StartService(gpsServicoIntent);
                        Log.Info(PCRDroid.Util.Application.PCR, "StartService carreguei gps foreground");
                    }
                    LoadReceiver();
                }
            }
            catch (Exception e)
            {
                Log.Info(PCRDroid.Util.Application.PCR, e.Message);
            }
        }
        private void LoadReceiver()
        {

            try
            {
                // The null check makes repeated loads from either entry point reuse the single
                // registered receiver.
                if (receiver == null)
                {
                    Log.Info(PCRDroid.Util.Application.PCR, "LoadReceiver Inicio carreguei gps foreground");
                    receiver = new GPSServicoReceiver(this);
                    IntentFilter filter = new IntentFilter("GPS_UPDATE");
                    filter.Priority = (int)IntentFilterPriority.HighPriority;
                    // Registered on the in-process LocalBroadcastManager, so only "GPS_UPDATE"
                    // intents sent through that manager inside this app reach it, not system
                    // broadcasts. The stored activity is preferred; the context is used when only
                    // that is set.
                    LocalBroadcastManager.GetInstance(activity ?? context).RegisterReceiver(receiver, filter);
                    Log.Info(PCRDroid.Util.Application.PCR, "LoadReceiver Final carreguei gps foreground");

                }
            }
            catch (Exception e)
            {
                Log.Info(PCRDroid.Util.Application.PCR, e.Message);
            }
        }
        public override void StopLocationManager()
        {
            // The receiver is nulled after unregistering, so a second call does nothing.
            if (receiver != null)
            {
                LocalBroadcastManager.GetInstance(activity ?? context).UnregisterReceiver(receiver);
                receiver.Dispose();
                receiver = null;
            }
        }

        public override void Dispose()
        {
            StopLocationManager();
            // Unlike LoadReceiver, this path prefers the stored context over the activity. If
            // neither is set, the call on the null target throws.
            Intent gpsServicoIntent = new Intent(context ?? activity, typeof(GPSServico));
            (context ?? activity).StopService(gpsServicoIntent);
        }

        /// <summary>
        /// args is adopted as the context only when none is stored yet, so it must then be a
        /// Context. After that it stops everything the same way as Dispose().
        /// </summary>
        public override void Dispose(object args)
        {
            if (context == null)
            {
                context = (Context)args;

            }
            StopLocationManager();
            Intent gpsServicoIntent = new Intent(context, typeof(GPSServico));

            context.StopService(gpsServicoIntent);

        }


        /// <summary>
        /// Uses the stored context if present, else the stored activity. When permission is missing
        /// it asks for it and returns an empty CoordenadaDTO rather than null. Through the context
        /// branch, RequestLocationPermission may have no activity; its exception is swallowed and
        /// the empty DTO is still returned.
        /// </summary>
        public CoordenadaDTO GetLastLocationPerm()
        {
            if (context != null)
            {
                locationManager = context.GetSystemService(Context.LocationService) as LocationManager;

                if (ContextCompat.CheckSelfPermission(context,
                          Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted)
                {
                    return GetLastLocationFromDevice();
                }
                else
                {
                    RequestLocationPermission(RC_LAST_LOCATION_PERMISSION_CHECK);

                    CoordenadaDTO last = new CoordenadaDTO();
                    return last;
                }
            }
            else
            {
                locationManager = activity.GetSystemService(Context.LocationService) as LocationManager;

                if (ContextCompat.CheckSelfPermission(activity,
                          Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted)
                {
                    return GetLastLocationFromDevice();
                }
                else
                {
                    RequestLocationPermission(RC_LAST_LOCATION_PERMISSION_CHECK);

                    CoordenadaDTO last = new CoordenadaDTO();
                    return last;
                }
            }
        }
        /// <summary>
        /// When Android reports that a rationale should be shown, an indefinite Snackbar is
        /// displayed and its OK action triggers the request. Otherwise the request is made
        /// directly. Any exception, such as one from a null activity, is swallowed.
        /// </summary>
        private void RequestLocationPermission(int requestCode)
        {
            try
            {

                if (ActivityCompat.ShouldShowRequestPermissionRationale(activity,
                    Android.Manifest.Permission.AccessFineLocation))
                {
                    Snackbar.Make(rootLayout ?? activity.FindViewById(Android.Resource.Id.Content), Resource.String.permission_location_rationale, Snackbar.LengthIndefinite)
                            .SetAction("OK", (View c) =>
                            {
                                ActivityCompat.RequestPermissions(activity,
                                    new string[] { Android.Manifest.Permission.AccessFineLocation },
                                    requestCode);
                            }).Show();

                }
                else
                {
                    ActivityCompat.RequestPermissions(activity,
                                new string[] { Android.Manifest.Permission.AccessFineLocation },
                                requestCode);
                }
            }
            catch (Exception)
            {
            }
        }

        private CoordenadaDTO GetLastLocationFromDevice()
        {
            Log.Info(PCRDroid.Util.Application.PCR, "Entrei GetLastLocationFromDevice ");
            Criteria locationCriteria = new Criteria();

            // The medium power criterion filters the providers. GetBestProvider with enabledOnly
            // true returns null when no enabled provider matches, and that case is handled as "no
            // location".
            locationCriteria.PowerRequirement = Power.Medium;
            string providerName = locationManager.GetBestProvider(locationCriteria, true);
            Location locationT = providerName == null ? null : locationManager.GetLastKnownLocation(providerName);
            // Having no provider or no cached fix yields an empty CoordenadaDTO plus an analytics
            // event, never null.
            if (locationT == null)
            {
                Log.Info(PCRDroid.Util.Application.PCR, "Coordenada NULA ");
                BaseAppCenter.AppAnalytic("Coordenada NULA", "Facade GPS", "");
                return new CoordenadaDTO();
            }
            Log.Info(PCRDroid.Util.Application.PCR, "Coordenada: " + locationT?.Latitude +
                           "Longitude: " + locationT?.Longitude);
            CoordenadaDTO cord = new CoordenadaDTO(locationT.Latitude, locationT.Longitude);
            return cord;
        }

        public override CoordenadaDTO GetLastLocationT()
        {
            Log.Info(PCRDroid.Util.Application.PCR, "Localização Ultima Antes");
            return GetLastLocationPerm();
        }

        public override string GetProviders()
        {
            return "";
        }
        /// <summary>
        /// True only if both coarse and fine location permissions are granted, checked on the
        /// activity if one is stored and otherwise on the context. If neither is stored, no check
        /// runs and the result stays true.
        /// </summary>
        public override bool StatusGPS()
        {
            bool permissao = true;
            string[] permissions = { Android.Manifest.Permission.AccessCoarseLocation, Android.Manifest.Permission.AccessFineLocation };
            foreach (string p in permissions)
            {
                if (activity != null)
                {
                    permissao &= activity.CheckSelfPermission(p) == Android.Content.PM.Permission.Granted;
                }
                else if (context != null)
                {
                    permissao &= context.CheckSelfPermission(p) == Android.Content.PM.Permission.Granted;
                }
            }
            return permissao;
        }

        public override bool GPSEstaAtivo()
        {
            Log.Info(PCRDroid.Util.Application.PCR, "GpasAtivo");
            return GPSServico.GPSEstaAtivo();
        }

        public override void ImprimiDadosGPS(double latitude, double longitude)
        {
            // On the shown paths GetLastLocationT returns an empty DTO rather than null, so the
            // else branch is reached only if an override returns null.
            CoordenadaDTO coord_locali = GetLastLocationT();
            if (coord_locali != null)
            {
                // The result of DistanciaKm is multiplied by 1000 for the value logged as "Raio".
                double distancia = coord_locali.DistanciaKm(latitude, longitude) * 1000;

                Log.Info(PCRDroid.Util.Application.PCR, "Coordenada reciba notificacao:" +
                     "latitude: " + latitude +
                     " longitude: " + longitude);
                Log.Info(PCRDroid.Util.Application.PCR, "Coordenada dispositivo:" +
                       "latitude: " + coord_locali?.Latitude + " longitude: " + coord_locali?.Longitude);
                Log.Info(PCRDroid.Util.Application.PCR, "Raio: " + distancia);
            }
            else
            {
                Log.Info(PCRDroid.Util.Application.PCR, "ImprimiDadosGPS: COORDENADA NULA");
            }
        }

        /// <summary>
        /// Receiver registered by LoadReceiver. It keeps a reference to the GPSImpl that created
        /// it.
        /// </summary>
        internal class GPSServicoReceiver : BroadcastReceiver
        {
            private GPSImpl gpsImpl;

            public GPSServicoReceiver(GPSImpl gpsImpl)
            {
                this.gpsImpl = gpsImpl;
            }

            public override void OnReceive(Context context, Intent intent)
            {
            }
        }
    }
}

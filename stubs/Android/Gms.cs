/*
 * Stand-in for Xamarin's Google Play services bindings the app uses: availability (always
 * success), the fused location client (the device's last location) and maps (MapFragment handing
 * a GoogleMap that records its camera and markers, no drawing).
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Hospedagem;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Common
{
    /// <summary>
    /// Play services answers come from fixed values or the host's Aparelho state, and the map keeps
    /// its camera and marker positions in memory instead of drawing them.
    /// </summary>
    public sealed class ConnectionResult : Java.Lang.Object
    {
        public const int Success = 0;
    }

    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;

        public bool IsUserResolvableError(int errorCode) => false;

        /// <summary>
        /// Every code other than success gives one string here, where the real call names each
        /// code.
        /// </summary>
        public string GetErrorString(int errorCode) => errorCode == ConnectionResult.Success ? "SUCCESS" : "UNKNOWN_ERROR_CODE";
    }
}

namespace Android.Gms.Location
{
    public static class LocationServices
    {
        public static FusedLocationProviderClient GetFusedLocationProviderClient(Context context) => new FusedLocationProviderClient();
    }

    public class FusedLocationProviderClient : Java.Lang.Object
    {
        public Task<Android.Locations.Location> GetLastLocationAsync() => Task.FromResult(Aparelho.GpsLigado ? Aparelho.Localizacao : null);
    }
}

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    [Register("com/google/android/gms/maps/MapFragment")]
    public class MapFragment : Android.App.Fragment
    {
        readonly GoogleMap mapa = new GoogleMap();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => new FrameLayout(Activity) { Conteudo = mapa };

        public void GetMapAsync(IOnMapReadyCallback callback) => Principal.Postar(() => callback.OnMapReady(mapa));
    }

    public sealed class GoogleMap : Java.Lang.Object
    {
        public const int MapTypeNormal = 1;

        internal readonly List<LatLng> marcadores = new List<LatLng>();

        public UiSettings UiSettings { get; } = new UiSettings();
        public int MapType { get; set; }
        public bool MyLocationEnabled { get; set; }
        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2);

        public void MoveCamera(CameraUpdate update) => CameraPosition = update.posicao;

        /// <summary>
        /// Only the position in the options is kept, and the returned Marker is not linked to the
        /// map.
        /// </summary>
        public Marker AddMarker(MarkerOptions options)
        {
            marcadores.Add(options.posicao);
            return new Marker();
        }
    }

    public sealed class UiSettings : Java.Lang.Object
    {
        public bool MapToolbarEnabled { get; set; }
        public bool TiltGesturesEnabled { get; set; }
        public bool ZoomControlsEnabled { get; set; }
    }

    public sealed class CameraUpdate : Java.Lang.Object
    {
        internal CameraPosition posicao;
    }

    public sealed class CameraUpdateFactory : Java.Lang.Object
    {
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate { posicao = new CameraPosition(latLng, zoom) };
    }
}

namespace Android.Gms.Maps.Model
{
    public sealed class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public sealed class CameraPosition : Java.Lang.Object
    {
        internal CameraPosition(LatLng target, float zoom)
        {
            Target = target;
            Zoom = zoom;
        }

        public LatLng Target { get; }
        public float Zoom { get; }
    }

    public sealed class MarkerOptions : Java.Lang.Object
    {
        internal LatLng posicao;

        public MarkerOptions SetPosition(LatLng latlng)
        {
            posicao = latlng;
            return this;
        }
    }

    public sealed class Marker : Java.Lang.Object { }
}

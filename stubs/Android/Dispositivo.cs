/*
 * Stand-in for Mono.Android's device-facing namespaces: Android.Net.Uri, Android.Provider.Settings
 * (the AndroidId the host gives), Android.Locations (GPS provider state and last location set by
 * the host), Android.Media (MediaPlayer state only) and the Android.Graphics members the app names.
 */
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Hospedagem;
using Android.OS;
using Android.Runtime;

namespace Android.Net
{
    /// <summary>
    /// Device services answer from the host's shared state in Aparelho rather than from a system:
    /// settings, GPS state and listeners, and the list of live media players all live there.
    /// </summary>
    public class Uri : Java.Lang.Object
    {
        readonly string texto;

        Uri(string texto)
        {
            this.texto = texto;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => texto;
    }
}

namespace Android.Provider
{
    public sealed class Settings
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";

        public sealed class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>
            /// The resolver is ignored and any name but android_id gives null, where Android reads
            /// the named setting.
            /// </summary>
            public static string GetString(ContentResolver resolver, string name) => name == AndroidId ? Aparelho.IdAndroid : null;
        }
    }
}

namespace Android.Locations
{
    public enum Availability
    {
        OutOfService = 0,
        TemporarilyUnavailable = 1,
        Available = 2
    }

    public enum Power
    {
        Low = 1,
        Medium = 2,
        High = 3
    }

    public class Criteria : Java.Lang.Object
    {
        public Power PowerRequirement { get; set; }
    }

    public class Location : Java.Lang.Object
    {
        public Location(string provider) { }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras);
    }

    /// <summary>
    /// One provider, "gps", switched and fed by the host; listeners hear it on the main thread.
    /// </summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";

        /// <summary>
        /// The criteria are ignored in this stub, where Android weighs them across its providers.
        /// </summary>
        public string GetBestProvider(Criteria criteria, bool enabledOnly) => !enabledOnly || Aparelho.GpsLigado ? GpsProvider : null;

        public Location GetLastKnownLocation(string provider)
        {
            if (provider != GpsProvider)
                throw new Java.Lang.IllegalArgumentException("invalid provider: " + provider);
            return Aparelho.GpsLigado ? Aparelho.Localizacao : null;
        }

        public bool IsProviderEnabled(string provider) => provider == GpsProvider && Aparelho.GpsLigado;

        /// <summary>
        /// minTime and minDistance are ignored, and the listener is only recorded, not fed by the
        /// system as on Android.
        /// </summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            if (!Aparelho.Ouvintes.Contains(listener))
                Aparelho.Ouvintes.Add(listener);
        }

        public void RemoveUpdates(ILocationListener listener) => Aparelho.Ouvintes.Remove(listener);
    }
}

namespace Android.Media
{
    public enum Stream
    {
        Music = 3
    }

    public enum VolumeNotificationFlags
    {
        PlaySound = 4
    }

    public class AudioManager : Java.Lang.Object
    {
        public int GetStreamMaxVolume(Stream streamType) => 15;

        public void SetStreamVolume(Stream streamType, int index, VolumeNotificationFlags flags) { }
    }

    /// <summary>
    /// Keeps which raw resource it holds and whether it is playing; no sound is made.
    /// </summary>
    public class MediaPlayer : Java.Lang.Object
    {
        internal string som;
        internal bool tocando;

        public bool Looping { get; set; }

        public static MediaPlayer Create(Context context, int resid)
        {
            var player = new MediaPlayer { som = Recursos.Nome("raw", resid) };
            lock (Aparelho.Trava)
                Aparelho.Players.Add(player);
            return player;
        }

        public void SetVolume(float leftVolume, float rightVolume) { }

        public void Start() => tocando = true;

        public void Stop() => tocando = false;

        public void Release()
        {
            tocando = false;
            lock (Aparelho.Trava)
                Aparelho.Players.Remove(this);
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        Color(int argb)
        {
            this.argb = argb;
        }

        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color White => new Color(-1);
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        internal byte[] dados;

        public bool Compress(CompressFormat format, int quality, System.IO.Stream stream)
        {
            stream.Write(dados, 0, dados.Length);
            return true;
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            public static CompressFormat Jpeg { get; } = new CompressFormat();
        }
    }

    public static class BitmapFactory
    {
        public static Bitmap DecodeStream(System.IO.Stream @is)
        {
            var memoria = new MemoryStream();
            @is.CopyTo(memoria);
            return new Bitmap { dados = memoria.ToArray() };
        }
    }
}

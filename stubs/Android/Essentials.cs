/*
 * Stand-in for Xamarin.Essentials' Connectivity (the served package throws off a phone): network
 * access and profiles as the host sets them ("rede on|off").
 */
using System.Collections.Generic;
using Android.Hospedagem;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4
    }

    public enum ConnectionProfile
    {
        Unknown = 0,
        Bluetooth = 1,
        Cellular = 2,
        Ethernet = 3,
        WiFi = 4
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => Aparelho.Rede ? NetworkAccess.Internet : NetworkAccess.None;

        public static IEnumerable<ConnectionProfile> ConnectionProfiles => Aparelho.Rede ? new[] { ConnectionProfile.WiFi } : new ConnectionProfile[0];
    }
}

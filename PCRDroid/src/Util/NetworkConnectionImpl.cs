using System.Linq;
using PCRCore.Interfaces;
using Xamarin.Essentials;

namespace PCRDroid.Util
{
    /// <summary>
    /// Estado da rede do aparelho, pelo Connectivity do Xamarin.Essentials.
    /// </summary>
    public class NetworkConnectionImpl : INetworkConnection
    {
        public bool IsConnected => Connectivity.NetworkAccess == NetworkAccess.Internet;

        public bool CheckNetworkConnection() => IsConnected;

        public string GetWifiStatus() => Connectivity.ConnectionProfiles.Contains(ConnectionProfile.WiFi) ? "WiFi conectado" : "WiFi desconectado";
    }
}

/*
 * Platform hook that reports connectivity and Wi-Fi status as text.
 */
namespace PCRCore.Interfaces
{
    public interface INetworkConnection
    {
        bool IsConnected { get; }
        bool CheckNetworkConnection();
        string GetWifiStatus();
    }
}

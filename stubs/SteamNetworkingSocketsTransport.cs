// Stand-in for the Steam networking transport (Netcode.Transports): it connects nothing.
using Unity.Netcode;

namespace Netcode.Transports;

public class SteamNetworkingSocketsTransport : NetworkTransport
{
    public ulong ConnectToSteamID;
}

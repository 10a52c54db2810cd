// Stand-in for Netcode for GameObjects (Unity.Netcode).
using UnityEngine;

namespace Unity.Netcode;

// Accept: has a client connected since it was last asked.
public class NetworkTransport : MonoBehaviour
{
    internal virtual bool StartServer() => true;

    internal virtual bool StartClient() => true;

    internal virtual bool Accept() => false;
}

public class NetworkConfig
{
    public NetworkTransport NetworkTransport;
}

public class NetworkManager : MonoBehaviour
{
    public static NetworkManager Singleton { get; private set; }

    public NetworkConfig NetworkConfig = new();

    public bool IsHost;

    public List<ulong> ConnectedClients { get; } = new();

    public event Action<ulong> OnClientConnectedCallback;

    private void Awake()
    {
        Singleton = this;
        DontDestroyOnLoad(gameObject);
    }

    public bool StartHost()
    {
        // Adding client 0 without raising OnClientConnectedCallback differs from Netcode, which
        // raises it for the host's own client too.
        ConnectedClients.Add(0);
        return IsHost = NetworkConfig.NetworkTransport.StartServer();
    }

    public bool StartClient() => NetworkConfig.NetworkTransport.StartClient();

    private void Update()
    {
        while (IsHost && NetworkConfig.NetworkTransport.Accept())
        {
            ulong clientId = (ulong)ConnectedClients.Count;
            ConnectedClients.Add(clientId);
            OnClientConnectedCallback?.Invoke(clientId);
        }
    }
}

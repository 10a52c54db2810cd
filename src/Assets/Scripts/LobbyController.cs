/*
 * Titles the lobby from whichever network transport is active, and on the host logs client
 * connections and the client count. Awake reads SteamManager.initialized, so it depends on
 * SteamManager having initialized Steam first; otherwise it skips the Steam checks and the connect
 * hook, and the title falls back to the UnityTransport address.
 */
using Netcode.Transports;
using Steamworks;
using TMPro;
using Unity.Netcode;
using Unity.Netcode.Transports.UTP;
using UnityEngine;
using UnityEngine.UI;

public class LobbyController : MonoBehaviour
{
    private bool isSteamLobby;

    [SerializeField]
    private TMP_Text lobbyTitleText;

    private void Awake()
    {
        if (!SteamManager.initialized) { return; }

        if (NetworkManager.Singleton.NetworkConfig.NetworkTransport is SteamNetworkingSocketsTransport)
        {
            isSteamLobby = true;
        }


        if (NetworkManager.Singleton.IsHost)
        {
            NetworkManager.Singleton.OnClientConnectedCallback += OnClientConnected;
        }
    }

    private void Start()
    {
        if (isSteamLobby)
        {
            // The host shows its own Steam name, and a client looks up the friend name of the
            // Steam ID it connected to.
            lobbyTitleText.text = (NetworkManager.Singleton.IsHost ? SteamFriends.GetPersonaName() : SteamFriends.GetFriendPersonaName(new CSteamID(NetworkManager.Singleton.GetComponent<SteamNetworkingSocketsTransport>().ConnectToSteamID))) + "'s Lobby";
            return;
        }
        // On the LAN path this is the address set in HostLAN or typed into JoinLAN.
        lobbyTitleText.text = NetworkManager.Singleton.GetComponent<UnityTransport>().ConnectionData.Address;
    }

    private void Update()
    {
        if (NetworkManager.Singleton.IsHost)
        {
            // Logs every frame while hosting.
            Debug.Log(NetworkManager.Singleton.ConnectedClients.Count);
        }
    }

    private void OnClientConnected(ulong clientId)
    {
        Debug.Log(clientId);
    }
}

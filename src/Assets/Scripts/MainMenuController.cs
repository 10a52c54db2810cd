/*
 * Drives the main menu: it picks a network transport, starts Netcode as host or client, and loads
 * the Lobby scene. Steam hosting publishes the host's Steam ID under the "connect" rich-presence
 * key. A friend's join request returns that string to OnGameRichPresenceJoinRequested, which sets
 * it as the transport's target and starts the client. Without Steam, both Steam buttons are
 * disabled and only the LAN path on fixed port 12345 is left.
 */
using Netcode.Transports;
using Steamworks;
using TMPro;
using Unity.Netcode;
using Unity.Netcode.Transports.UTP;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour
{
    [SerializeField]
    private TMP_Text welcomeText;

    [SerializeField]
    private TMP_Text connectionText;

    [SerializeField]
    private Button hostSteamButton;

    [SerializeField]
    private Button joinSteamButton;

    [SerializeField]
    private InputField LANAddressField;

    /// <summary>
    /// Holds the join-request registration made in SteamInitialized for the lifetime of this
    /// component.
    /// </summary>
    Callback<GameRichPresenceJoinRequested_t> _joinRequestCallback;

    private void Start()
    {
        if (SteamManager.initialized)
        {
            SteamInitialized();
        }
        else
        {
            SteamNotInitialized();
        }
    }

    void SteamInitialized()
    {
        welcomeText.text = "Welcome " + SteamFriends.GetPersonaName();
        connectionText.text = "Steam Connected";

        _joinRequestCallback = Callback<GameRichPresenceJoinRequested_t>.Create(OnGameRichPresenceJoinRequested);
    }

    void SteamNotInitialized()
    {
        welcomeText.text = "Welcome Player";
        connectionText.text = "Steam <color=#e67864>NOT</color> Connected";

        hostSteamButton.interactable = false;
        joinSteamButton.interactable = false;
    }

    void OnGameRichPresenceJoinRequested(GameRichPresenceJoinRequested_t callback)
    {
        // The connect string is the host's Steam ID written as decimal text by HostSteam. A value
        // that does not parse is ignored and no client starts.
        if (ulong.TryParse(callback.m_rgchConnect, out ulong id))
        {
            // The target ID has to be set before StartClient, because that is the host the
            // transport connects to.
            NetworkManager.Singleton.GetComponent<SteamNetworkingSocketsTransport>().ConnectToSteamID = id;
            Debug.Log(id);
            NetworkManager.Singleton.StartClient();
        }
    }

    public void HostSteam()
    {
        if (!SteamManager.initialized) { return; }

        var transport = NetworkManager.Singleton.GetComponent<SteamNetworkingSocketsTransport>();
        // Assigning the transport here selects it over any other transport component on the same
        // NetworkManager object.
        NetworkManager.Singleton.NetworkConfig.NetworkTransport = transport;

        bool richPresenceStatus = SteamFriends.SetRichPresence("gamestatus", "Hosting a Game");


        // Friends who join through the overlay receive this ID string as their connect value.
        bool setConnectPresence = SteamFriends.SetRichPresence("connect", SteamUser.GetSteamID().ToString());


        Debug.Log($"Status: {richPresenceStatus} connect: {setConnectPresence}");

        // StartHost runs before the scene change, so the Lobby's Awake sees IsHost and subscribes
        // to client connections.
        NetworkManager.Singleton.StartHost();
        SceneManager.LoadScene("Lobby");
    }

    public void JoinSteam()
    {
        if (!SteamManager.initialized) { return; }

        var transport = NetworkManager.Singleton.GetComponent<SteamNetworkingSocketsTransport>();
        NetworkManager.Singleton.NetworkConfig.NetworkTransport = transport;


        // Joining goes on in the friends overlay, and the connection itself starts from
        // OnGameRichPresenceJoinRequested.
        SteamFriends.ActivateGameOverlay("Friends");
    }

    public void HostLAN()
    {
        var transport = NetworkManager.Singleton.GetComponent<UnityTransport>();
        string ip = IPAddressUtility.GetLocalIPAddress();
        // The host listens on all interfaces at port 12345 and stores its detected IPv4 address,
        // which the lobby shows as its title.
        transport.SetConnectionData(ip, 12345, "0.0.0.0");
        NetworkManager.Singleton.NetworkConfig.NetworkTransport = transport;
        NetworkManager.Singleton.StartHost();
        SceneManager.LoadScene("Lobby");
    }

    public void JoinLAN()
    {
        var transport = NetworkManager.Singleton.GetComponent<UnityTransport>();
        string ip = LANAddressField.text;
        // The typed text is used as-is as the address, with the host's fixed port 12345.
        transport.SetConnectionData(ip, 12345, "0.0.0.0");
        NetworkManager.Singleton.NetworkConfig.NetworkTransport = transport;
        NetworkManager.Singleton.StartClient();
        SceneManager.LoadScene("Lobby");
    }
}

// The start: plays the Unity engine's part.
using Netcode.Transports;
using Steamworks;
using TMPro;
using Unity.Netcode;
using Unity.Netcode.Transports.UTP;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Set when the MainMenu scene is built; the click handlers run only after its Start, so they never
// see null.
MainMenuController menu = null;
var LANAddressField = new InputField();
// Each command takes the rest of the typed line: JoinLAN puts it in the field the menu reads, and
// accept queues a Steam join request carrying it.
var clicks = new Dictionary<string, Action<string>>
{
    ["HostSteam"] = _ => menu.HostSteam(),
    ["JoinSteam"] = _ => menu.JoinSteam(),
    ["HostLAN"] = _ => menu.HostLAN(),
    ["JoinLAN"] = address =>
    {
        LANAddressField.text = address;
        menu.JoinLAN();
    },
    ["accept"] = connect => Callback<GameRichPresenceJoinRequested_t>.Raise(new() { m_rgchConnect = connect })
};

SceneManager.scenes.AddRange([("Splash", () =>
{
    var splash = new GameObject();
    splash.AddComponent<SteamManager>();
    splash.AddComponent<SceneController>();
    splash.AddComponent<NetworkManager>();
    splash.AddComponent<UnityTransport>();
    splash.AddComponent<SteamNetworkingSocketsTransport>();
}), ("MainMenu", () => menu = new GameObject().AddComponent<MainMenuController>(
    ("welcomeText", new TMP_Text()), ("connectionText", new TMP_Text()),
    ("hostSteamButton", new Button()), ("joinSteamButton", new Button()), ("LANAddressField", LANAddressField))),
    ("Lobby", () => new GameObject().AddComponent<LobbyController>(("lobbyTitleText", new TMP_Text())))]);

// Splash is built on the first Frame.
SceneManager.LoadScene(0);
Task<string> typed = null;
// Loops until standard input ends, since ReadLine then yields null.
while (typed?.IsCompleted != true || typed.Result != null)
{
    if (typed?.IsCompleted == true)
    {
        // With no space, words[^1] is the command itself; an unknown word is ignored.
        var words = typed.Result.Split(' ', 2);
        clicks.GetValueOrDefault(words[0])?.Invoke(words[^1]);
        typed = null;
    }
    GameObject.Frame();
    Thread.Sleep(100);
    if (menu?.started == true)
    {
        // At most one read is pending at a time.
        typed ??= Task.Run(Console.ReadLine);
    }
}

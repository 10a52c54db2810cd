// Stand-in for Steamworks.NET and the Steam client: signed in when STEAM_PERSONA is set.
namespace Steamworks;

public static class SteamAPI
{
    internal static readonly Queue<Action> callbacks = new();

    public static bool Init() => SteamFriends.GetPersonaName() != null;

    public static void RunCallbacks()
    {
        while (callbacks.TryDequeue(out var callback))
        {
            callback();
        }
    }

    public static void Shutdown()
    {
    }
}

public static class SteamFriends
{
    private static readonly Dictionary<string, string> richPresence = new();

    public static string GetPersonaName() => Environment.GetEnvironmentVariable("STEAM_PERSONA");

    public static bool SetRichPresence(string key, string value)
    {
        richPresence[key] = value;
        return true;
    }

    public static void ActivateGameOverlay(string dialog) => Console.WriteLine("Steam overlay: " + dialog);
}

public static class SteamUser
{
    public static ulong GetSteamID() => ulong.Parse(Environment.GetEnvironmentVariable("STEAM_ID"));
}

public struct GameRichPresenceJoinRequested_t
{
    public string m_rgchConnect;
}

public class Callback<T>
{
    private static Action<T> handlers;

    public static Callback<T> Create(Action<T> handler)
    {
        handlers += handler;
        return new Callback<T>();
    }

    internal static void Raise(T value) => SteamAPI.callbacks.Enqueue(() => handlers?.Invoke(value));
}

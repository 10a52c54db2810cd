// Stand-in for Steamworks.NET and the Steam client.
namespace Steamworks;

public static class SteamAPI
{
    internal static readonly Queue<Action> callbacks = new();

    /// <summary>
    /// Succeeds here only when STEAM_PERSONA is set, not by reaching a running Steam client.
    /// </summary>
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
    public static string GetPersonaName() => Environment.GetEnvironmentVariable("STEAM_PERSONA");

    public static string GetFriendPersonaName(CSteamID friend) => Environment.GetEnvironmentVariable("STEAM_PERSONA_" + friend.m_SteamID);

    /// <summary>
    /// Rich presence is ignored here; Steam would store it.
    /// </summary>
    public static bool SetRichPresence(string key, string value) => true;

    public static void ActivateGameOverlay(string dialog) => Console.WriteLine("Steam overlay: " + dialog);
}

public static class SteamUser
{
    public static ulong GetSteamID() => ulong.Parse(Environment.GetEnvironmentVariable("STEAM_ID"));
}

public record struct CSteamID(ulong m_SteamID);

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

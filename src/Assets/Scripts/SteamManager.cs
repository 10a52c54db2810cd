using Steamworks;
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    public static SteamManager instance { get; private set; }

    public static bool initialized { get; private set; }

    private void Awake()
    {
        // if we're not the instance, destroy ourselves
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }

        // set the instance to us
        instance = this;

        // don't destroy on load
        DontDestroyOnLoad(gameObject);

        // initialize Steamworks
        initialized = SteamAPI.Init();

        // Other scripts check initialized and fall back to non-Steam paths when it is false.
        if (!initialized)
            Debug.LogError("Steamworks.NET initialization failed!");
    }

    private void OnDestroy()
    {
        // make sure we're looking at the right instance
        if (instance != this) return;
        // Cleared so a later instance can initialize Steam again.
        instance = null;

        // shutdown Steamworks
        SteamAPI.Shutdown();
    }

    private void Update()
    {
        // A duplicate awaiting destruction must not pump Steam callbacks.
        if (instance != this) return;

        SteamAPI.RunCallbacks();
    }
}

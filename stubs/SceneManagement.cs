// Stand-in for Unity's scene manager (UnityEngine.SceneManagement).
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex;
}

public static class SceneManager
{
    internal static readonly List<(string name, Action build)> scenes = new();
    private static int active;
    private static int? pending;

    public static int sceneCountInBuildSettings => scenes.Count;

    public static Scene GetActiveScene() => new Scene { buildIndex = active };

    public static void LoadScene(int index) => pending = index;

    /// <summary>
    /// An unknown name makes the next frame throw here; Unity only logs an error.
    /// </summary>
    public static void LoadScene(string name) => pending = scenes.FindIndex(scene => scene.name == name);

    internal static void LoadPending()
    {
        if (pending != null)
        {
            GameObject.all.Where(gameObject => !gameObject.kept).ToList().ForEach(Object.Destroy);
            active = pending.Value;
            pending = null;
            scenes[active].build();
        }
    }
}

// Stand-in for the Unity engine (UnityEngine).
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// Destruction is immediate here, OnDestroy included; Unity defers it until the current frame's
    /// updates end.
    /// </summary>
    public static void Destroy(GameObject target)
    {
        GameObject.all.Remove(target);
        target.components.ForEach(component => component.Call("OnDestroy"));
    }

    public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
}

public class GameObject : Object
{
    internal static readonly List<GameObject> all = new();
    internal readonly List<MonoBehaviour> components = new();
    internal bool kept;

    public GameObject() => all.Add(this);

    // The scene sets the serialized fields before Awake.
    public T AddComponent<T>(params (string field, object value)[] serialized) where T : MonoBehaviour, new()
    {
        var component = new T { gameObject = this };
        foreach (var (field, value) in serialized)
        {
            typeof(T).GetField(field, MonoBehaviour.Private).SetValue(component, value);
        }
        components.Add(component);
        component.Call("Awake");
        return component;
    }

    internal static void Frame()
    {
        SceneManagement.SceneManager.LoadPending();
        var live = all.SelectMany(gameObject => gameObject.components).ToList();
        foreach (var component in live.Where(component => !component.started))
        {
            component.started = true;
            component.Call("Start");
        }
        live.ForEach(component => component.Call("Update"));
        live.ForEach(component => component.routines.RemoveAll(routine => !(routine.Current is WaitForSeconds wait && DateTime.Now < wait.until || routine.MoveNext())));
    }
}

public class MonoBehaviour : Object
{
    internal const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
    internal readonly List<IEnumerator> routines = new();
    internal bool started;

    public GameObject gameObject { get; internal set; }

    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// The routine first runs at the end of the next Frame here; Unity runs it up to its first
    /// yield at once.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) => routines.Add(routine);

    internal void Call(string method) => GetType().GetMethod(method, Private)?.Invoke(this, null);
}

public class WaitForSeconds
{
    internal readonly DateTime until;

    public WaitForSeconds(float seconds) => until = DateTime.Now.AddSeconds(seconds);
}

public class SerializeFieldAttribute : Attribute
{
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);

    public static void LogError(object message) => Log(message);
}

// A stand-in for Unity's scenes and its frame loop.
using System.Reflection;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static List<GameObject> objects = new();
    public static Dictionary<string, Action> scenes = new();
    static HashSet<MonoBehaviour> started = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();

    /// <summary>
    /// This stub clears the objects and builds the scene at once, while Unity's LoadScene finishes
    /// on the next frame.
    /// </summary>
    public static void LoadScene(string name)
    {
        objects.Clear();
        scenes[name]();
    }

    public static void Frame()
    {
        Time.deltaTime = 1 / 60f;
        Time.time += Time.deltaTime;
        Send(Behaviours().Where(started.Add), "Start");
        Send(Behaviours(), "Update");
        var colliders = objects.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
        var now = colliders.SelectMany(a => colliders.Where(b => a != b && (a.transform.position - b.transform.position).magnitude < a.radius + b.radius).Select(b => (a, b))).ToHashSet();
        foreach (var (a, b) in now.Except(touching))
        {
            Send(a.gameObject.components.OfType<MonoBehaviour>(), "OnTriggerEnter2D", b);
        }
        touching = now;
    }

    static IEnumerable<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>());

    static void Send(IEnumerable<MonoBehaviour> behaviours, string message, params object[] args)
    {
        foreach (var behaviour in behaviours.ToList().Where(b => objects.Contains(b.gameObject)))
        {
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, args);
        }
    }
}

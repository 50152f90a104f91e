// Stand-in for the Unity host: it calls the scripts' messages by name, as the engine does, when the
// start or a test drives a frame, a contact or an object leaving the screen.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    /// <summary>The loaded objects; a new GameObject joins it, and clearing it unloads the scene.</summary>
    public static readonly List<GameObject> scene = new();
    static float time;
    internal static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> coroutines = new();

    /// <summary>One frame: Awake, Start, FixedUpdate, Update, then the coroutines that are due.</summary>
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        time += deltaTime;
        foreach (var b in Live()) if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
        foreach (var b in Live()) if (!b.started) { b.started = true; Send(b, "Start"); }
        foreach (var b in Live()) if (b.started) Send(b, "FixedUpdate");
        foreach (var b in Live()) if (b.started) Send(b, "Update");
        coroutines.RemoveAll(c => !scene.Contains(c.owner.gameObject));
        foreach (var c in coroutines.Where(c => c.due <= time).ToList()) { coroutines.Remove(c); Run(c.owner, c.routine); }
        Input.keysDown.Clear();
    }

    /// <summary>Two bodies touch: each gets OnCollisionEnter2D with the other's transform.</summary>
    public static void Collide(GameObject a, GameObject b)
    {
        Send(a, "OnCollisionEnter2D", new Collision2D { transform = b.transform });
        Send(b, "OnCollisionEnter2D", new Collision2D { transform = a.transform });
    }

    public static void BecameInvisible(GameObject go) => Send(go, "OnBecameInvisible");

    /// <summary>Takes a new object out of the scene: its scripts don't run, its clones' do.</summary>
    public static GameObject Prefab(GameObject go) { scene.Remove(go); return go; }

    internal static void Run(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext()) coroutines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    static List<MonoBehaviour> Live() =>
        scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

    static void Send(GameObject go, string message, params object[] args)
    {
        foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Send(b, message, args);
    }

    static void Send(MonoBehaviour b, string message, params object[] args)
    {
        if (b.gameObject.activeInHierarchy)
            b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
    }
}

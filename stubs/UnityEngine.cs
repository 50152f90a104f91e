// Stand-in for the Unity engine's API: only the members that src/ calls. It draws nothing and
// simulates no physics; Engine.cs beside it plays the host that loads and drives the scripts.
using System.Collections;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

/// <summary>A 2D rotation: the angle about z, in degrees.</summary>
public struct Quaternion { internal float angle; }

public class GameObject
{
    public string name, tag = "Untagged";
    public readonly Transform transform;
    internal readonly List<Component> components = new();
    internal bool active = true;
    public GameObject(string name) { this.name = name; transform = new Transform { gameObject = this }; Engine.scene.Add(this); }
    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    /// <summary>
    /// This stub only sets the flag, whereas Unity also sends OnEnable or OnDisable to the object's
    /// scripts.
    /// </summary>
    public void SetActive(bool value) => active = value;
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
}

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    internal Component Clone(GameObject to)
    {
        var c = (Component)MemberwiseClone();
        c.gameObject = to;
        if (c is MonoBehaviour b) b.awoken = b.started = false;
        return c;
    }
}

/// <summary>2D: rotation about z only. A child keeps its place and angle relative to its parent.</summary>
public class Transform : Component
{
    Vector3 local;
    float localAngle;
    Transform _parent;
    public Vector3 localScale = new(1, 1, 1);
    public Transform parent
    {
        get => _parent;
        set { var p = position; var a = angle; _parent = value; position = p; angle = a; }
    }
    float angle
    {
        get => localAngle + (_parent?.angle ?? 0);
        set => localAngle = value - (_parent?.angle ?? 0);
    }
    public Vector3 position
    {
        get => _parent == null ? local : _parent.position + Turn(local, _parent.angle);
        set => local = _parent == null ? value : Turn(value - _parent.position, -_parent.angle);
    }
    public Quaternion rotation { get => new() { angle = angle }; set => angle = value.angle; }
    public Vector3 eulerAngles { get => new(0, 0, (angle % 360 + 360) % 360); set => angle = value.z; }
    /// <summary>Moves along the object's own axes.</summary>
    public void Translate(Vector3 translation) => position += Turn(translation, angle);
    public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
    public T GetComponentInParent<T>() where T : class => GetComponent<T>() ?? _parent?.GetComponentInParent<T>();
    static Vector3 Turn(Vector3 v, float degrees)
    {
        double r = degrees * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
        return new((float)(v.x * cos - v.y * sin), (float)(v.x * sin + v.y * cos), v.z);
    }
}

public class MonoBehaviour : Component
{
    internal bool awoken, started;
    public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
    public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);
    /// <summary>Copies the object and its scripts, field values included, into the scene.</summary>
    public static GameObject Instantiate(GameObject original)
    {
        // This stub copies only this object's own components, not its children, unlike Unity's
        // Instantiate, which copies the whole hierarchy.
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, active = original.active };
        copy.transform.position = original.transform.position;
        copy.transform.rotation = original.transform.rotation;
        copy.transform.localScale = original.transform.localScale;
        foreach (var c in original.components) copy.components.Add(c.Clone(copy));
        return copy;
    }
}

public class Collision2D { public Transform transform; }

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

public enum FFTWindow { BlackmanHarris }

public class AudioSource : Component
{
    /// <summary>The spectrum of the music playing now.</summary>
    public float[] spectrum = new float[512];
    public bool isPlaying = true;
    public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
    {
        // This stub hands back the spectrum field and ignores channel and window, whereas Unity
        // analyses the audio that is playing.
        if (isPlaying) Array.Copy(spectrum, samples, samples.Length);
        else Array.Clear(samples);
    }
    public void Pause() => isPlaying = false;
    public void UnPause() => isPlaying = true;
}

public class Sprite { public string name; }
public class SpriteRenderer : Component { public Sprite sprite; }

public static class Time { public static float deltaTime; }

public enum KeyCode { Space, Escape }

public static class Input
{
    public static readonly Dictionary<string, float> axes = new();
    /// <summary>The keys that go down in the next frame.</summary>
    public static readonly HashSet<KeyCode> keysDown = new();
    /// <summary>
    /// In this stub an axis that was never set gives 0, unlike Unity, which throws an
    /// ArgumentException for an axis that is not set up.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public static class Mathf { public static float Pow(float f, float p) => MathF.Pow(f, p); }

public static class Random
{
    static readonly System.Random random = new();
    /// <summary>
    /// NextDouble stays below 1, so this stub never returns the maximum, unlike Unity's float
    /// Range, which includes it.
    /// </summary>
    public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

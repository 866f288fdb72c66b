// A stand-in for the Unity engine: what the game's scripts call. A Vector2 is a Vector3 with z = 0,
// a rotation its angle about z.
global using Vector2 = UnityEngine.Vector3;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z = 0)
{
    public static Vector3 up => new(0, 1);
    public static Vector3 down => new(0, -1);
    public static Vector3 forward => new(0, 0, 1);
    /// <summary>
    /// Magnitude here ignores z, whereas Unity's Vector3.magnitude includes it.
    /// </summary>
    public float magnitude => MathF.Sqrt(x * x + y * y);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f);
}

public record struct Quaternion(float z)
{
    public static Quaternion AngleAxis(float angle, Vector3 axis) => new(angle * axis.z);
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
}

public static class Random
{
    /// <summary>
    /// The max is excluded here, while Unity's float Range can return it.
    /// </summary>
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Time
{
    public static float deltaTime, time;
}

public enum KeyCode { W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow, Escape, Mouse0, Mouse1 }

public static class Input
{
    public static List<KeyCode> held = new(), down = new();
    public static Vector3 mousePosition;
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
    public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
}

// An orthographic camera at the origin, 5 units up and down on a 1920 x 1080 screen.
public class Camera
{
    public static Camera main = new();
    public Vector3 ScreenToWorldPoint(Vector3 point) => new((point.x - 960) / 108, (point.y - 540) / 108);
}

public static class PlayerPrefs
{
    static Dictionary<string, float> values;
    /// <summary>
    /// Unity's PlayerPrefs needs no load call; this stub needs Load before GetFloat and keeps JSON
    /// in a PlayerPrefs file in the working folder.
    /// </summary>
    public static void Load() => values = File.Exists("PlayerPrefs") ? JsonSerializer.Deserialize<Dictionary<string, float>>(File.ReadAllText("PlayerPrefs")) : new();
    public static float GetFloat(string key, float defaultValue) => values.GetValueOrDefault(key, defaultValue);
    public static void SetFloat(string key, float value) => values[key] = value;
    public static void Save() => File.WriteAllText("PlayerPrefs", JsonSerializer.Serialize(values));
}

public static class Application
{
    public static bool isPlaying;
    public static void Quit() => isPlaying = false;
}

public class GameObject(string name)
{
    public string name = name;
    public Transform transform = new();
    public List<Component> components = new();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Transform
{
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion rotation;

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.Turn(localPosition);
        // The setter writes localPosition directly, unlike Unity, which converts a world position
        // into the parent's space.
        set => localPosition = value;
    }

    public Vector3 up { set => rotation = new(MathF.Atan2(-value.x, value.y) * Mathf.Rad2Deg); }

    Vector3 Turn(Vector3 v)
    {
        var (sin, cos) = MathF.SinCos(rotation.z / Mathf.Rad2Deg);
        return new(v.x * cos - v.y * sin, v.x * sin + v.y * cos);
    }

    public void Translate(Vector3 translation) => localPosition += Turn(translation);
    public void Rotate(Vector3 axis, float angle) => rotation.z += axis.z * angle;
    public void Rotate(float x, float y, float z) => rotation.z += z;
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public Component CopyTo(GameObject copy)
    {
        var component = (Component)MemberwiseClone();
        component.gameObject = copy;
        return component;
    }
}

public class Collider2D : Component
{
    public float radius = 0.5f;
}

public class AudioSource : Component
{
    public void Play() => Console.WriteLine("sound: " + gameObject.name);
}

public class MonoBehaviour : Component
{
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : class
    {
        var source = original as GameObject ?? (original as Component).gameObject;
        var copy = new GameObject(source.name) { transform = { position = position, rotation = rotation } };
        copy.components = source.components.Select(component => component.CopyTo(copy)).ToList();
        SceneManager.objects.Add(copy);
        return copy as T ?? copy.GetComponent<T>();
    }

    /// <summary>
    /// Removal is immediate, while Unity's Destroy waits until after the current Update loop.
    /// </summary>
    public static void Destroy(GameObject gameObject) => SceneManager.objects.Remove(gameObject);
}

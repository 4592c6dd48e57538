// Stand-in for the engine: only what src/ and the example call.
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z = 0)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);

    public override string ToString() => $"({x}, {y}, {z})";
}

public record struct Color(float r, float g, float b)
{
    public static Color white => new(1, 1, 1);
    public static Color red => new(1, 0, 0);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Input
{
    public static Vector3 mousePosition { get; set; }
}

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Vector3 position { get; set; }
    /// <summary>
    /// localPosition is the same as position here, unlike Unity, where it is relative to the
    /// parent.
    /// </summary>
    public Vector3 localPosition { get => position; set => position = value; }
    /// <summary>
    /// forward is stored as given, not tied to a rotation as in Unity.
    /// </summary>
    public Vector3 forward { get; set; }
}

public class GameObject
{
    readonly List<Component> components = new();

    public GameObject() => transform = AddComponent<Transform>();

    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value) => activeSelf = value;

    /// <summary>
    /// Only non-public instance methods are called here, while Unity's SendMessage also reaches
    /// public ones.
    /// </summary>
    public void SendMessage(string methodName)
    {
        foreach (var component in components)
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
    }
}

// 1920x1080 pixels, 60 degrees of vertical view, looking along +z.
public class Camera : Component
{
    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        var depth = position.z - transform.position.z;
        var scale = 540 / MathF.Tan(MathF.PI / 6) / depth;
        return new Vector3(960 + (position.x - transform.position.x) * scale, 540 + (position.y - transform.position.y) * scale, depth);
    }
}

public class Material
{
    readonly Dictionary<string, Vector3> vectors = new();

    public void SetVector(string name, Vector3 value) => vectors[name] = value;

    public Vector3 GetVector(string name) => vectors[name];
}

// Stand-in for the Unity engine and its player loop: what the scripts and the example use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Networking;

namespace UnityEngine;

public static class Scene
{
    internal static List<GameObject> Objects = new();
    static HashSet<(Collider2D, Collider2D)> Touching = new();

    public static void Reset()
    {
        Objects.Clear();
        NetworkServer.active = false;
    }

    public static void Frame(float deltaTime)
    {
        Time.time += Time.deltaTime = deltaTime;
        MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
        // Start is sent here even to disabled behaviours, unlike Unity, which sends it only once a
        // script is enabled.
        foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.Started))
        {
            behaviour.Started = true;
            behaviour.Send("Start");
        }
        foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled))
        {
            behaviour.Send("Update");
        }
        Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
        // Touch is judged only by centre distance against half the summed x scales; unlike Unity,
        // no Rigidbody2D, trigger flag or collider shape is needed.
        HashSet<(Collider2D, Collider2D)> touching = colliders.SelectMany(a => colliders.Where(b => a != b
            && Vector2.Distance(a.transform.position, b.transform.position) < (a.transform.localScale.x + b.transform.localScale.x) / 2).Select(b => (a, b))).ToHashSet();
        foreach ((Collider2D a, Collider2D b) in touching.Except(Touching).ToArray())
        {
            a.gameObject.Components.ForEach(c => c.Send("OnTriggerEnter2D", b));
        }
        Touching = touching;
    }
}

public class Object
{
    internal bool Destroyed;

    public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !(o is Component c ? c.gameObject : o).Destroyed;
    public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !a && !b;
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static T[] FindObjectsOfType<T>() => Scene.Objects.SelectMany(o => o.Components).OfType<T>().ToArray();

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The copy keeps no tag, unlike Unity's Instantiate, which copies it.
        GameObject copy = new GameObject { transform = { position = position, localScale = original.transform.localScale } };
        copy.Components = original.Components.ConvertAll(c => (Component)c.MemberwiseClone());
        copy.Components.ForEach(c => c.gameObject = copy);
        copy.Components.ForEach(c => c.Send("Awake"));
        return copy;
    }

    public static void Destroy(GameObject gameObject)
    {
        // Removal is immediate, unlike Unity, which destroys at the end of the frame.
        Scene.Objects.Remove(gameObject);
        gameObject.Destroyed = true;
    }
}

public class GameObject : Object
{
    public string tag;
    public Transform transform = new();
    internal List<Component> Components = new();

    public GameObject(bool prefab = false)
    {
        if (!prefab)
        {
            Scene.Objects.Add(this);
        }
    }

    public static GameObject FindGameObjectWithTag(string tag) => Scene.Objects.Find(o => o.tag == tag);

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        Components.Add(component);
        component.Send("Awake");
        return component;
    }

    public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

    public T GetComponentInChildren<T>() => Scene.Objects.Where(o => o.transform.parent == transform)
        .Select(o => o.GetComponentInChildren<T>()).Prepend(GetComponent<T>()).FirstOrDefault(c => c != null);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal void Send(string message, params object[] arguments)
    {
        if (Scene.Objects.Contains(gameObject))
        {
            // Only non-public methods are found, so a public Start or Update is never called,
            // unlike Unity.
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, arguments);
        }
    }
}

public class MonoBehaviour : Component
{
    public bool enabled = true;
    internal bool Started;
}

public class Transform
{
    public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);
    public Transform parent;

    public void Rotate(float x, float y, float z) => eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
}

public class Collider2D : Component
{
}

public class Camera : Component
{
    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

    public Ray ScreenPointToRay(Vector3 point)
    {
        float height = MathF.Tan(MathF.PI / 6), width = height * Screen.width / Screen.height;
        return new Ray(transform.position, new Vector3((2 * point.x / Screen.width - 1) * width, (2 * point.y / Screen.height - 1) * height, 1));
    }
}

public struct Ray(Vector3 origin, Vector3 direction)
{
    public Vector3 origin = origin, direction = direction;
}

public struct RaycastHit
{
    public Vector3 point;
}

public static class Physics
{
    public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
    {
        // Ignores maxDistance, layerMask and all colliders, unlike Unity: it intersects the ray
        // with the plane z = 0.
        Vector3 o = ray.origin, d = ray.direction;
        float t = -o.z / d.z;
        hit = new RaycastHit { point = new Vector3(o.x + t * d.x, o.y + t * d.y, 0) };
        return t > 0;
    }
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
}

public struct Vector2(float x, float y)
{
    public float x = x, y = y;

    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

    public static float Distance(Vector2 a, Vector2 b) => Mathf.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

    public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
    {
        float step = Math.Min(maxDistanceDelta / Distance(current, target), 1);
        return new Vector2(current.x + (target.x - current.x) * step, current.y + (target.y - current.y) * step);
    }
}

public struct Quaternion
{
    public static Quaternion identity;
}

public static class Mathf
{
    public const float PI = MathF.PI, Infinity = float.PositiveInfinity;
    public static float Pow(float f, float p) => MathF.Pow(f, p);
    public static float Sqrt(float f) => MathF.Sqrt(f);
}

public static class Random
{
    static System.Random Generator = new();
    public static float Range(float min, float max) => min + Generator.NextSingle() * (max - min);
    public static int Range(int min, int max) => Generator.Next(min, max);
}

public static class Time
{
    public static float time, deltaTime;
}

public static class Input
{
    public static Vector3 mousePosition;
}

public static class Screen
{
    public static int width = 800, height = 600;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static event Action quitting;
    public static void Quit() => quitting?.Invoke();
}

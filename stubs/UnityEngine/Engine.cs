// A stand-in for the Unity engine, which can't run here: what src/ uses, and one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static readonly List<GameObject> scene = new();

    /// <summary>
    /// Awake runs on the first frame after an object becomes active, not inside SetActive as in
    /// Unity, and OnEnable is never called here.
    /// </summary>
    public static void Frame()
    {
        Time.time += Time.deltaTime;
        Time.frameCount++;
        var live = scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        foreach (var b in live.Where(b => !b.awoken))
        {
            b.awoken = true;
            b.call("Awake");
        }
        foreach (var b in live.Where(b => b.runs && !b.started))
        {
            b.started = true;
            b.call("Start");
        }
        foreach (var b in live.Where(b => b.runs && b.started)) b.call("Update");
        foreach (var b in live.Where(b => b.gameObject.activeSelf)) b.resume();
    }
}

public class GameObject
{
    public string name, tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        Engine.scene.Add(this);
    }

    public void SetActive(bool value)
    {
        // OnDisable goes to every behaviour, enabled or not, where Unity sends it only to enabled
        // ones; activating an object sends nothing.
        if (activeSelf && !value) foreach (var b in components.OfType<MonoBehaviour>()) b.call("OnDisable");
        activeSelf = value;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string method)
    {
        if (components.OfType<MonoBehaviour>().Count(b => b.call(method)) == 0)
            MonoBehaviour.print("SendMessage " + method + " has no receiver!");
    }

    public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
}

public class Transform : Component
{
    Vector3 local;
    public Transform parent;
    public Vector3 eulerAngles;
    Vector3 origin => parent?.position ?? default;
    /// <summary>
    /// Only the parent's position counts: the parent's rotation and scale, which Unity applies, are
    /// ignored.
    /// </summary>
    public Vector3 position { get => origin + local; set => local = value - origin; }

    public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);

    public void LookAt(Vector3 point)
    {
        var d = point - position;
        eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), MathF.Atan2(d.x, d.z), 0) * (180 / MathF.PI);
    }
}

public class MonoBehaviour : Component
{
    public bool enabled = true;
    internal bool awoken, started;
    readonly List<(IEnumerator routine, float at, int after)> routines = new();
    internal bool runs => enabled && gameObject.activeSelf;
    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public T GetComponentInChildren<T>() => Engine.scene.Where(g => g.transform.parent == transform)
        .Prepend(gameObject).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            routines.Add((routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0), Time.frameCount));
    }

    public void StopAllCoroutines() => routines.Clear();

    internal void resume()
    {
        foreach (var r in routines.ToList())
            if (Time.frameCount > r.after && Time.time >= r.at && routines.Remove(r)) StartCoroutine(r.routine);
    }

    internal bool call(string method)
    {
        var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(this, null);
        return m != null;
    }

    public static void print(object message) => Console.WriteLine(message);

    // A copy of the object's name and tag.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
        new(original.name + "(Clone)") { tag = original.tag, transform = { position = position } };
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float k) => new(a.x * k, a.y * k, a.z * k);

    public static float Distance(Vector3 a, Vector3 b)
    {
        var d = b - a;
        return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float max_distance)
    {
        float distance = Distance(current, target);
        return distance <= max_distance ? target : current + (target - current) * (max_distance / distance);
    }
}

public struct Quaternion { public static Quaternion identity; }

public class HideInInspector : Attribute { }

public static class Random
{
    static readonly System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time
{
    /// <summary>
    /// Every frame advances time by a fixed 0.02 seconds, unlike Unity's measured frame time.
    /// </summary>
    public static float deltaTime = 0.02f, time;
    public static int frameCount;
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

public static class Application
{
    public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
}

public record WaitForSeconds(float seconds);

public class Animator : Component
{
    readonly Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class Camera : Component
{
    public float fieldOfView = 60;
    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
}

public class Rigidbody : Component { public bool isKinematic; }

public class AudioSource : Component
{
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

// Stand-in for the Unity engine: what the scripts call, run for real, without drawing or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine;

public class SerializeField : Attribute { }
public class HideInInspector : Attribute { }
public class Header : Attribute
{
    public Header(string header) { }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 zero => new();
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
}

public struct Quaternion
{
    public static Quaternion identity => new();
    /// <summary>
    /// Any angles give the identity rotation, unlike Unity, which builds the matching rotation.
    /// </summary>
    public static Quaternion Euler(Vector3 euler) => identity;
}

public struct Color
{
    public float r, g, b, a;
}

public static class Random
{
    private static System.Random random = new();
    public static float Range(float min, float max) => min + random.NextSingle() * (max - min);
    public static int Range(int min, int max) => random.Next(min, max);
}

public enum KeyCode { Escape }

public static class Input
{
    internal static KeyCode? down;
    public static bool GetKeyDown(KeyCode key) => down == key;
}

public class WaitForSeconds
{
    internal float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

/// <summary>
/// Values live only in this process's memory, unlike Unity, which saves them between runs.
/// </summary>
public static class PlayerPrefs
{
    private static Dictionary<string, int> ints = new();
    public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => ints[key] = value;
}

public class Object
{
    public string name;
    internal bool destroyed;
    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    /// <summary>
    /// Copies only the original's own components, memberwise, and leaves out its children, unlike
    /// Unity, which clones the whole hierarchy.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        copy.transform.position = position;
        foreach (var c in original.components.Skip(1))
        {
            var k = (Component)c.MemberwiseClone();
            k.gameObject = copy;
            copy.components.Add(k);
        }
        copy.Wake();
        return copy;
    }

    public static void Destroy(Object obj, float t = 0) => Engine.Run(null, null, Engine.After(t, () => (obj as GameObject)?.Kill()));
    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
}

public class GameObject : Object
{
    internal static List<GameObject> all = new();
    internal List<Component> components = new();
    internal bool kept;
    public readonly Transform transform;
    public string tag;
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent?.gameObject.activeInHierarchy ?? true);

    public GameObject(string name)
    {
        this.name = name;
        transform = new RectTransform { gameObject = this };
        components.Add(transform);
        all.Add(this);
    }

    public static GameObject Find(string name) => all.LastOrDefault(g => g.name == name && g.activeInHierarchy);
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        if (transform is T t)
            return t;
        var c = new T { gameObject = this };
        components.Add(c);
        if (!Engine.building && activeInHierarchy)
            (c as MonoBehaviour)?.Wake();
        return c;
    }

    /// <summary>
    /// Deactivating sends no OnDisable, unlike Unity, which calls it on each enabled behaviour that
    /// becomes inactive.
    /// </summary>
    public void SetActive(bool value)
    {
        bool was = activeInHierarchy;
        activeSelf = value;
        if (!was && activeInHierarchy)
            Wake();
    }

    internal void Wake()
    {
        var next = transform.children.Where(c => c.gameObject.activeSelf).ToList();
        components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Wake());
        next.ForEach(c => c.gameObject.Wake());
    }

    internal void Kill()
    {
        if (destroyed)
            return;
        destroyed = true;
        all.Remove(this);
        foreach (var c in components)
        {
            c.destroyed = true;
            (c as MonoBehaviour)?.Send("OnDestroy");
        }
        transform.children.ToList().ForEach(c => c.gameObject.Kill());
        transform.SetParent(null);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public bool CompareTag(string t) => gameObject.tag == t;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T[] GetComponentsInChildren<T>() => gameObject.components.OfType<T>()
        .Concat(transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
}

public class Transform : Component
{
    /// <summary>
    /// A plain value that moving the parent leaves alone, unlike Unity's world position, which
    /// follows the parent.
    /// </summary>
    public Vector3 position;
    public Transform parent { get; private set; }
    internal List<Transform> children = new();

    public void SetParent(Transform p)
    {
        parent?.children.Remove(this);
        parent = p;
        p?.children.Add(this);
    }

    /// <summary>
    /// Only a direct child's exact name matches; Unity also accepts a slash-separated path.
    /// </summary>
    public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);
}

public class RectTransform : Transform { }

public class MonoBehaviour : Component
{
    internal bool awoken, started;

    internal object Send(string message, params object[] args)
        => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

    internal void Wake()
    {
        if (!awoken)
            Send("Awake");
        awoken = true;
        Send("OnEnable");
    }

    public void StartCoroutine(IEnumerator routine) => Engine.Run(this, null, routine);
    public void StartCoroutine(string methodName) => Engine.Run(this, methodName, (IEnumerator)Send(methodName));
    public void StopCoroutine(string methodName) => Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
    public void Invoke(string methodName, float time) => Engine.Run(this, null, Engine.After(time, () => Send(methodName)));
}

public class Sprite : Object { }
public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    public void Play() => Console.WriteLine("music " + clip.name);
    public void PlayOneShot(AudioClip c) => Console.WriteLine("sound " + c.name);
}

public class Collider2D : Component { }

public enum RigidbodyConstraints2D { None, FreezePosition }

public class Rigidbody2D : Component
{
    public Vector3 velocity;
    public RigidbodyConstraints2D constraints;
}

public struct JointMotor2D
{
    public float motorSpeed, maxMotorTorque;
}

public class WheelJoint2D : Component
{
    public JointMotor2D motor;
}

public static class Engine
{
    public static Dictionary<string, Action> scenes = new();
    internal static List<(MonoBehaviour owner, string name, IEnumerator body)> routines = new();
    internal static string pending;
    internal static bool building;
    private static float time;

    internal static IEnumerator After(float t, Action action)
    {
        yield return new WaitForSeconds(t);
        action();
    }

    // Runs a coroutine on: a frame after each yield, or once a WaitForSeconds has passed.
    private static IEnumerator Frames(IEnumerator body)
    {
        while (body.MoveNext())
        {
            float end = time + ((body.Current as WaitForSeconds)?.seconds ?? 0) - 0.001f;
            do
                yield return null;
            while (time < end);
        }
    }

    internal static void Run(MonoBehaviour owner, string name, IEnumerator body)
    {
        IEnumerator frames = Frames(body);
        if (frames.MoveNext())
            routines.Add((owner, name, frames));
    }

    public static void Step(float seconds)
    {
        for (float end = time + seconds - 0.001f; time < end;)
        {
            time += 0.02f;
            var live = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            live.ForEach(b => b.Send("Update"));
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && (r.owner != null && !r.owner.gameObject.activeInHierarchy || !r.body.MoveNext()))
                    routines.Remove(r);
            live.ForEach(b => b.Send("LateUpdate"));
            Input.down = null;
            if (pending != null)
                Load(pending);
        }
    }

    private static void Load(string scene)
    {
        pending = null;
        GameObject.all.Where(g => g.transform.parent == null && !g.kept).ToList().ForEach(g => g.Kill());
        Console.WriteLine("scene " + scene);
        int first = GameObject.all.Count;
        building = true;
        scenes[scene]();
        building = false;
        GameObject.all.Skip(first).Where(g => g.transform.parent == null && g.activeSelf).ToList().ForEach(g => g.Wake());
    }

    public static void Click(Button button)
    {
        if (button && button.gameObject.activeInHierarchy && button.interactable)
            button.onClick.Invoke();
    }

    public static void Drag(GameObject part, Vector3 to)
    {
        var e = new PointerEventData { position = part.transform.position };
        part.components.OfType<IPointerDownHandler>().ToList().ForEach(h => h.OnPointerDown(e));
        e.position = to;
        part.components.OfType<IDragHandler>().ToList().ForEach(h => h.OnDrag(e));
        part.components.OfType<IPointerUpHandler>().ToList().ForEach(h => h.OnPointerUp(e));
    }

    public static void Touch(GameObject trigger, GameObject other)
        => trigger.components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Send("OnTriggerEnter2D", other.GetComponent<Collider2D>()));

    public static void Press(KeyCode key) => Input.down = key;
}

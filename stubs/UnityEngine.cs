// Stand-in for the Unity engine: only the members the scripts call, with no rendering, physics
// or sound. Engine is the host's side.
global using Vector3 = System.Numerics.Vector3;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  public class Object
  {
    public string name;
    /// <summary>
    /// Only a null check, unlike Unity, where a destroyed object also counts as false.
    /// </summary>
    public static implicit operator bool(Object o) => o != null;
    /// <summary>
    /// Removes the object at once; Unity destroys it after the current frame's updates.
    /// </summary>
    public static void Destroy(GameObject o) => Engine.Objects.Remove(o);

    // An active copy of the prefab's components, as from a prefab asset.
    public static GameObject Instantiate(GameObject prefab)
    {
      // The copy is always active, unlike Unity, whose clone of an inactive prefab stays inactive.
      var copy = new GameObject(prefab.name);
      foreach (var c in prefab.components) copy.Add((Component)c.MemberwiseClone());
      return copy;
    }
  }

  public class GameObject : Object
  {
    public string tag;
    public bool activeSelf = true;
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject(string name, GameObject parent = null)
    {
      this.name = name;
      transform = new Transform { gameObject = this, parent = parent?.transform };
      Engine.Objects.Add(this);
    }

    internal bool Live => activeSelf && (transform.parent?.gameObject.Live ?? true);
    internal T Add<T>(T c) where T : Component { c.gameObject = this; components.Add(c); return c; }
    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new() => Add(new T());
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.Live);
  }

  public class Component : Object
  {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
  }

  public class MonoBehaviour : Component
  {
    internal bool started;
    public void Invoke(string method, float delay) => Engine.Invokes.Add((this, method, Time.time + delay));
    public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) Engine.Routines.Add(routine); }
  }

  public class Transform : Component
  {
    public Vector3 position, eulerAngles;
    public Transform parent;
    public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
    public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
    public Transform FindChild(string name) => Engine.Objects.FirstOrDefault(o => o.transform.parent == this && o.name == name)?.transform;
  }

  public class Collider : Component { public bool enabled = true; }
  public class BoxCollider : Collider { }
  public class Camera : Component { public static Camera main => Engine.Objects.FirstOrDefault(o => o.tag == "MainCamera" && o.Live)?.GetComponent<Camera>(); }
  public class AudioSource : Component { public float volume = 1; }
  public static class AudioListener { public static float volume = 1; }
  public class Sprite : Object { }
  public class SpriteRenderer : Component { public Color color; }

  public record struct Color(float r, float g, float b, float a);

  // Unity's vector is .NET's, with the one member it lacks.
  public static class Vector3Extensions
  {
    extension(Vector3)
    {
      public static Vector3 MoveTowards(Vector3 from, Vector3 to, float step) => Vector3.Distance(from, to) <= step ? to : from + Vector3.Normalize(to - from) * step;
    }
  }

  public static class Time { public static float deltaTime, time, timeScale = 1; }
  public static class Random { public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min); }
  /// <summary>
  /// The button number is ignored; Unity reports only the given button.
  /// </summary>
  public static class Input { public static bool press; public static bool GetMouseButtonDown(int button) => press; }

  public static class PlayerPrefs
  {
    static readonly Dictionary<string, int> values = new();
    public static bool HasKey(string key) => values.ContainsKey(key);
    public static int GetInt(string key) => values.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => values[key] = value;
  }

  // No art ships: each load is a blank placeholder named by its path.
  public static class Resources { public static T Load<T>(string path) where T : Object, new() => new T { name = path }; }

  public class WaitForSeconds(float seconds) { internal readonly float until = Time.time + seconds; }
  public class AsyncOperation { public bool allowSceneActivation = true; internal string scene; }

  public static class Application
  {
    public static readonly Dictionary<string, Action> scenes = new();
    public static string loadedLevelName;
    public static AsyncOperation LoadLevelAsync(string name) => Engine.Pending = new AsyncOperation { scene = name };
  }

  public static class Engine
  {
    public static readonly List<GameObject> Objects = new();
    internal static readonly List<(MonoBehaviour script, string method, float at)> Invokes = new();
    internal static readonly List<IEnumerator> Routines = new();
    internal static AsyncOperation Pending;

    public static void Load(string scene)
    {
      Objects.Clear();
      Invokes.Clear();
      Routines.Clear();
      Pending = null;
      Application.loadedLevelName = scene;
      Application.scenes[scene]();
    }

    public static void Frame(float seconds)
    {
      Time.time += Time.deltaTime = seconds * Time.timeScale;
      var fresh = Scripts().Where(s => !s.started).ToList();
      // Awake waits for the next frame after an object is made or loaded; Unity calls it as soon
      // as an active object's component is added or its scene loads.
      foreach (var s in fresh) { s.started = true; Call(s, "Awake"); }
      foreach (var s in fresh) Call(s, "Start");
      foreach (var s in Scripts()) Call(s, "Update");
      foreach (var i in Invokes.Where(i => i.at <= Time.time).ToList())
      {
        Invokes.Remove(i);
        if (Objects.Contains(i.script.gameObject)) Call(i.script, i.method);
      }
      foreach (var r in Routines.ToList())
        if ((r.Current is WaitForSeconds w ? Time.time >= w.until : r.Current is not AsyncOperation a || a.allowSceneActivation) && !r.MoveNext()) Routines.Remove(r);
      Input.press = false;
      if (Pending is { allowSceneActivation: true }) Load(Pending.scene);
    }

    // A physics contact, unless the collider is off.
    public static void Trigger(GameObject body, Collider collider)
    {
      // Only the body's scripts get OnTriggerEnter; Unity also calls it on the collider's object.
      if (collider.enabled) foreach (var s in body.components.OfType<MonoBehaviour>()) Call(s, "OnTriggerEnter", collider);
    }

    static List<MonoBehaviour> Scripts() => Objects.Where(o => o.Live).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
    static void Call(MonoBehaviour s, string method, params object[] args) => s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(s, args);
  }
}

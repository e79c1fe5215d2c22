// Stand-in for the Unity engine (UnityEngine), which is the host of src/ and is not rebuilt here.
// A plain engine with no rendering: only the members that src/ calls, with the behaviour that the
// code relies on (deferred Destroy, Instantiate copying a prefab and its wiring, coroutines stepped
// once a frame, PlayerPrefs kept in a file). PlayerLoop and Resources.Register are the host's side:
// the example program builds the scene, registers the prefabs and runs Start and the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine.Events;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        /// <summary>
        /// Unity makes a destroyed object compare equal to null; this stub does not overload ==, so
        /// a destroyed object stays non-null and only this flag marks it.
        /// </summary>
        internal bool destroyed;
        public virtual string name { get; set; }

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void Destroy(Object obj) { PlayerLoop.pendingDestroy.Add(obj); }

        /// <summary>A separate copy of the object and its children. Serialized fields are copied, and
        /// those that point into the original (objects, components, event targets) point into the copy.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            // position and rotation are not used here, while Unity places the copy at them. Unity
            // also calls Awake on the copy's scripts at once; here they get only Start, at the
            // next frame.
            var copy = CloneTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                    {
                        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            if ((f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField), false))
                            {
                                f.SetValue(pair.Value, Remap(f.GetValue(from), map));
                            }
                        }
                    }
                }
            }
            return copy;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag };
            go.SetActive(source.activeSelf);
            map[source] = go;
            map[source.transform] = go.transform;
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
            }
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType()));
            }
            foreach (var child in source.transform.children)
            {
                CloneTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
            {
                return map.TryGetValue(obj, out var mapped) ? mapped : obj;
            }
            if (value is UnityEventBase ev)
            {
                var copy = (UnityEventBase)Activator.CreateInstance(ev.GetType());
                foreach (var call in ev.calls)
                {
                    copy.AddPersistentListener((Object)Remap(call.Key, map), call.Value);
                }
                return copy;
            }
            if (value is IList list && value.GetType().GetInterfaces().Any(i => i.IsGenericType && typeof(Object).IsAssignableFrom(i.GetGenericArguments()[0])))
            {
                var copy = value is Array array ? (IList)array.Clone() : (IList)Activator.CreateInstance(value.GetType());
                for (int i = 0; i < list.Count; i++)
                {
                    if (copy.Count > i) copy[i] = Remap(list[i], map);
                    else copy.Add(Remap(list[i], map));
                }
                return copy;
            }
            return value;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            PlayerLoop.roots.Add(this);
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>()
        {
            return transform.Descendants().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
        }
        /// <summary>
        /// Only the flag changes; Unity also calls OnEnable or OnDisable on the object's scripts,
        /// which this stub never does.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>The first active object of that name in the scene.</summary>
        public static GameObject Find(string name)
        {
            // Compares the whole name only, while Unity's GameObject.Find also takes a path such
            // as Parent/Child.
            return PlayerLoop.roots.SelectMany(r => r.transform.Descendants()).Select(t => t.gameObject)
                .FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (parent != null) parent.children.Remove(this); else PlayerLoop.roots.Remove(gameObject);
            parent = newParent;
            if (parent != null) parent.children.Add(this); else PlayerLoop.roots.Add(gameObject);
        }

        internal IEnumerable<Transform> Descendants()
        {
            return new[] { this }.Concat(children.ToList().SelectMany(c => c.Descendants()));
        }

        /// <summary>The children as they are now; destroying them while enumerating is safe.</summary>
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && !destroyed && gameObject != null && gameObject.activeInHierarchy;
    }

    public sealed class Coroutine { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the named IEnumerator method up to its first yield now, then a step a frame.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                PlayerLoop.coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
            }
            return new Coroutine();
        }
    }

    public class Canvas : Behaviour { }

    /// <summary>The host's side of the engine: what the Unity player does for a scene and its frames.</summary>
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
        static DateTime lastFrame;

        public static IEnumerable<GameObject> rootObjects => roots.ToList();

        /// <summary>Empties the scene before a new one is built.</summary>
        public static void NewScene()
        {
            roots.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            lastFrame = DateTime.MinValue;
        }

        /// <summary>Runs Start once on every active component that has not started.</summary>
        public static void StartComponents()
        {
            // Only Start is sent. Unity calls Awake and OnEnable before Start, and this stub never
            // calls either.
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                SendMessage(b, "Start");
            }
        }

        /// <summary>One frame: Start where due, Update, a step of each coroutine, then the pending destroys.</summary>
        public static void RunFrame()
        {
            var now = DateTime.UtcNow;
            // As in Unity, a frame never counts for more than a third of a second.
            Time.deltaTime = lastFrame == DateTime.MinValue ? 0.02f : (float)Math.Min((now - lastFrame).TotalSeconds, 1 / 3.0);
            lastFrame = now;
            var running = coroutines.ToList();
            StartComponents();
            foreach (var b in Behaviours())
            {
                SendMessage(b, "Update");
            }
            foreach (var co in running)
            {
                // Each coroutine moves on once a frame, whatever it yielded. Unity waits on a
                // yielded instruction such as WaitForSeconds or a WWW until it is finished, while
                // here any of them lasts a single frame.
                if (!co.Key.isActiveAndEnabled || !co.Value.MoveNext())
                {
                    coroutines.Remove(co);
                }
            }
            foreach (var obj in pendingDestroy.ToList())
            {
                DestroyNow(obj);
            }
            pendingDestroy.Clear();
        }

        /// <summary>The app going to the background (true) or coming back to the front (false).</summary>
        public static void Pause(bool paused)
        {
            foreach (var b in Behaviours())
            {
                SendMessage(b, "OnApplicationPause", paused);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return roots.ToList().SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        static void SendMessage(MonoBehaviour behaviour, string method, params object[] args)
        {
            var m = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null);
            try
            {
                m?.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (var t in go.transform.Descendants())
                {
                    t.gameObject.destroyed = true;
                    t.gameObject.components.ForEach(c => c.destroyed = true);
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform); else roots.Remove(go);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path) { return assets.TryGetValue(path, out var asset) ? asset : null; }

        /// <summary>Host side: takes a built object out of the scene as the prefab loaded under path.</summary>
        public static void Register(string path, GameObject prefab)
        {
            PlayerLoop.roots.Remove(prefab);
            assets[path] = prefab;
        }
    }

    public static class Debug
    {
        public static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
    }

    public struct Vector2
    {
        public float x, y;
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion { w = 1f };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1f, 1f, 1f);
        public static Color red => new Color(1f, 0f, 0f);
        /// <summary>
        /// This stub compares exactly, while Unity's Color equality lets the channels differ by a
        /// tiny amount.
        /// </summary>
        public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
        public static bool operator !=(Color x, Color y) { return !(x == y); }
        public override bool Equals(object other) { return other is Color c && this == c; }
        public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
    }

    public static class Mathf
    {
        /// <summary>Rounds halves to the even number, as Unity's does.</summary>
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) { return random.Next(minInclusive, maxExclusive); }
    }

    public static class Application
    {
        /// <summary>The folder of the program, under which Resources/Data holds the database.</summary>
        public static string dataPath => AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        /// <summary>Where PlayerPrefs keeps its file; the host may point it elsewhere.</summary>
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "springs");

        /// <summary>No browser here: the address is printed.</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    /// <summary>Values saved in a file under Application.persistentDataPath, so they last between runs.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;
        static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");

        static Dictionary<string, string> Values()
        {
            if (values == null || loadedFrom != FilePath)
            {
                loadedFrom = FilePath;
                values = File.Exists(FilePath)
                    ? File.ReadAllLines(FilePath).Select(l => l.Split(new[] { '\t' }, 2)).ToDictionary(p => p[0], p => p[1])
                    : new Dictionary<string, string>();
            }
            return values;
        }

        static string Get(string key) { return Values().TryGetValue(key, out var v) ? v : null; }

        static void Set(string key, string value)
        {
            Values()[key] = value;
            // Each Set rewrites the whole file at once; Unity keeps changes in memory and writes
            // them on PlayerPrefs.Save or when the app quits.
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static int GetInt(string key, int defaultValue) { var v = Get(key); return v == null ? defaultValue : int.Parse(v); }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static float GetFloat(string key, float defaultValue) { var v = Get(key); return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static string GetString(string key, string defaultValue) { return Get(key) ?? defaultValue; }
        public static void SetString(string key, string value) { Set(key, value); }
    }

    /// <summary>Fetches the address over HTTP on a thread of its own; the frame does not wait for it.</summary>
    public class WWW
    {
        volatile bool done;
        string result = string.Empty;
        string failure;

        public WWW(string url)
        {
            new Thread(() =>
            {
                try
                {
                    using (var client = new WebClient { Encoding = Encoding.UTF8 })
                    {
                        result = client.DownloadString(url);
                    }
                }
                catch (Exception e)
                {
                    failure = e.GetBaseException().Message;
                }
                done = true;
            }) { IsBackground = true }.Start();
        }

        public bool isDone => done;
        public string error => done ? failure : null;
        public string text => done && failure == null ? result : string.Empty;
    }
}

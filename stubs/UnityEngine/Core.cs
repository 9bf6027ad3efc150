// Stand-in for the Unity engine: objects, components, the lifecycle, coroutines and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        internal bool dead;
        public virtual string name { get; set; } = "";

        static bool Gone(Object o) => (object)o == null || o.dead;
        // As in Unity, a destroyed object equals null and converts to false.
        public static implicit operator bool(Object exists) => !Gone(exists);
        public static bool operator ==(Object x, Object y) => Gone(x) ? Gone(y) : (object)x == y;
        public static bool operator !=(Object x, Object y) => !(x == y);

        /// <summary>
        /// This takes effect at once, unlike Unity, which destroys at the end of the frame; the
        /// deactivation or disabling may still send OnDisable, but OnDestroy is never sent here,
        /// where Unity would send it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject g)
            {
                g.SetActive(false);
                GameLoop.Mark(g);
                g.transform.Sibs.Remove(g.transform);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b) b.enabled = false;
                (c as MonoBehaviour)?.StopAllCoroutines();
                c.dead = true;
                c.gameObject.comps.Remove(c);
            }
            else obj.dead = true;
        }

        public static T[] FindObjectsByType<T>(FindObjectsInactive findObjectsInactive, FindObjectsSortMode sortMode)
        {
            var found = new List<T>();
            foreach (var s in SceneManager.loaded)
                foreach (var r in s.roots) Collect(r, findObjectsInactive == FindObjectsInactive.Include, found);
            return found.ToArray();
        }

        public static T FindFirstObjectByType<T>() => FindObjectsByType<T>(FindObjectsInactive.Exclude, FindObjectsSortMode.None).FirstOrDefault();

        static void Collect<T>(Transform t, bool inactive, List<T> found)
        {
            if (!inactive && !t.gameObject.activeSelf) return;
            found.AddRange(t.gameObject.comps.OfType<T>());
            foreach (var k in t.kids) Collect(k, inactive, found);
        }
    }
#pragma warning restore CS0660, CS0661

    public enum FindObjectsInactive { Exclude, Include }
    public enum FindObjectsSortMode { None }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        bool self = true;

        // Made at the root of the scene being built, else of the first loaded scene.
        public GameObject(string name)
        {
            this.name = name;
            // Every new object gets a RectTransform here, where Unity gives a new GameObject a
            // plain Transform.
            var t = new RectTransform { gameObject = this, scene = SceneManager.Current };
            comps.Add(t);
            t.scene.roots.Add(t);
        }

        public Transform transform => (Transform)comps[0];
        public bool activeSelf => self;
        public bool activeInHierarchy => !dead && self && (transform.up == null || transform.up.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (self == value) return;
            self = value;
            GameLoop.Sync(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (!comps.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            comps.Add(c);
            GameLoop.Sync(this);
            return c;
        }

        public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => comps.OfType<T>().ToArray();

        // Looks at this object, then depth first at its active children.
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var c = GetComponent<T>();
            if (c != null) return c;
            foreach (var k in transform.kids)
                if (includeInactive || k.gameObject.activeSelf)
                {
                    c = k.gameObject.GetComponentInChildren<T>(includeInactive);
                    if (c != null) return c;
                }
            return default;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
    }

    public class Transform : Component
    {
        internal Transform up;
        internal SceneData scene;
        internal readonly List<Transform> kids = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        internal SceneData RootScene => up != null ? up.RootScene : scene;
        internal List<Transform> Sibs => up != null ? up.kids : scene.roots;

        // World position: the parents' positions added up (no rotation or scale).
        public Vector3 position
        {
            get => up == null ? localPosition : up.position + localPosition;
            set => localPosition = up == null ? value : value - up.position;
        }

        public Transform parent { get => up; set => SetParent(value); }
        public int childCount => kids.Count;
        public Transform GetChild(int index) => kids[index];
        /// <summary>
        /// Matches only a direct child's exact name; Unity's Find also takes a slash-separated path
        /// down the hierarchy.
        /// </summary>
        public Transform Find(string n) => kids.Find(k => k.name == n);

        public void SetParent(Transform p) => SetParent(p, true);

        // Keeps localPosition either way.
        public void SetParent(Transform p, bool worldPositionStays)
        {
            var s = RootScene;
            Sibs.Remove(this);
            up = p;
            if (p != null) p.kids.Add(this);
            else (scene = s).roots.Add(this);
            GameLoop.Sync(gameObject);
        }

        public int GetSiblingIndex() => Sibs.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            var l = Sibs;
            l.Remove(this);
            l.Insert(Math.Clamp(index, 0, l.Count), this);
        }

        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
    }

    public class RectTransform : Transform
    {
        Vector2 size = new Vector2(100, 100);

        public Vector2 anchoredPosition
        {
            // Here this is just localPosition's x and y; in Unity it is measured from the anchors
            // to the pivot.
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        public Vector2 sizeDelta
        {
            get => size;
            set
            {
                if (size.x == value.x && size.y == value.y) return;
                size = value;
                GameLoop.Message(gameObject, "OnRectTransformDimensionsChange");
            }
        }

        /// <summary>
        /// Starts at 0,0 here; Unity's rect starts at minus the pivot times the size, so a centred
        /// pivot on a 100 by 100 rect gives -50,-50.
        /// </summary>
        public Rect rect => new Rect(0, 0, size.x, size.y);

        // Corners relative to the anchors, with the pivot in the middle.
        public Vector2 offsetMin
        {
            get => anchoredPosition - size * 0.5f;
            set { var d = value - offsetMin; sizeDelta = size - d; anchoredPosition += d * 0.5f; }
        }

        public Vector2 offsetMax
        {
            get => anchoredPosition + size * 0.5f;
            set { var d = value - offsetMax; sizeDelta = size + d; anchoredPosition += d * 0.5f; }
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set { if (on == value) return; on = value; GameLoop.Sync(gameObject); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;
        internal readonly List<Coroutine> cos = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            cos.Add(c);
            GameLoop.cos.Add(c);
            c.Advance();
            return c;
        }

        // Stops the coroutine that was started with this very enumerator.
        public void StopCoroutine(IEnumerator routine) => cos.Find(c => c.root == routine)?.Stop();
        public void StopCoroutine(Coroutine routine) => routine?.Stop();
        public void StopAllCoroutines() { foreach (var c in cos.ToArray()) c.Stop(); }
        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    // Holds only the duration: callers reuse one instance for many waits.
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object wait;
        float until;
        int frame;
        internal bool done;

        internal Coroutine(MonoBehaviour o, IEnumerator r) { owner = o; root = r; stack.Push(r); }

        internal void Stop() { done = true; owner.cos.Remove(this); }

        internal bool Ready => frame != GameLoop.frames && wait switch
        {
            Coroutine c => c.done,
            AsyncOperation a => a.isDone,
            WaitForSeconds _ => GameLoop.Time + 1e-4f >= until,
            _ => true
        };

        // Runs up to the next yield; a yielded IEnumerator runs nested, and the outer one goes on
        // as soon as it ends.
        internal void Advance()
        {
            frame = GameLoop.frames;
            while (!done)
            {
                var e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception x) { Debug.LogException(x); Stop(); return; }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) Stop();
                    continue;
                }
                wait = e.Current;
                if (wait is IEnumerator n) { stack.Push(n); continue; }
                if (wait is WaitForSeconds w) until = GameLoop.Time + w.seconds;
                return;
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int index;
        internal LoadSceneMode mode;
        internal SceneData unload;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    // Not in Unity: the frame loop that the host and the tests drive.
    public static class GameLoop
    {
        public const float FrameTime = 0.02f;
        public static float Time { get; private set; }
        internal static int frames, building;
        internal static readonly List<Coroutine> cos = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> found = new Dictionary<(Type, string), MethodInfo>();

        public static void Step()
        {
            frames++;
            SceneManager.Process();
            var all = Object.FindObjectsByType<MonoBehaviour>(FindObjectsInactive.Exclude, FindObjectsSortMode.None);
            foreach (var m in all)
                if (m.live && !m.started)
                {
                    m.started = true;
                    if (Send(m, "Start") is IEnumerator e) m.StartCoroutine(e);
                }
            // Update is the only per-frame message sent here; unlike Unity, no FixedUpdate or
            // LateUpdate is ever called.
            foreach (var m in all)
                if (m.live) Send(m, "Update");
            foreach (var c in cos.ToArray())
                if (!c.done && c.Ready) c.Advance();
            cos.RemoveAll(c => c.done);
            LeanTween.Update();
            Time += FrameTime;
        }

        public static void Run(float seconds)
        {
            for (int n = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-3)); n > 0; n--) Step();
        }

        public static void Reset()
        {
            foreach (var s in SceneManager.loaded)
                foreach (var r in s.roots) Mark(r.gameObject);
            SceneManager.loaded.Clear();
            SceneManager.pending.Clear();
            cos.Clear();
            LeanTween.tweens.Clear();
            Time = 0;
            frames = building = 0;
        }

        internal static void Mark(GameObject g)
        {
            g.dead = true;
            foreach (var c in g.comps) { c.dead = true; (c as MonoBehaviour)?.StopAllCoroutines(); }
            foreach (var k in g.transform.kids) Mark(k.gameObject);
        }

        // Brings each MonoBehaviour under g in line with its state: Awake once when first active
        // in hierarchy, OnEnable/OnDisable on changes; deactivation stops coroutines. Deferred
        // while a scene builder runs.
        internal static void Sync(GameObject g)
        {
            if (building > 0 || g.dead) return;
            foreach (var m in g.comps.OfType<MonoBehaviour>().ToArray())
            {
                if (m.dead) continue;
                if (g.activeInHierarchy && !m.awoken) { m.awoken = true; Send(m, "Awake"); }
                bool act = g.activeInHierarchy, live = act && m.enabled;
                if (live != m.live) { m.live = live; Send(m, live ? "OnEnable" : "OnDisable"); }
                if (!act) m.StopAllCoroutines();
            }
            foreach (var k in g.transform.kids.ToArray()) Sync(k.gameObject);
        }

        internal static void Message(GameObject g, string msg)
        {
            if (building > 0) return;
            foreach (var m in g.comps.OfType<MonoBehaviour>().ToArray())
                if (m.live) Send(m, msg);
        }

        // Finds the message by name, public or not, on the class or a base class.
        static object Send(MonoBehaviour m, string msg)
        {
            var key = (m.GetType(), msg);
            if (!found.TryGetValue(key, out var mi))
                for (var t = key.Item1; mi == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    found[key] = mi = t.GetMethod(msg, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try { return mi?.Invoke(m, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        internal static void Try(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    public static class Time
    {
        public static float time => GameLoop.Time;
        /// <summary>
        /// Always FrameTime here, where Unity gives the measured length of the last frame.
        /// </summary>
        public static float deltaTime => GameLoop.FrameTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }
}

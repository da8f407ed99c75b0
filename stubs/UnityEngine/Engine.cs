// Stands in for the Unity engine's player loop (the host API below is the stand-in's own) and for
// SceneManager, Time, Screen, SleepTimeout, Debug and Application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        static double now;
        static long frame;
        public static int currentScene { get; private set; } = -1;
        public static event Action Resetting;
        public static event Action<float> Tick;

        static readonly List<GameObject> objects = new List<GameObject>();  // creation order
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> prefabCache = new Dictionary<string, GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        static int pendingScene = -1;
        static long invokeSeq;
        internal static List<GameObject> collecting;   // objects made now wait here to come alive
        internal static int prefabDepth;                // > 0 while a prefab is built: its objects never live

        class InvokeCall { public MonoBehaviour b; public string name; public double due; public float rate; public long seq; }

        // ---------------- host API ----------------
        public static void Reset()
        {
            foreach (GameObject go in Roots()) DestroyGameObject(go);
            foreach (GameObject go in objects.ToArray()) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
            objects.Clear(); scenes.Clear(); prefabs.Clear(); prefabCache.Clear();
            coroutines.Clear(); invokes.Clear();
            pendingScene = -1; currentScene = -1; now = 0; frame = 0;
            collecting = null; prefabDepth = 0;
            Resources.Forget();
            PlayerPrefs.Forget();
            Resetting?.Invoke();
        }

        public static void RegisterScene(int index, Action build) { scenes[index] = build; }
        public static void RegisterPrefab(string path, Func<GameObject> build) { prefabs[path] = build; prefabCache.Remove(path); }

        public static void LoadScene(int index)
        {
            if (!scenes.TryGetValue(index, out Action build)) throw new ArgumentException("Scene " + index + " is not registered.");
            pendingScene = -1;
            foreach (GameObject go in Roots()) if (!go.keep) DestroyGameObject(go);
            currentScene = index;
            var made = new List<GameObject>();
            List<GameObject> outer = collecting;
            collecting = made;
            try { build(); }
            finally { collecting = outer; }
            BringAlive(made);
            foreach (MonoBehaviour b in LiveBehaviours())
                if (b.gameObject.activeInHierarchy) Call(b, "OnLevelWasLoaded", index);
        }

        public static void Step()
        {
            frame++;
            now = frame * 0.02;
            List<MonoBehaviour> bs = LiveBehaviours();
            foreach (MonoBehaviour b in bs)
                if (!b.started && Runnable(b))
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator e) StartCoroutine(b, e);
                }
            // Only Start and Update run each frame here, and FixedUpdate and LateUpdate, which
            // Unity also calls, are never called.
            foreach (MonoBehaviour b in bs) if (b.started && Runnable(b)) Call(b, "Update");

            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && (co.waitFor != null ? co.waitFor.done : frame >= co.dueFrame && now >= co.dueTime - 1e-6))
                    Advance(co);

            var due = invokes.FindAll(i => i.due <= now + 1e-6);
            due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.seq.CompareTo(b.seq));
            foreach (InvokeCall i in due)
            {
                if (!invokes.Contains(i)) continue;
                if (i.rate > 0) i.due += Math.Max(i.rate, 1e-3); else invokes.Remove(i);
                if (i.b.destroyed) { invokes.Remove(i); continue; }
                if (!i.b.gameObject.live || !i.b.gameObject.activeInHierarchy) continue;
                MethodInfo m = FindMethod(i.b.GetType(), i.name, Type.EmptyTypes);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.b.GetType().Name + "." + i.name + " couldn't be called.");
                else Run(i.b, m, null);
            }

            if (Tick != null)
                foreach (Action<float> h in Tick.GetInvocationList())
                    try { h(FrameTime); } catch (Exception ex) { Report(ex); }

            if (pendingScene >= 0) LoadScene(pendingScene);
        }

        public static void Run(float seconds)
        {
            int n = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < n; i++) Step();
        }

        public static List<GameObject> Roots()
            => objects.FindAll(g => !g.destroyed && g.live && ReferenceEquals(g.transform.parent_, null));

        // ---------------- internals ----------------
        internal static void RequestScene(int index) { pendingScene = index; }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (prefabDepth > 0) go.isPrefab = true;
            else if (collecting != null) collecting.Add(go);
            else go.live = true;
        }

        internal static void BringAlive(List<GameObject> made)
        {
            foreach (GameObject go in made) if (!go.destroyed && !go.isPrefab) go.live = true;
            foreach (GameObject go in made)
                if (go.live && go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb) Reconcile(mb);
        }

        internal static GameObject LoadPrefab(string path)
        {
            if (prefabCache.TryGetValue(path, out GameObject go)) return go;
            if (!prefabs.TryGetValue(path, out Func<GameObject> build)) return null;
            prefabDepth++;
            try { go = build(); }
            finally { prefabDepth--; }
            prefabCache[path] = go;
            return go;
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
                if (go.live && !go.destroyed)
                    foreach (Component c in go.components) if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        static bool Runnable(MonoBehaviour b) => !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;

        /// <summary>Brings a behaviour's Awake/OnEnable/OnDisable up to date with its object's state.</summary>
        internal static void Reconcile(MonoBehaviour b)
        {
            GameObject go = b.gameObject;
            if (b.destroyed || go == null || !go.live || go.destroying) return;
            if (!go.activeInHierarchy)
            {
                StopCoroutines(b);
                if (b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); }
                return;
            }
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            bool want = !b.destroyed && b.enabled && go.activeInHierarchy;
            if (want && !b.onEnabled) { b.onEnabled = true; Call(b, "OnEnable"); }
            else if (!want && b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); }
        }

        internal static void RefreshTree(GameObject go)
        {
            if (go.destroyed || !go.live) { foreach (Transform t in go.transform.children.ToArray()) RefreshTree(t.gameObject); return; }
            foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb) Reconcile(mb);
            foreach (Transform t in go.transform.children.ToArray()) RefreshTree(t.gameObject);
        }

        internal static void DestroyGameObject(GameObject go)
        {
            if (go.destroyed || go.destroying) return;
            var all = new List<GameObject>();
            void Gather(GameObject g) { all.Add(g); foreach (Transform t in g.transform.children) Gather(t.gameObject); }
            Gather(go);
            foreach (GameObject g in all) g.destroying = true;
            foreach (GameObject g in all)
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb)
                    {
                        StopCoroutines(mb);
                        if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
                    }
            foreach (GameObject g in all)
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
            foreach (GameObject g in all)
            {
                g.destroyed = true;
                foreach (Component c in g.components) { c.destroyed = true; if (c is MonoBehaviour mb) CancelInvokes(mb); }
                objects.Remove(g);
            }
            go.transform.parent_?.children.Remove(go.transform);
        }

        internal static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb);
                if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
                if (mb.awoken) Call(mb, "OnDestroy");
                CancelInvokes(mb);
            }
            c.destroyed = true;
            c.gameObject?.components.Remove(c);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
        {
            if (routine == null) throw new ArgumentNullException(nameof(routine));
            if (b.destroyed || b.gameObject.destroying) return null;
            if (!b.gameObject.live || !b.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = b };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                if (co.stack.Count == 0) { Finish(co); return; }
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Report(ex); Finish(co); return; }
                if (co.done) return;               // stopped while it ran
                if (!more) { co.stack.Pop(); continue; }
                object y = top.Current;
                co.waitFor = null;
                co.dueTime = 0;
                co.dueFrame = frame + 1;           // yield null and the rest: next frame
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                if (y is Coroutine other) co.waitFor = other;
                else if (y is WaitForSeconds w) co.dueTime = now + w.seconds;
                else if (y is WWW) co.dueFrame = frame;  // already done: this frame's turn
                return;
            }
        }

        static void Finish(Coroutine co) { co.done = true; coroutines.Remove(co); }

        internal static void StopCoroutines(MonoBehaviour b)
        {
            foreach (Coroutine co in coroutines.ToArray()) if (co.owner == (object)b) Finish(co);
        }

        // ---- invokes ----
        internal static void AddInvoke(MonoBehaviour b, string name, float delay, float rate)
        {
            if (b.destroyed) return;
            invokes.Add(new InvokeCall { b = b, name = name, due = now + delay, rate = rate, seq = invokeSeq++ });
        }

        internal static void CancelInvokes(MonoBehaviour b, string name = null)
            => invokes.RemoveAll(i => i.b == (object)b && (name == null || i.name == name));

        // ---- reflection calls ----
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Type[] intArg = { typeof(int) };

        static MethodInfo FindMethod(Type type, string name, Type[] args)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
            return methods[(type, name)] = m;
        }

        /// <summary>Calls a lifecycle message if the script has it; an exception is printed, as Unity logs it.</summary>
        static object Call(MonoBehaviour b, string name, int? arg = null)
        {
            MethodInfo m = FindMethod(b.GetType(), name, arg.HasValue ? intArg : Type.EmptyTypes);
            return m == null ? null : Run(b, m, arg.HasValue ? new object[] { arg.Value } : null);
        }

        static object Run(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try { return m.Invoke(b, args); }
            catch (TargetInvocationException ex) { Report(ex.InnerException ?? ex); return null; }
        }

        static void Report(Exception ex) => Console.WriteLine(ex.ToString());
    }

    namespace SceneManagement
    {
        public static class SceneManager
        {
            /// <summary>Loads at the end of the current frame (Engine.Step).</summary>
            public static void LoadScene(int sceneBuildIndex) => Engine.RequestScene(sceneBuildIndex);
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is always FrameTime (0.02 s), because every Step counts as one such frame, whereas
        /// Unity's deltaTime is the real time the last frame took.
        /// </summary>
        public static float deltaTime => Engine.FrameTime;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// The value is only stored here and does not change whether the device sleeps, as it does
        /// in Unity.
        /// </summary>
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message ?? "Null");
        public static void LogWarning(object message) => Console.WriteLine(message ?? "Null");
        /// <summary>
        /// Warnings and errors print just like Log here, with no level or stack trace, unlike
        /// Unity's console.
        /// </summary>
        public static void LogError(object message) => Console.WriteLine(message ?? "Null");
    }

    public static class Application
    {
        public static string dataPath => Path.Combine(AppContext.BaseDirectory, "Assets");
        public static string streamingAssetsPath => dataPath + "/StreamingAssets";
        /// <summary>
        /// This only prints the URL, where Unity opens it with the system's browser or handler.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }
}

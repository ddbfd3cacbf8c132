// Stand-in for Unity's player loop: the host-facing world (scenes, prefabs, frames, input, log) that runs the game's scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        public static event Action Resetting;
        public static event Action Ticking;

        public static List<string> Lines { get; } = new List<string>();
        public static System.IO.TextWriter Out = Console.Out;
        public static bool QuitRequested { get; internal set; }
        public static string Error;

        // The world: every object made since Reset, live scene objects and components in creation order.
        internal static List<Object> all = new List<Object>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static long sequence;
        internal static int assetDepth;                 // > 0 while a prefab is being built: new objects are assets
        internal static List<GameObject> sceneBatch;    // not null while a scene is being built: Awake waits
        internal static int frame;
        internal static string activeScene = "";
        internal static string pendingScene;
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<KeyValuePair<Object, float>> delayedDestroys = new List<KeyValuePair<Object, float>>();
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        internal static Dictionary<string, Object> loadedAssets = new Dictionary<string, Object>();
        internal static List<Type> executionOrder = new List<Type>();

        static readonly Dictionary<(Type, string), MethodInfo> messageCache = new Dictionary<(Type, string), MethodInfo>();

        public static void Reset()
        {
            foreach (var o in all)
            {
                o.destroyed = true;
            }
            all.Clear();
            objects.Clear();
            components.Clear();
            coroutines.Clear();
            delayedDestroys.Clear();
            scenes.Clear();
            prefabs.Clear();
            loadedAssets.Clear();
            assetDepth = 0;
            sceneBatch = null;
            frame = 0;
            activeScene = "";
            pendingScene = null;
            Time.Reset();
            Input.Reset();
            Random.Reset();
            Lines.Clear();
            QuitRequested = false;
            Error = null;
            Resetting?.Invoke();
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            prefabs[path] = build;
        }

        // Kept across Reset: like Unity's Script Execution Order it is a project setting.
        public static void SetExecutionOrder(params Type[] first)
        {
            executionOrder = first.ToList();
        }

        public static void Mouse(Vector3 screenPos, bool down, bool held, bool up)
        {
            Input.mousePosition = screenPos;
            Input.mouseDown = down;
            Input.mouseHeld = held;
            Input.mouseUp = up;
        }

        public static void Key(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        public static void Step()
        {
            frame++;
            Time.Advance();

            var behaviours = Ordered();
            foreach (var b in behaviours)
            {
                if (!b.started && b.awoken && IsRunning(b))
                {
                    b.started = true;
                    var result = Call(b, "Start", null);
                    if (result is IEnumerator routine)
                    {
                        b.StartCoroutine(routine);
                    }
                }
            }
            foreach (var b in behaviours)
            {
                if (b.started && IsRunning(b))
                {
                    Call(b, "Update", null);
                }
            }

            // Bodies move once per frame, after every Update and with the frame's deltaTime,
            // whereas Unity steps physics on its fixed timestep before Update; this loop sends
            // only Start and Update, so no FixedUpdate, LateUpdate or collision messages.
            foreach (var body in components.OfType<Rigidbody2D>().ToList())
            {
                if (!body.destroyed && body.gameObject.activeInHierarchy)
                {
                    body.Simulate(Time.deltaTime);
                }
            }

            foreach (var c in coroutines.ToList())
            {
                if (!c.done && c.Ready())
                {
                    c.Advance();
                }
            }
            coroutines.RemoveAll(c => c.done);

            Ticking?.Invoke();

            foreach (var pair in delayedDestroys.ToList())
            {
                if (Time.time + 1e-4f >= pair.Value)
                {
                    delayedDestroys.Remove(pair);
                    Object.Destroy(pair.Key);
                }
            }

            if (pendingScene != null)
            {
                var name = pendingScene;
                pendingScene = null;
                LoadNow(name);
            }

            Input.EndFrame();
        }

        // ---- internals used by the object model ----

        internal static void Log(string line)
        {
            Lines.Add(line);
            Out?.WriteLine(line);
        }

        internal static void LogError(string message)
        {
            Error = message;
            Log("error: " + message);
        }

        internal static void Track(Object o)
        {
            o.seq = ++sequence;
            all.Add(o);
        }

        internal static void Register(GameObject go)
        {
            if (assetDepth > 0)
            {
                go.isAsset = true;
                return;
            }
            objects.Add(go);
            sceneBatch?.Add(go);
        }

        // Attaches a component; Awake at once when the object is a live, active scene object outside a scene build.
        internal static void Attach(GameObject go, Component c, bool awake)
        {
            c.gameObject = go;
            go.components.Add(c);
            if (!go.isAsset)
            {
                components.Add(c);
                if (awake && sceneBatch == null && go.activeInHierarchy)
                {
                    Awake(c);
                }
            }
        }

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour b && !b.awoken && !b.destroyed)
            {
                b.awoken = true;
                Call(b, "Awake", null);
            }
        }

        // Awake for every component of an active tree not yet awoken (run-time Instantiate, SetActive(true)).
        internal static void AwakeTree(GameObject root)
        {
            if (root.isAsset || sceneBatch != null)
            {
                return;
            }
            var list = new List<Component>();
            Collect(root, list);
            foreach (var c in list.OrderBy(c => c.seq))
            {
                if (!c.destroyed && c.gameObject.activeInHierarchy)
                {
                    Awake(c);
                }
            }
        }

        static void Collect(GameObject go, List<Component> list)
        {
            if (!go.activeSelf)
            {
                return;
            }
            list.AddRange(go.components);
            foreach (var child in go.transform.children)
            {
                Collect(child.gameObject, list);
            }
        }

        static bool IsRunning(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> Ordered()
        {
            return components.OfType<MonoBehaviour>()
                .OrderBy(b => OrderIndex(b.GetType()))
                .ToList();
        }

        static int OrderIndex(Type t)
        {
            for (int i = 0; i < executionOrder.Count; i++)
            {
                if (executionOrder[i].IsAssignableFrom(t))
                {
                    return i;
                }
            }
            return int.MaxValue;
        }

        internal static MethodInfo FindMessage(Type type, string name)
        {
            if (messageCache.TryGetValue((type, name), out var found))
            {
                return found;
            }
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                if (found != null)
                {
                    break;
                }
            }
            messageCache[(type, name)] = found;
            return found;
        }

        // Calls a message by name if the component has it; an exception is logged (as Unity does) and the frame goes on.
        internal static object Call(Component c, string name, object arg)
        {
            var method = FindMessage(c.GetType(), name);
            if (method == null)
            {
                return null;
            }
            var args = method.GetParameters().Length == 0 ? null : new[] { arg };
            try
            {
                return method.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                ReportException(e.InnerException, c.GetType().Name + "." + name);
                return null;
            }
            catch (ArgumentException e)
            {
                ReportException(e, c.GetType().Name + "." + name);
                return null;
            }
        }

        internal static void ReportException(Exception e, string where)
        {
            var at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            LogError(e.GetType().Name + " in " + where + ": " + e.Message + (at != null ? " (" + at + ")" : ""));
        }

        internal static void StopCoroutines(Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines)
            {
                if (which(c))
                {
                    c.done = true;
                }
            }
        }

        internal static void RequestScene(string name)
        {
            if (!scenes.ContainsKey(name))
            {
                LogError("no scene named " + name);
                return;
            }
            pendingScene = name;
        }

        static void LoadNow(string name)
        {
            foreach (var go in objects.ToList())
            {
                if (!go.destroyed && go.transform.parent == null && !go.kept)
                {
                    Object.Destroy(go);
                }
            }
            var batch = new List<GameObject>();
            sceneBatch = batch;
            try
            {
                scenes[name]();
            }
            finally
            {
                sceneBatch = null;
            }
            activeScene = name;
            var inBatch = new HashSet<GameObject>(batch);
            foreach (var c in components.Where(c => inBatch.Contains(c.gameObject)).ToList())
            {
                if (!c.destroyed && c.gameObject.activeInHierarchy)
                {
                    Awake(c);
                }
            }
        }

        internal static Object LoadAsset(string path)
        {
            if (loadedAssets.TryGetValue(path, out var asset))
            {
                return asset;
            }
            if (!prefabs.TryGetValue(path, out var build))
            {
                return null;
            }
            assetDepth++;
            try
            {
                asset = build();
            }
            finally
            {
                assetDepth--;
            }
            loadedAssets[path] = asset;
            return asset;
        }

        internal static Sprite LoadSprite(string path)
        {
            var key = "sprite:" + path;
            if (!loadedAssets.TryGetValue(key, out var sprite))
            {
                sprite = new Sprite { name = path };
                loadedAssets[key] = sprite;
            }
            return (Sprite)sprite;
        }
    }
}

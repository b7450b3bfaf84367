// The engine stand-in's host: what Unity's player loop does and Unity itself does not expose. It holds the world,
// sets the screen and the device values, steps frames (Start, FixedUpdate at the fixed step, Update, Invoke,
// LateUpdate, then the end-of-frame Destroy), runs a number of seconds, and resets the world between tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<Component> s_components = new List<Component>();
        static readonly List<(Object obj, double due)> s_destroyQueue = new List<(Object, double)>();
        static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();
        static double s_time, s_fixedTime;

        /// <summary>Raised by Reset, so that other stand-ins drop what they hold.</summary>
        internal static event Action Resetting;
        /// <summary>Raised once a frame after Update and Invoke, before LateUpdate (tweens run here).</summary>
        internal static event Action FrameUpdating;

        class InvokeEntry { public MonoBehaviour target; public string method; public double due; public float repeat; }

        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
        public static void SetPlatform(RuntimePlatform platform) => Application.platform = platform;
        public static void SetVersion(string version) => Application.version = version;
        public static void SetDeviceUniqueIdentifier(string id) => SystemInfo.deviceUniqueIdentifier = id;
        public static void SetPersistentDataPath(string path) { Application.persistentDataPath = path; PlayerPrefs.Unload(); }
        public static void SetDebugBuild(bool debug) => Debug.isDebugBuild = debug;

        /// <summary>Destroys every object at once and sets the clock back to zero.</summary>
        public static void Reset()
        {
            // Objects and components are only marked destroyed, and no OnDisable or OnDestroy is
            // sent, unlike Unity unloading a scene, which sends both.
            foreach (var go in s_objects.ToArray()) go.m_destroyed = true;
            foreach (var c in s_components) c.m_destroyed = true;
            s_objects.Clear(); s_components.Clear(); s_destroyQueue.Clear(); s_invokes.Clear();
            s_time = s_fixedTime = 0;
            Time.time = 0f; Time.deltaTime = 0f; Time.frameCount = 0; Time.realtimeSinceStartup = 0f;
            Resetting?.Invoke();
        }

        /// <summary>Runs whole frames of length dt for the given seconds.</summary>
        public static void Run(float seconds, float dt = 1f / 60f)
        {
            int frames = (int)Math.Ceiling(seconds / dt - 1e-4);
            for (int i = 0; i < frames; i++) Step(dt);
        }

        /// <summary>Steps one frame of length dt.</summary>
        public static void Step(float dt = 1f / 60f)
        {
            s_time += dt;
            Time.frameCount++;
            // realtimeSinceStartup advances by the given dt rather than by wall-clock time as in
            // Unity, so every timing in a frame is set by the caller.
            Time.realtimeSinceStartup += dt;
            RunStarts();
            float fdt = Time.fixedDeltaTime;
            // Every fixed step that fell due in the frame runs here with no cap, whereas Unity
            // stops at Time.maximumDeltaTime. For example, one Step of 1 second with a fixed step
            // of 0.02 gives 50 FixedUpdate calls.
            while (s_fixedTime + fdt <= s_time + 1e-6)
            {
                s_fixedTime += fdt;
                Time.time = (float)s_fixedTime; Time.deltaTime = fdt;
                CallAll("FixedUpdate");
            }
            Time.time = (float)s_time; Time.deltaTime = dt;
            DispatchInput();
            RunStarts();
            CallAll("Update");
            RunInvokes();
            FrameUpdating?.Invoke();
            CallAll("LateUpdate");
            FlushDestroyQueue();
        }

        static partial void DispatchInput();

        internal static void Register(GameObject go) => s_objects.Add(go);
        internal static void Register(Component c) => s_components.Add(c);
        internal static IEnumerable<GameObject> AllGameObjects() => s_objects.Where(g => !g.m_destroyed).ToArray();
        internal static int RootIndex(GameObject go) => s_objects.Where(g => g.transform.parent == null).ToList().IndexOf(go);

        static void RunStarts()
        {
            foreach (var c in s_components.ToArray())
            {
                if (c.m_started || !c.m_awoken || !(c is MonoBehaviour mb) || !mb.isActiveAndEnabled) continue;
                c.m_started = true;
                Call(c, "Start");
            }
        }

        static void CallAll(string method)
        {
            foreach (var c in s_components.ToArray())
                if (c.m_started && c is MonoBehaviour mb && mb.isActiveAndEnabled) Call(c, method);
        }

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            if (s_methods.TryGetValue((type, name, argCount), out var m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount);
            s_methods[(type, name, argCount)] = m;
            return m;
        }

        /// <summary>Calls a script message; like Unity, an exception in a script is logged and the frame goes on.</summary>
        internal static void Call(Component c, string method)
        {
            if (!(c is MonoBehaviour)) return;
            MethodInfo m = FindMethod(c.GetType(), method, 0);
            if (m == null) return;
            try { m.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        internal static void Wake(Component c)
        {
            if (c.m_destroyed || !c.m_gameObject.activeInHierarchy) return;
            if (!c.m_awoken) { c.m_awoken = true; Call(c, "Awake"); }
            if (c is Behaviour b && b.m_enabled && !c.m_onEnabled && !c.m_destroyed && c.m_gameObject.activeInHierarchy)
            {
                c.m_onEnabled = true;
                Call(c, "OnEnable");
            }
        }

        static void Sleep(Component c)
        {
            if (!c.m_onEnabled) return;
            c.m_onEnabled = false;
            Call(c, "OnDisable");
        }

        internal static void HierarchyActiveChanged(GameObject go, bool nowActive)
        {
            if (nowActive && !go.activeInHierarchy) return;
            foreach (var c in go.ComponentList.ToArray())
            {
                if (nowActive) Wake(c); else Sleep(c);
            }
            foreach (Transform child in go.transform.m_children.ToArray())
                if (child.gameObject.m_activeSelf) HierarchyActiveChanged(child.gameObject, nowActive);
        }

        internal static void SetEnabledState(Behaviour b, bool enabled)
        {
            if (enabled) Wake(b); else Sleep(b);
        }

        internal static void QueueDestroy(Object obj, float t) => s_destroyQueue.Add((obj, s_time + t));

        static void FlushDestroyQueue()
        {
            var due = s_destroyQueue.Where(e => e.due <= s_time + 1e-6).ToList();
            s_destroyQueue.RemoveAll(e => e.due <= s_time + 1e-6);
            foreach (var e in due) if (e.obj) e.obj.DestroyNow();
        }

        internal static void DestroyComponent(Component c)
        {
            Sleep(c);
            if (c.m_awoken) Call(c, "OnDestroy");
            c.m_gameObject.ComponentList.Remove(c);
            c.m_destroyed = true;
            s_components.Remove(c);
            s_invokes.RemoveAll(i => i.target == c);
        }

        internal static void DestroyGameObject(GameObject go)
        {
            if (go.activeInHierarchy) HierarchyActiveChanged(go, false);
            DestroyTree(go);
            Transform t = go.transform;
            if (t.m_parent != null) { t.m_parent.m_children.Remove(t); t.m_parent = null; }
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var c in go.ComponentList.ToArray())
            {
                if (c.m_awoken) Call(c, "OnDestroy");
                c.m_destroyed = true;
                s_components.Remove(c);
                s_invokes.RemoveAll(i => i.target == c);
            }
            go.m_destroyed = true;
            s_objects.Remove(go);
            foreach (Transform child in go.transform.m_children.ToArray()) DestroyTree(child.gameObject);
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat) =>
            s_invokes.Add(new InvokeEntry { target = target, method = method, due = s_time + time, repeat = repeat });
        internal static void CancelInvoke(MonoBehaviour target, string method) =>
            s_invokes.RemoveAll(i => i.target == target && (method == null || i.method == method));

        static void RunInvokes()
        {
            foreach (var i in s_invokes.OrderBy(i => i.due).ToArray())
            {
                if (i.due > s_time + 1e-6 || !s_invokes.Contains(i)) continue;
                if (!i.target || !i.target.gameObject.activeInHierarchy) continue;
                if (i.repeat > 0f) i.due += i.repeat; else s_invokes.Remove(i);
                Call(i.target, i.method);
            }
        }
    }
}

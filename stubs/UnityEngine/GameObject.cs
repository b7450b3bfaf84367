// Stand-in for the Unity engine's GameObject: a named object holding components, active/inactive, layer and tag.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> ComponentList = new List<Component>();
        internal bool m_activeSelf = true;
        Transform m_transform;

        /// <summary>
        /// A plain field that keeps any int, with no range check; in Unity, layer is a property
        /// that accepts only 0 to 31 and reports an error for any other value.
        /// </summary>
        public int layer;
        /// <summary>
        /// Any string can be assigned here, and CompareTag below only compares strings; Unity
        /// accepts only tags defined in the project's tag list.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { Activate(); }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool deferActivation)
        {
            this.name = name;
            m_transform = new Transform();
            AttachComponent(m_transform);
            EngineHost.Register(this);
        }

        public Transform transform => m_transform;
        public bool activeSelf => m_activeSelf;
        public bool activeInHierarchy => !m_destroyed && m_activeSelf && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            if (was != activeInHierarchy) EngineHost.HierarchyActiveChanged(this, !was);
        }

        public bool CompareTag(string t) => tag == t;

        internal void AttachComponent(Component c)
        {
            c.m_gameObject = this;
            ComponentList.Add(c);
            EngineHost.Register(c);
        }

        /// <summary>Called once the object (and, when cloned, its whole tree) is built: wakes it if it is active.</summary>
        internal void Activate()
        {
            if (activeInHierarchy) EngineHost.HierarchyActiveChanged(this, true);
        }

        /// <summary>Puts a Transform subclass (RectTransform) in place of the plain Transform, keeping the hierarchy.</summary>
        internal Transform ReplaceTransform(Type type)
        {
            Transform old = m_transform;
            Transform t = (Transform)Activator.CreateInstance(type, true);
            t.m_gameObject = this;
            t.m_localPosition = old.m_localPosition; t.m_localRotation = old.m_localRotation; t.m_localScale = old.m_localScale;
            Transform parent = old.parent;
            int index = parent != null ? parent.m_children.IndexOf(old) : -1;
            if (parent != null) parent.m_children[index] = t;
            t.m_parent = parent;
            foreach (var child in old.m_children) { child.m_parent = t; t.m_children.Add(child); }
            old.m_children.Clear();
            ComponentList[ComponentList.IndexOf(old)] = t;
            EngineHost.Register(t);
            old.m_destroyed = true;
            m_transform = t;
            return t;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type.IsInstanceOfType(m_transform)) return m_transform;
                return ReplaceTransform(type);
            }
            foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true))
                if (req.m_Type0 != null && GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            Component c = (Component)Activator.CreateInstance(type, true);
            AttachComponent(c);
            if (activeInHierarchy) EngineHost.Wake(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in ComponentList)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() => ComponentList.Where(c => !c.m_destroyed && c is T).Cast<T>().ToArray();

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            // The object itself is searched even when it is inactive; its children only while active, unless asked.
            if (GetComponent<T>() is T self) return self;
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var result = new List<T>();
            Collect(this, includeInactive, result);
            return result.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (var c in go.ComponentList) if (!c.m_destroyed && c is T t) result.Add(t);
            foreach (var child in go.transform.m_children) Collect(child.gameObject, includeInactive, result);
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent(typeof(T)) is Component c) return (T)(object)c;
            return default;
        }

        /// <summary>Finds an active object by name, or by a path "a/b" from a root object.</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            foreach (var go in EngineHost.AllGameObjects())
            {
                if (go.transform.parent != null || go.name != parts[0] || !go.activeInHierarchy) continue;
                Transform t = parts.Length == 1 ? go.transform : go.transform.Find(string.Join("/", parts.Skip(1)));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            if (parts.Length == 1)
                foreach (var go in EngineHost.AllGameObjects())
                    if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var c in ComponentList.ToArray())
            {
                if (c.m_destroyed || !(c is MonoBehaviour)) continue;
                MethodInfo m = EngineHost.FindMethod(c.GetType(), methodName, value == null ? 0 : 1)
                               ?? EngineHost.FindMethod(c.GetType(), methodName, 0);
                if (m == null) continue;
                received = true;
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError($"SendMessage {methodName} has no receiver!");
        }

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            EngineHost.DestroyGameObject(this);
        }
    }
}

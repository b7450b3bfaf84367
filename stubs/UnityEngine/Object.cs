// Stand-in for the Unity engine's object model (UnityEngine.Object): names, instance ids, Instantiate as a deep copy of
// a GameObject tree, Destroy at the end of the frame, and Unity's null rule (a destroyed Object == null and is false).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_nextId = 1;
        readonly int m_instanceId = s_nextId++;
        string m_name = string.Empty;
        internal bool m_destroyed;

        public virtual string name { get => m_name; set => m_name = value; }
        public int GetInstanceID() => m_instanceId;
        public override int GetHashCode() => m_instanceId;
        public override bool Equals(object other) => other is Object o ? this == o : (other == null && IsNull(this));
        public override string ToString() => IsNull(this) ? "null" : $"{name} ({GetType().FullName})";

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineHost.QueueDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            obj.DestroyNow();
        }
        internal virtual void DestroyNow() => m_destroyed = true;

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type)
        {
            foreach (var go in EngineHost.AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.ComponentList)
                    if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
            }
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            T clone = Instantiate(original);
            Transform t = clone is GameObject g ? g.transform : (clone as Component)?.transform;
            t?.SetParent(parent, worldPositionStays);
            return clone;
        }
        public static Object Instantiate(Object original)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go) return CloneTree(go);
            if (original is Component c)
            {
                GameObject copy = CloneTree(c.gameObject);
                return copy.ComponentList[c.gameObject.ComponentList.IndexOf(c)];
            }
            Object o = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, o, new Dictionary<object, object>());
            o.name = original.name + "(Clone)";
            return o;
        }

        static GameObject CloneTree(GameObject original)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneObject(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component src && pair.Value is Component dst && !(src is Transform && src.GetType() == typeof(Transform)))
                    CopyFields(src, dst, map);
            foreach (var pair in map)
                if (pair.Value is GameObject g && g.activeInHierarchy) g.Activate();
            return copy;
        }

        static GameObject CloneObject(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            GameObject dst = new GameObject(src.name, true);
            dst.m_activeSelf = src.activeSelf;
            dst.layer = src.layer;
            dst.tag = src.tag;
            map[src] = dst;
            foreach (var c in src.ComponentList)
            {
                if (c.m_destroyed) continue;
                Component nc;
                if (c is Transform)
                {
                    nc = dst.transform;
                    if (nc.GetType() != c.GetType()) nc = dst.ReplaceTransform(c.GetType());
                    Transform st = (Transform)c, dt = (Transform)nc;
                    dt.m_localPosition = st.m_localPosition; dt.m_localRotation = st.m_localRotation; dt.m_localScale = st.m_localScale;
                    if (parent != null) dt.AttachTo(parent);
                }
                else
                {
                    nc = (Component)Activator.CreateInstance(c.GetType(), true);
                    dst.AttachComponent(nc);
                }
                map[c] = nc;
            }
            foreach (Transform child in src.transform.m_children.ToArray())
                CloneObject(child.gameObject, dst.transform, map);
            return dst;
        }

        static readonly Type[] s_baseTypes = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

        /// <summary>
        /// Copies the fields Unity's serializer would (public or [SerializeField], not [NonSerialized]); the stand-in's own
        /// components copy all their fields. The object model's bookkeeping is not copied.
        /// </summary>
        internal static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            if (src is Behaviour sb) ((Behaviour)dst).m_enabled = sb.m_enabled;
            for (Type t = src.GetType(); t != null && Array.IndexOf(s_baseTypes, t) < 0 && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized) continue;
                    // Readonly instance fields pass these tests and are written through
                    // reflection, so a public readonly field is copied here, while Unity's
                    // serializer skips readonly fields.
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    object v = f.GetValue(src);
                    // This test goes by the value's runtime type, while Unity's serializer goes by
                    // the field's declared type: a public field declared as object that holds an
                    // int is copied here, though Unity never serializes an object-typed field.
                    if (!engine && v != null && !Serializable(v.GetType())) continue;
                    f.SetValue(dst, CloneValue(v, map));
                }
            }
        }

        static bool Serializable(Type t)
        {
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            // Arrays and List<T> pass by their element type at any depth, so jagged and
            // multidimensional arrays and lists of lists count as serializable here, while Unity's
            // serializer does not serialize those.
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsSerializable
                || (t.IsValueType && t.Assembly == typeof(Object).Assembly);
        }

        static object CloneValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is Delegate) return v;
            if (t.IsValueType) return v;
            if (v is Array arr)
            {
                Array na = (Array)arr.Clone();
                for (int i = 0; i < na.Length; i++) na.SetValue(CloneValue(arr.GetValue(i), map), i);
                return na;
            }
            if (v is IList list && t.IsGenericType)
            {
                IList nl = (IList)Activator.CreateInstance(t);
                foreach (var e in list) nl.Add(CloneValue(e, map));
                return nl;
            }
            if (t.IsSerializable && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                object n = Activator.CreateInstance(t, true);
                CopyFields(v, n, map);
                return n;
            }
            return v;
        }
    }
}

// Replacement of the XLua runtime, part 2: LuaEnv (one Lua 5.4 state of KeraLua with the CS table, typeof and print),
// LuaBase/LuaTable/LuaFunction, ObjectTranslatorPool, Utils (the register calls of the generated wraps),
// InternalGlobals and StaticLuaCallbacks. A LuaEnv runs the generated registration table's and InternalGlobalsExtensions'
// static constructors when it is made, so every LuaEnv gets the wrap loaders and the extension-method map.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using KeraLua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
using RealStatePtr = System.IntPtr;

namespace XLua
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public class LuaEnv : IDisposable
    {
        static readonly List<Action<LuaEnv, ObjectTranslator>> s_initers = new List<Action<LuaEnv, ObjectTranslator>>();
        static readonly string[] s_generated = { "XLua.CSObjectWrap.XLua_Gen_Initer_Register__", "XLua.InternalGlobalsExtensions" };

        internal readonly KeraLua.Lua state;
        public readonly RealStatePtr L;
        internal readonly ObjectTranslator translator;
        public LuaTable Global;
        readonly Queue<int> m_released = new Queue<int>();

        public static void AddIniter(Action<LuaEnv, ObjectTranslator> initer) => s_initers.Add(initer);

        public LuaEnv()
        {
            foreach (Type t in s_generated.Select(ObjectTranslator.FindType).Where(t => t != null))
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            state = new KeraLua.Lua { Encoding = Encoding.UTF8 };
            L = state.Handle;
            // The generated ObjectTranslatorExtensions is the translator the wraps cast to.
            Type ext = ObjectTranslator.FindType("XLua.ObjectTranslatorExtensions");
            translator = ext != null ? (ObjectTranslator)Activator.CreateInstance(ext, this, L) : new ObjectTranslator(this, L);
            ObjectTranslatorPool.Instance.Add(L, translator);
            translator.Boot();
            state.PushGlobalTable();
            Global = new LuaTable(state.Ref(LuaRegistry.Index), this);
            foreach (var initer in s_initers.ToArray()) initer(this, translator);
        }

        /// <summary>Runs a chunk and returns its results; a Lua error becomes a LuaException.</summary>
        public object[] DoString(string chunk, string chunkName = "chunk")
        {
            if (state.LoadString(chunk, chunkName) != LuaStatus.OK)
            {
                string message = state.ToString(-1, false);
                state.Pop(1);
                throw new LuaException(message);
            }
            using (var f = new LuaFunction(state.Ref(LuaRegistry.Index), this)) return f.Call();
        }

        /// <summary>Called every frame: frees the references that collected LuaBase objects left.</summary>
        public void Tick()
        {
            lock (m_released)
                while (m_released.Count > 0) state.Unref(LuaRegistry.Index, m_released.Dequeue());
        }

        internal void Release(int reference)
        {
            lock (m_released) m_released.Enqueue(reference);
        }

        public void Dispose()
        {
            if (state.Handle == IntPtr.Zero) return;
            state.Close();
            ObjectTranslatorPool.Instance.Remove(L);
        }
    }

    public abstract class LuaBase : IDisposable
    {
        protected int luaReference;
        protected LuaEnv luaEnv;
        bool m_disposed;

        protected LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
        }

        ~LuaBase() => Dispose(false);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (m_disposed) return;
            m_disposed = true;
            luaEnv.Release(luaReference);
        }

        internal void Push(RealStatePtr L) => LuaDLL.Lua.State(L).RawGetInteger(LuaRegistry.Index, luaReference);
    }

    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

        public TValue Get<TValue>(string key)
        {
            Get(key, out TValue value);
            return value;
        }

        /// <summary>t[key] as TValue (metamethods honoured; nil gives the type's default).</summary>
        public void Get<TKey, TValue>(TKey key, out TValue value)
        {
            KeraLua.Lua s = luaEnv.state;
            int top = s.GetTop();
            luaEnv.translator.PushHelper(s, "get");
            Push(luaEnv.L);
            luaEnv.translator.Push(luaEnv.L, key);
            if (s.PCall(2, 1, 0) != LuaStatus.OK)
            {
                string message = s.ToString(-1, false);
                s.SetTop(top);
                throw new LuaException(message);
            }
            value = (TValue)luaEnv.translator.GetObject(luaEnv.L, -1, typeof(TValue));
            s.SetTop(top);
        }

        public int Length
        {
            get
            {
                Push(luaEnv.L);
                int n = luaEnv.state.RawLen(-1);
                luaEnv.state.Pop(1);
                return n;
            }
        }
    }

    public class LuaFunction : LuaBase
    {
        public LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

        /// <summary>Calls the function in protected mode; every result comes back; a Lua error becomes a LuaException.</summary>
        public object[] Call(params object[] args)
        {
            KeraLua.Lua s = luaEnv.state;
            int top = s.GetTop();
            PCall(args, -1);
            var results = new object[s.GetTop() - top];
            for (int i = 0; i < results.Length; i++) results[i] = luaEnv.translator.GetObject(luaEnv.L, top + 1 + i, typeof(object));
            s.SetTop(top);
            return results;
        }

        /// <summary>What a delegate made from this function runs: the first result as the delegate's return type.</summary>
        internal object Invoke(object[] args, Type returnType)
        {
            KeraLua.Lua s = luaEnv.state;
            int top = s.GetTop();
            bool ret = returnType != typeof(void);
            PCall(args, ret ? 1 : 0);
            object result = ret ? luaEnv.translator.GetObject(luaEnv.L, -1, returnType) : null;
            s.SetTop(top);
            return result;
        }

        void PCall(object[] args, int results)
        {
            KeraLua.Lua s = luaEnv.state;
            int handler = s.GetTop() + 1;
            luaEnv.translator.PushHelper(s, "traceback");
            Push(luaEnv.L);
            foreach (object a in args) luaEnv.translator.Push(luaEnv.L, a);
            if (s.PCall(args.Length, results, handler) != LuaStatus.OK)
            {
                string message = s.ToString(-1, false);
                s.SetTop(handler - 1);
                throw new LuaException(message);
            }
            s.Remove(handler);
        }
    }

    public class ObjectTranslatorPool
    {
        public static ObjectTranslatorPool Instance { get; } = new ObjectTranslatorPool();
        readonly Dictionary<RealStatePtr, ObjectTranslator> m_translators = new Dictionary<RealStatePtr, ObjectTranslator>();

        internal void Add(RealStatePtr L, ObjectTranslator translator) => m_translators[L] = translator;
        internal void Remove(RealStatePtr L) => m_translators.Remove(L);

        /// <summary>The translator of the state that L (the state or one of its coroutines) belongs to.</summary>
        public ObjectTranslator Find(RealStatePtr L)
        {
            if (m_translators.TryGetValue(L, out ObjectTranslator t)) return t;
            m_translators.TryGetValue(KeraLua.Lua.FromIntPtr(L).MainThread.Handle, out t);
            return t;
        }
    }

    /// <summary>The register calls of the generated wraps. Begin*Register push four tables, End*Register pops them.</summary>
    public static class Utils
    {
        public const int METHOD_IDX = -3, GETTER_IDX = -2, SETTER_IDX = -1;
        public const int CLS_IDX = -4, CLS_GETTER_IDX = -2;

        /// <summary>Pushes the type's object metatable, then its methods, getters and setters tables.</summary>
        public static void BeginObjectRegister(Type type, RealStatePtr L, ObjectTranslator translator, int meta_count, int method_count,
            int getter_count, int setter_count, int type_id = -1)
        {
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            s.RawGetInteger(LuaRegistry.Index, translator.MetaRef(L, type));
            s.NewTable(); s.NewTable(); s.NewTable();
        }

        /// <summary>Object lookups go to methods, then getters, then reflection over the object's runtime type.</summary>
        public static void EndObjectRegister(Type type, RealStatePtr L, ObjectTranslator translator, LuaCSFunction csIndexer,
            LuaCSFunction csNewIndexer, Type base_type, LuaCSFunction arrayIndexer, LuaCSFunction arrayNewIndexer)
        {
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            translator.PushHelper(s, "init_meta");
            for (int i = 0; i < 4; i++) s.PushCopy(-5);
            s.PushBoolean(typeof(Delegate).IsAssignableFrom(type));
            translator.CheckedCall(s, 5, 0);
            s.Pop(4);
        }

        /// <summary>Pushes the type's class table (what CS.Namespace.Type gives), its metatable, static getters and setters.</summary>
        public static void BeginClassRegister(Type type, RealStatePtr L, LuaCSFunction creator, int class_field_count,
            int static_getter_count, int static_setter_count)
        {
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            s.NewTable();
            s.PushString("UnderlyingSystemType");
            translator.Push(L, type);
            s.RawSet(-3);
            s.PushCopy(-1);
            translator.SetClassRef(type, s.Ref(LuaRegistry.Index));
            s.NewTable();
            if (creator != null)
            {
                s.PushString("__call");
                translator.PushCSFunction(L, creator);
                s.RawSet(-3);
            }
            s.NewTable(); s.NewTable();
        }

        /// <summary>Static lookups go to the static getters, the class table's fields, then reflection.</summary>
        public static void EndClassRegister(Type type, RealStatePtr L, ObjectTranslator translator)
        {
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            translator.PushHelper(s, "init_cls");
            for (int i = 0; i < 4; i++) s.PushCopy(-5);
            translator.CheckedCall(s, 4, 0);
            s.Pop(4);
        }

        /// <summary>table_at(idx)[name] = the C# function (idx counts from the top before the push).</summary>
        public static void RegisterFunc(RealStatePtr L, int idx, string name, LuaCSFunction func)
        {
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            s.PushString(name);
            ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, func);
            s.RawSet(idx - 2);
        }

        public static void RegisterObject(RealStatePtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            s.PushString(name);
            translator.Push(L, obj);
            s.RawSet(idx - 2);
        }
    }

    public delegate bool TryArrayGet(Type type, RealStatePtr L, ObjectTranslator translator, object obj, int index);
    public delegate bool TryArraySet(Type type, RealStatePtr L, ObjectTranslator translator, object obj, int array_idx, int obj_idx);

    /// <summary>What the generated InternalGlobalsExtensions fills: the extension methods Lua may call on objects, and the array hooks.</summary>
    public class InternalGlobals
    {
        protected internal static Dictionary<Type, IEnumerable<MethodInfo>> extensionMethodMap = new Dictionary<Type, IEnumerable<MethodInfo>>();
        protected internal static TryArrayGet genTryArrayGetPtr;
        protected internal static TryArraySet genTryArraySetPtr;
    }

    public static class StaticLuaCallbacks
    {
        // Fast paths for arrays of given element types; this runtime has none, so the general path serves every array.
        public static bool __tryArrayGet(Type type, RealStatePtr L, ObjectTranslator translator, object obj, int index) => false;
        public static bool __tryArraySet(Type type, RealStatePtr L, ObjectTranslator translator, object obj, int array_idx, int obj_idx) => false;
    }
}

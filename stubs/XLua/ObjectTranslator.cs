// Replacement of the XLua runtime, part 3: ObjectTranslator, which moves values between C# and Lua. A C# object is a
// full userdata holding an index into the translator's object list, with its runtime type's metatable; reference
// objects and enum values are cached, so the same object (or value) is the same userdata each time. A Lua function
// given where C# wants a delegate becomes that delegate, the same one for the same function and delegate type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using KeraLua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
using RealStatePtr = System.IntPtr;

namespace XLua
{
    public partial class ObjectTranslator
    {
        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
        static readonly MethodInfo s_invoke = typeof(LuaFunction).GetMethod("Invoke", BindingFlags.Instance | BindingFlags.NonPublic);

        internal readonly LuaEnv luaEnv;
        internal string pendingError;
        readonly List<object> m_objects = new List<object>();
        readonly Stack<int> m_freeIds = new Stack<int>();
        readonly Dictionary<object, int> m_reverseMap = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<object, int> m_enumMap = new Dictionary<object, int>();
        readonly Dictionary<Type, Action<RealStatePtr>> m_loaders = new Dictionary<Type, Action<RealStatePtr>>();
        readonly HashSet<Type> m_loaded = new HashSet<Type>();
        readonly Dictionary<Type, int> m_metaRefs = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> m_classRefs = new Dictionary<Type, int>();
        readonly Dictionary<Type, Func<int, LuaEnv, LuaBase>> m_bridgeCreators = new Dictionary<Type, Func<int, LuaEnv, LuaBase>>();
        readonly Dictionary<(int, Type), Delegate> m_delegates = new Dictionary<(int, Type), Delegate>();
        readonly List<LuaFunction> m_delegateFunctions = new List<LuaFunction>();
        readonly List<KeraLua.LuaFunction> m_keepAlive = new List<KeraLua.LuaFunction>();
        readonly Dictionary<string, int> m_helpers = new Dictionary<string, int>();
        int m_cacheRef, m_functionIdsRef;

        public ObjectTranslator(LuaEnv luaenv, RealStatePtr L)
        {
            luaEnv = luaenv;
        }

        /// <summary>A type by its full name ("A.B" for a nested type is "A+B") in any loaded assembly.</summary>
        internal static Type FindType(string name)
        {
            if (s_types.TryGetValue(name, out Type t)) return t;
            t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(x => x != null);
            if (t != null) s_types[name] = t;
            return t;
        }

        public void DelayWrapLoader(Type type, Action<RealStatePtr> loader) => m_loaders[type] = loader;

        public void AddInterfaceBridgeCreator(Type type, Func<int, LuaEnv, LuaBase> creator) => m_bridgeCreators[type] = creator;

        /// <summary>Makes the type's metatable and class table, through its wrap's __Register when it has one.</summary>
        internal void EnsureType(RealStatePtr L, Type type)
        {
            if (!m_loaded.Add(type)) return;
            if (m_loaders.TryGetValue(type, out var loader))
            {
                loader(L);
                return;
            }
            Utils.BeginObjectRegister(type, L, this, 0, 0, 0, 0);
            Utils.EndObjectRegister(type, L, this, null, null, null, null, null);
            Utils.BeginClassRegister(type, L, null, 0, 0, 0);
            Utils.EndClassRegister(type, L, this);
        }

        internal int MetaRef(RealStatePtr L, Type type)
        {
            if (m_metaRefs.TryGetValue(type, out int r)) return r;
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            s.NewTable();
            foreach (string name in new[] { "__gc", "__tostring" })
            {
                s.PushString(name);
                PushHelper(s, name);
                s.RawSet(-3);
            }
            s.PushString("__xlua");
            s.PushBoolean(true);
            s.RawSet(-3);
            return m_metaRefs[type] = s.Ref(LuaRegistry.Index);
        }

        internal void SetClassRef(Type type, int reference) => m_classRefs[type] = reference;

        internal void PushClass(RealStatePtr L, Type type)
        {
            EnsureType(L, type);
            LuaDLL.Lua.State(L).RawGetInteger(LuaRegistry.Index, m_classRefs[type]);
        }

        internal void PushHelper(KeraLua.Lua s, string name) => s.RawGetInteger(LuaRegistry.Index, m_helpers[name]);

        /// <summary>Calls the function below the arguments; a Lua error becomes a LuaException.</summary>
        internal void CheckedCall(KeraLua.Lua s, int args, int results)
        {
            if (s.PCall(args, results, 0) == LuaStatus.OK) return;
            string message = s.ToString(-1, false);
            s.Pop(1);
            throw new LuaException(message);
        }

        /// <summary>Pushes a C# function as a Lua function that raises the error luaL_error recorded.</summary>
        internal void PushCSFunction(RealStatePtr L, LuaCSFunction fn)
        {
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            PushHelper(s, "wrap");
            PushRawFunction(s, fn);
            CheckedCall(s, 1, 1);
        }

        /// <summary>The trampoline: returns true and the function's results, or false and the error message.</summary>
        void PushRawFunction(KeraLua.Lua s, LuaCSFunction fn)
        {
            KeraLua.LuaFunction trampoline = l =>
            {
                KeraLua.Lua ls = LuaDLL.Lua.State(l);
                int n;
                try { n = fn(l); }
                catch (Exception e)
                {
                    pendingError = "c# exception:" + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
                    n = 0;
                }
                if (pendingError != null)
                {
                    ls.SetTop(0);
                    ls.PushBoolean(false);
                    ls.PushString(pendingError);
                    pendingError = null;
                    return 2;
                }
                ls.PushBoolean(true);
                ls.Insert(-(n + 1));
                return n + 1;
            };
            m_keepAlive.Add(trampoline);
            s.PushCFunction(trampoline);
        }

        internal void Boot()
        {
            KeraLua.Lua s = luaEnv.state;
            s.NewTable();
            s.NewTable();
            s.PushString("v");
            s.SetField(-2, "__mode");
            s.SetMetaTable(-2);
            m_cacheRef = s.Ref(LuaRegistry.Index);
            s.NewTable();
            m_functionIdsRef = s.Ref(LuaRegistry.Index);
            if (s.LoadString(BootChunk, "xlua") != LuaStatus.OK) throw new LuaException(s.ToString(-1, false));
            foreach (LuaCSFunction fn in new LuaCSFunction[] { ImportType, ObjIndex, ObjNewIndex, ClsIndex, ClsNewIndex, Ctor, ObjOp, Gc, ObjToString, Log })
                PushRawFunction(s, fn);
            CheckedCall(s, 10, 1);
            foreach (string name in new[] { "wrap", "init_meta", "init_cls", "get", "traceback", "__gc", "__tostring" })
            {
                s.GetField(-1, name);
                m_helpers[name] = s.Ref(LuaRegistry.Index);
            }
            s.Pop(1);
        }

        const string BootChunk = @"
local import_type, obj_index, obj_newindex, cls_index, cls_newindex, ctor, obj_op, gc, tostr, log = ...
local error, rawset, setmetatable, select, tostring, type = error, rawset, setmetatable, select, tostring, type
local function chk(ok, ...)
    if ok then return ... end
    error((...), 0)
end
local function wrap(f) return function(...) return chk(f(...)) end end
import_type, obj_index, obj_newindex, cls_index, cls_newindex = wrap(import_type), wrap(obj_index), wrap(obj_newindex), wrap(cls_index), wrap(cls_newindex)
ctor, obj_op, log = wrap(ctor), wrap(obj_op), wrap(log)
local ops = { '__add', '__sub', '__mul', '__div', '__unm', '__eq' }

local function init_meta(meta, methods, getters, setters, is_delegate)
    meta.__index = function(o, k)
        local v = methods[k]
        if v ~= nil then return v end
        v = getters[k]
        if v ~= nil then return v(o) end
        local cache
        cache, v = obj_index(o, k)
        if cache then methods[k] = v end
        return v
    end
    meta.__newindex = function(o, k, v)
        local s = setters[k]
        if s ~= nil then s(o, v) else obj_newindex(o, k, v) end
    end
    for _, op in ipairs(ops) do
        meta[op] = function(a, b) return obj_op(op, a, b) end
    end
    if is_delegate then meta.__call = function(...) return obj_op('__call', ...) end end
end

local function init_cls(cls, meta, getters, setters)
    meta.__index = function(t, k)
        local g = getters[k]
        if g ~= nil then return g() end
        local cache, v = cls_index(t, k)
        if cache then rawset(t, k, v) end
        return v
    end
    meta.__newindex = function(t, k, v)
        local s = setters[k]
        if s ~= nil then s(v) else cls_newindex(t, k, v) end
    end
    if meta.__call == nil then meta.__call = ctor end
    setmetatable(cls, meta)
end

local function namespace(fqn)
    return setmetatable({}, { __index = function(t, k)
        if type(k) ~= 'string' then return nil end
        local name = fqn and fqn .. '.' .. k or k
        local v = import_type(name) or namespace(name)
        rawset(t, k, v)
        return v
    end })
end
CS = namespace(nil)
function typeof(t) return t.UnderlyingSystemType end
function print(...)
    local n, t = select('#', ...), { ... }
    for i = 1, n do t[i] = tostring(t[i]) end
    log(table.concat(t, '\t', 1, n))
end
return { wrap = wrap, init_meta = init_meta, init_cls = init_cls, traceback = debug.traceback,
    get = function(t, k) return t[k] end, __gc = wrap(gc), __tostring = wrap(tostr) }
";

        int AddObject(object o)
        {
            if (m_freeIds.Count > 0)
            {
                int id = m_freeIds.Pop();
                m_objects[id] = o;
                return id;
            }
            m_objects.Add(o);
            return m_objects.Count - 1;
        }

        /// <summary>nil, booleans, numbers, strings and Lua references as Lua values; any other object as its userdata.</summary>
        public void Push(RealStatePtr L, object o)
        {
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            switch (o)
            {
                case null: s.PushNil(); return;
                case string str: s.PushString(str); return;
                case bool b: s.PushBoolean(b); return;
                case LuaBase lb: lb.Push(L); return;
                // This stub pushes a decimal as an ordinary Lua float, so it keeps only a double's
                // precision. XLua instead pushes a decimal as its own userdata, which keeps the
                // full value.
                case float _: case double _: case decimal _: s.PushNumber(Convert.ToDouble(o)); return;
                case IntPtr p: s.PushLightUserData(p); return;
            }
            Type type = o.GetType();
            if (type.IsPrimitive)
            {
                s.PushInteger(Convert.ToInt64(o));
                return;
            }
            Dictionary<object, int> map = type.IsEnum ? m_enumMap : type.IsValueType ? null : m_reverseMap;
            if (map != null && map.TryGetValue(o, out int id))
            {
                s.RawGetInteger(LuaRegistry.Index, m_cacheRef);
                LuaType cached = s.RawGetInteger(-1, id);
                s.Remove(-2);
                if (cached != LuaType.Nil) return;
                s.Pop(1);
            }
            id = AddObject(o);
            if (map != null) map[o] = id;
            Marshal.WriteInt32(s.NewUserData(4), id);
            EnsureType(L, type);
            s.RawGetInteger(LuaRegistry.Index, MetaRef(L, type));
            s.SetMetaTable(-2);
            if (map == null) return;
            s.RawGetInteger(LuaRegistry.Index, m_cacheRef);
            s.PushCopy(-2);
            s.RawSetInteger(-2, id);
            s.Pop(1);
        }

        /// <summary>The C# object behind a userdata of this translator; null for any other value.</summary>
        public object FastGetCSObj(RealStatePtr L, int idx)
        {
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            if (s.Type(idx) != LuaType.UserData || !s.GetMetaTable(idx)) return null;
            s.PushString("__xlua");
            bool ours = s.RawGet(-2) == LuaType.Boolean;
            s.Pop(2);
            return ours ? m_objects[Marshal.ReadInt32(s.ToUserData(idx))] : null;
        }

        int Gc(RealStatePtr L)
        {
            int id = Marshal.ReadInt32(LuaDLL.Lua.State(L).ToUserData(1));
            object o = m_objects[id];
            Dictionary<object, int> map = o == null ? null : o.GetType().IsEnum ? m_enumMap : o.GetType().IsValueType ? null : m_reverseMap;
            if (map != null && map.TryGetValue(o, out int current) && current == id) map.Remove(o);
            m_objects[id] = null;
            m_freeIds.Push(id);
            return 0;
        }

        int ObjToString(RealStatePtr L)
        {
            // This stub gives only the object's own ToString text. XLua's __tostring adds ": " and
            // the object's hash code after that text.
            LuaDLL.Lua.lua_pushstring(L, FastGetCSObj(L, 1)?.ToString());
            return 1;
        }

        int Log(RealStatePtr L)
        {
            // This stub logs print's tab-joined text exactly as it is. XLua's print puts "LUA: "
            // in front of the text before it logs it.
            UnityEngine.Debug.Log(LuaDLL.Lua.lua_tostring(L, 1));
            return 0;
        }

        public void Get<T>(RealStatePtr L, int index, out T v) => v = (T)GetObject(L, index, typeof(T));

        public bool Assignable<T>(RealStatePtr L, int index) => Match(L, index, typeof(T)) > 0;

        public T GetDelegate<T>(RealStatePtr L, int index) where T : class => GetDelegate(L, index, typeof(T)) as T;

        /// <summary>How well the value at idx converts to the type: 0 not at all, 3 exactly.</summary>
        internal int Match(RealStatePtr L, int idx, Type type)
        {
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            if (type.IsByRef) type = type.GetElementType();
            if (type == typeof(object)) return 1;
            Type nullable = Nullable.GetUnderlyingType(type);
            switch (s.Type(idx))
            {
                case LuaType.None:
                case LuaType.Nil: return !type.IsValueType || nullable != null ? 1 : 0;
                case LuaType.Boolean: return type == typeof(bool) || nullable == typeof(bool) ? 3 : 0;
                case LuaType.Number:
                    type = nullable ?? type;
                    if (type.IsEnum) return 1;
                    if (!type.IsPrimitive || type == typeof(bool) || type == typeof(IntPtr)) return type == typeof(decimal) ? 1 : 0;
                    if (type == typeof(float) || type == typeof(double)) return s.IsInteger(idx) ? 2 : 3;
                    return s.IsInteger(idx) ? 3 : s.ToIntegerX(idx).HasValue ? 1 : 0;
                case LuaType.String: return type == typeof(string) ? 3 : type.IsEnum ? 1 : 0;
                case LuaType.Function: return typeof(Delegate).IsAssignableFrom(type) || type.IsAssignableFrom(typeof(LuaFunction)) ? 3 : 0;
                case LuaType.Table:
                    if (type.IsAssignableFrom(typeof(LuaTable))) return 3;
                    if (type.IsInterface) return m_bridgeCreators.ContainsKey(type) ? 1 : 0;
                    return type.IsArray || type.IsValueType && !type.IsPrimitive && !type.IsEnum || !type.IsAbstract && !typeof(Delegate).IsAssignableFrom(type)
                        && type.GetConstructor(Type.EmptyTypes) != null ? 1 : 0;
                case LuaType.UserData:
                    object o = FastGetCSObj(L, idx);
                    return o == null ? 0 : o.GetType() == type ? 3 : type.IsInstanceOfType(o) ? 2 : 0;
                case LuaType.LightUserData: return type == typeof(IntPtr) ? 3 : 0;
                default: return 0;
            }
        }

        /// <summary>The value at idx as the type: userdata give their object; tables fill arrays, lists, dictionaries or an object's fields.</summary>
        public object GetObject(RealStatePtr L, int idx, Type type)
        {
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            idx = s.AbsIndex(idx);
            if (type.IsByRef) type = type.GetElementType();
            LuaType lt = s.Type(idx);
            if (lt == LuaType.None || lt == LuaType.Nil) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            type = Nullable.GetUnderlyingType(type) ?? type;
            switch (lt)
            {
                case LuaType.Boolean: return s.ToBoolean(idx);
                case LuaType.Number:
                    if (type.IsEnum) return Enum.ToObject(type, s.ToInteger(idx));
                    if (type == typeof(string))
                    {
                        s.PushCopy(idx);
                        string text = s.ToString(-1, false);
                        s.Pop(1);
                        return text;
                    }
                    object n = s.IsInteger(idx) ? s.ToInteger(idx) : (object)s.ToNumber(idx);
                    return type == typeof(object) ? n : Convert.ChangeType(n, type);
                case LuaType.String:
                    string str = s.ToString(idx, false);
                    return type.IsEnum ? Enum.Parse(type, str) : str;
                case LuaType.Function:
                    if (typeof(Delegate).IsAssignableFrom(type)) return GetDelegate(L, idx, type);
                    s.PushCopy(idx);
                    return new LuaFunction(s.Ref(LuaRegistry.Index), luaEnv);
                case LuaType.Table: return GetFromTable(L, s, idx, type);
                case LuaType.UserData:
                    object o = FastGetCSObj(L, idx);
                    return o != null && !type.IsInstanceOfType(o) && o is IConvertible && typeof(IConvertible).IsAssignableFrom(type) && !type.IsEnum
                        ? Convert.ChangeType(o, type) : o;
                case LuaType.LightUserData: return s.ToUserData(idx);
                default: return null;
            }
        }

        object GetFromTable(RealStatePtr L, KeraLua.Lua s, int idx, Type type)
        {
            if (type.IsAssignableFrom(typeof(LuaTable)) || type.IsInterface && m_bridgeCreators.ContainsKey(type))
            {
                s.PushCopy(idx);
                int reference = s.Ref(LuaRegistry.Index);
                return type.IsAssignableFrom(typeof(LuaTable)) ? new LuaTable(reference, luaEnv) : m_bridgeCreators[type](reference, luaEnv);
            }
            if (type.IsArray)
            {
                Type elem = type.GetElementType();
                Array array = Array.CreateInstance(elem, s.RawLen(idx));
                for (int i = 0; i < array.Length; i++) array.SetValue(RawGetAs(L, s, idx, i + 1, elem), i);
                return array;
            }
            object obj = Activator.CreateInstance(type);
            Type[] args = type.IsGenericType ? type.GetGenericArguments() : null;
            if (obj is IDictionary dict && args?.Length == 2)
            {
                s.PushNil();
                while (s.Next(idx))
                {
                    dict[GetObject(L, -2, args[0])] = GetObject(L, -1, args[1]);
                    s.Pop(1);
                }
            }
            else if (obj is IList list && args?.Length == 1)
            {
                int n = s.RawLen(idx);
                for (int i = 1; i <= n; i++) list.Add(RawGetAs(L, s, idx, i, args[0]));
            }
            else
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    s.PushString(f.Name);
                    if (s.RawGet(idx) != LuaType.Nil) f.SetValue(obj, GetObject(L, -1, f.FieldType));
                    s.Pop(1);
                }
                foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite && p.GetIndexParameters().Length == 0))
                {
                    s.PushString(p.Name);
                    if (s.RawGet(idx) != LuaType.Nil) p.SetValue(obj, GetObject(L, -1, p.PropertyType));
                    s.Pop(1);
                }
            }
            return obj;
        }

        object RawGetAs(RealStatePtr L, KeraLua.Lua s, int idx, int i, Type type)
        {
            s.RawGetInteger(idx, i);
            object v = GetObject(L, -1, type);
            s.Pop(1);
            return v;
        }

        /// <summary>A Lua function as a delegate of the type, the same delegate each time for the same function.</summary>
        internal Delegate GetDelegate(RealStatePtr L, int idx, Type type)
        {
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            if (s.Type(idx) == LuaType.UserData) return FastGetCSObj(L, idx) as Delegate;
            if (s.Type(idx) != LuaType.Function) return null;
            idx = s.AbsIndex(idx);
            s.RawGetInteger(LuaRegistry.Index, m_functionIdsRef);
            s.PushCopy(idx);
            int id;
            if (s.RawGet(-2) == LuaType.Number) id = (int)s.ToInteger(-1);
            else
            {
                id = m_delegateFunctions.Count;
                s.PushCopy(idx);
                m_delegateFunctions.Add(new LuaFunction(s.Ref(LuaRegistry.Index), luaEnv));
                s.PushCopy(idx);
                s.PushInteger(id);
                s.RawSet(-4);
            }
            s.Pop(2);
            if (m_delegates.TryGetValue((id, type), out Delegate d)) return d;
            MethodInfo invoke = type.GetMethod("Invoke");
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression call = Expression.Call(Expression.Constant(m_delegateFunctions[id]), s_invoke,
                Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))),
                Expression.Constant(invoke.ReturnType, typeof(Type)));
            if (invoke.ReturnType != typeof(void)) call = Expression.Convert(call, invoke.ReturnType);
            return m_delegates[(id, type)] = Expression.Lambda(type, call, ps).Compile();
        }
    }
}

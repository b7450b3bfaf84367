// Replacement of the XLua runtime, part 4: reflection, for every type that has no generated wrap and for what a wrap
// leaves out (base classes' members). CS.Namespace.Type finds the type in the loaded assemblies; Lua then reaches its
// public constructors, static and instance methods (overloads chosen by argument count and type; out and ref values
// come back as extra results), fields, properties, events ("+"/"-"), nested types, enum values (and __CastFrom), the
// operators, generic types (CS.System.Collections.Generic.List(CS.System.Int32)), the extension methods of
// InternalGlobals.extensionMethodMap, and list and array elements (from 0).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using KeraLua;
using RealStatePtr = System.IntPtr;

namespace XLua
{
    public partial class ObjectTranslator
    {
        class Member
        {
            public MethodBase[] methods;
            public FieldInfo field;
            public PropertyInfo property;
            public EventInfo evt;
            public Type nested;
        }

        static readonly Dictionary<(Type, string, bool), Member> s_members = new Dictionary<(Type, string, bool), Member>();

        static Member GetMember(Type type, string name, bool isStatic)
        {
            if (s_members.TryGetValue((type, name, isStatic), out Member m)) return m;
            BindingFlags flags = BindingFlags.Public | (isStatic ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
            IEnumerable<MethodInfo> methods = type.GetMethods(flags).Where(x => x.Name == name && !x.IsGenericMethodDefinition);
            if (!isStatic)
                methods = methods.Concat(InternalGlobals.extensionMethodMap.Where(e => e.Key.IsAssignableFrom(type))
                    .SelectMany(e => e.Value).Where(x => x.Name == name).Distinct());
            m = new Member
            {
                methods = methods.ToArray(),
                field = type.GetField(name, flags),
                property = type.GetProperties(flags).FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0),
                evt = type.GetEvent(name, flags),
                nested = isStatic ? type.GetNestedType(name, BindingFlags.Public) : null,
            };
            if (m.methods.Length == 0) m.methods = null;
            return s_members[(type, name, isStatic)] = m;
        }

        /// <summary>Pushes whether Lua may keep the value in the type's table (methods, events, nested types), then the value.</summary>
        int PushMember(RealStatePtr L, Member m, object target, string name)
        {
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            s.PushBoolean(m.methods != null || m.evt != null || m.nested != null);
            if (m.methods != null) PushCSFunction(L, l => CallMethods(l, m.methods, name, 1));
            else if (m.evt != null) PushCSFunction(L, l => EventOp(l, m.evt));
            else if (m.nested != null) PushClass(L, m.nested);
            else if (m.field != null) Push(L, m.field.GetValue(target));
            else if (m.property != null && m.property.CanRead) Push(L, m.property.GetValue(target));
            else s.PushNil();
            return 2;
        }

        void SetMember(RealStatePtr L, Member m, object target, string name, int valueIdx)
        {
            if (m.field != null) m.field.SetValue(target, GetObject(L, valueIdx, m.field.FieldType));
            else if (m.property != null && m.property.CanWrite) m.property.SetValue(target, GetObject(L, valueIdx, m.property.PropertyType));
            else LuaDLL.Lua.luaL_error(L, "cannot set " + name + ", no such field");
        }

        static Type ElementType(Type listType) =>
            listType.IsArray ? listType.GetElementType()
            : listType.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))?.GetGenericArguments()[0] ?? typeof(object);

        /// <summary>The class table of the type with that name; for a generic type, a function of the type arguments that gives it.</summary>
        int ImportType(RealStatePtr L)
        {
            string name = LuaDLL.Lua.lua_tostring(L, 1);
            Type type = FindType(name);
            if (type != null) PushClass(L, type);
            else if (Enumerable.Range(1, 4).Any(n => FindType(name + "`" + n) != null))
                PushCSFunction(L, l => MakeGeneric(l, name));
            else LuaDLL.Lua.State(L).PushNil();
            return 1;
        }

        int MakeGeneric(RealStatePtr L, string name)
        {
            Type[] args = Enumerable.Range(1, LuaDLL.Lua.lua_gettop(L)).Select(i => ClassType(L, i)).ToArray();
            Type definition = FindType(name + "`" + args.Length);
            if (definition == null || args.Contains(null)) return LuaDLL.Lua.luaL_error(L, "invalid arguments to " + name + "!");
            PushClass(L, definition.MakeGenericType(args));
            return 1;
        }

        Type ClassType(RealStatePtr L, int idx)
        {
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            if (s.Type(idx) != LuaType.Table) return null;
            s.PushString("UnderlyingSystemType");
            s.RawGet(idx);
            Type type = FastGetCSObj(L, -1) as Type;
            s.Pop(1);
            return type;
        }

        int ObjIndex(RealStatePtr L)
        {
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            object o = FastGetCSObj(L, 1);
            if (s.Type(2) == LuaType.Number)
            {
                int i = (int)s.ToInteger(2);
                s.PushBoolean(false);
                if (!(o is Array a && InternalGlobals.genTryArrayGetPtr != null && InternalGlobals.genTryArrayGetPtr(a.GetType(), L, this, a, i)))
                    Push(L, o is IList list ? list[i] : null);
                return 2;
            }
            string name = LuaDLL.Lua.lua_tostring(L, 2);
            return PushMember(L, GetMember(o.GetType(), name, false), o, name);
        }

        int ObjNewIndex(RealStatePtr L)
        {
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            object o = FastGetCSObj(L, 1);
            if (s.Type(2) == LuaType.Number && o is IList list)
            {
                int i = (int)s.ToInteger(2);
                if (!(o is Array a && InternalGlobals.genTryArraySetPtr != null && InternalGlobals.genTryArraySetPtr(a.GetType(), L, this, a, i, 3)))
                    list[i] = GetObject(L, 3, ElementType(o.GetType()));
                return 0;
            }
            string name = LuaDLL.Lua.lua_tostring(L, 2);
            SetMember(L, GetMember(o.GetType(), name, false), o, name, 3);
            return 0;
        }

        int ClsIndex(RealStatePtr L)
        {
            Type type = ClassType(L, 1);
            string name = LuaDLL.Lua.lua_tostring(L, 2);
            if (type.IsEnum && name == "__CastFrom")
            {
                LuaDLL.Lua.State(L).PushBoolean(true);
                PushCSFunction(L, l => CastFrom(l, type));
                return 2;
            }
            return PushMember(L, GetMember(type, name, true), null, name);
        }

        int ClsNewIndex(RealStatePtr L)
        {
            Type type = ClassType(L, 1);
            string name = LuaDLL.Lua.lua_tostring(L, 2);
            SetMember(L, GetMember(type, name, true), null, name, 3);
            return 0;
        }

        int CastFrom(RealStatePtr L, Type type)
        {
            LuaTypes t = LuaDLL.Lua.lua_type(L, 1);
            if (t != LuaTypes.LUA_TNUMBER && t != LuaTypes.LUA_TSTRING)
                return LuaDLL.Lua.luaL_error(L, "invalid lua type for " + type + "! Expect number or string, got + " + t);
            Push(L, GetObject(L, 1, type));
            return 1;
        }

        /// <summary>CS.Type(...): slot 1 is the class table.</summary>
        int Ctor(RealStatePtr L)
        {
            Type type = ClassType(L, 1);
            if (type.IsValueType && LuaDLL.Lua.lua_gettop(L) == 1)
            {
                Push(L, Activator.CreateInstance(type));
                return 1;
            }
            return CallMethods(L, type.GetConstructors(), type.Name + " constructor", 2);
        }

        /// <summary>obj:Event("+", fn) or CS.Type.Event("+", fn).</summary>
        int EventOp(RealStatePtr L, EventInfo e)
        {
            bool isStatic = e.AddMethod.IsStatic;
            int op = isStatic ? 1 : 2;
            object target = isStatic ? null : FastGetCSObj(L, 1);
            Delegate d = GetDelegate(L, op + 1, e.EventHandlerType);
            if (LuaDLL.Lua.xlua_is_eq_str(L, op, "+")) e.AddEventHandler(target, d);
            else if (LuaDLL.Lua.xlua_is_eq_str(L, op, "-")) e.RemoveEventHandler(target, d);
            else return LuaDLL.Lua.luaL_error(L, "invalid arguments to " + e.Name + "!");
            return 0;
        }

        /// <summary>Operators (slot 1 names the metamethod): delegates combine and remove with + and -; others call op_*.</summary>
        int ObjOp(RealStatePtr L)
        {
            KeraLua.Lua s = LuaDLL.Lua.State(L);
            string op = LuaDLL.Lua.lua_tostring(L, 1);
            object a = GetObject(L, 2, typeof(object)), b = GetObject(L, 3, typeof(object));
            if (op == "__call") return CallMethods(L, new MethodBase[] { a.GetType().GetMethod("Invoke") }, "Invoke", 2);
            if (op == "__eq")
            {
                s.PushBoolean(Equals(a, b));
                return 1;
            }
            if ((op == "__add" || op == "__sub") && (a is Delegate || b is Delegate))
            {
                Delegate d = a as Delegate ?? (Delegate)b, other = GetDelegate(L, a is Delegate ? 3 : 2, d.GetType());
                Push(L, op == "__add" ? Delegate.Combine(a is Delegate ? d : other, a is Delegate ? other : d) : Delegate.Remove(d, other));
                return 1;
            }
            if (op == "__unm") s.SetTop(2);
            // Only addition, subtraction, multiplication, division and unary negation reach
            // operator methods in this stub, because its metatables install just __add, __sub,
            // __mul, __div, __unm and __eq. XLua also maps op_Modulus, op_LessThan and
            // op_LessThanOrEqual to Lua's %, < and <=, and maps the bitwise and shift operators as
            // well.
            string name = op == "__add" ? "op_Addition" : op == "__sub" ? "op_Subtraction" : op == "__mul" ? "op_Multiply"
                : op == "__div" ? "op_Division" : "op_UnaryNegation";
            MethodBase[] group = new[] { a, b }.Where(x => x != null).Select(x => x.GetType()).Distinct()
                .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.Name == name)).ToArray();
            return CallMethods(L, group, name, 2);
        }

        static bool IsParams(ParameterInfo p) => p.IsDefined(typeof(ParamArrayAttribute));

        /// <summary>
        /// Calls the best of the overloads with the values from slot `first` on (an instance method's target is at
        /// `first`, its arguments after it); pushes the result, then out and ref values.
        /// </summary>
        int CallMethods(RealStatePtr L, MethodBase[] group, string name, int first)
        {
            int top = LuaDLL.Lua.lua_gettop(L), bestScore = 0;
            MethodBase best = null;
            foreach (MethodBase m in group)
            {
                int score = Score(L, m.GetParameters(), m.IsStatic || m.IsConstructor ? first : first + 1, top);
                if (score > bestScore) { best = m; bestScore = score; }
            }
            if (best == null) return LuaDLL.Lua.luaL_error(L, "invalid arguments to " + name + "!");
            ParameterInfo[] ps = best.GetParameters();
            object target = best.IsStatic || best.IsConstructor ? null : FastGetCSObj(L, first);
            object[] args = Args(L, ps, best.IsStatic || best.IsConstructor ? first : first + 1, top);
            object result = best is ConstructorInfo c ? c.Invoke(args) : best.Invoke(target, args);
            int n = 0;
            if (best is ConstructorInfo || ((MethodInfo)best).ReturnType != typeof(void)) { Push(L, result); n++; }
            for (int i = 0; i < ps.Length; i++)
                if (ps[i].ParameterType.IsByRef) { Push(L, args[i]); n++; }
            return n;
        }

        /// <summary>0 if the values do not fit the parameters; otherwise higher for closer types and fewer defaults.</summary>
        int Score(RealStatePtr L, ParameterInfo[] ps, int start, int top)
        {
            int score = 1000, li = start;
            foreach (ParameterInfo p in ps)
            {
                if (p.IsOut && p.ParameterType.IsByRef) continue;
                if (IsParams(p))
                {
                    score--;
                    for (; li <= top; li++)
                    {
                        int q = Match(L, li, p.ParameterType.GetElementType());
                        if (q == 0) return 0;
                        score += q;
                    }
                    continue;
                }
                if (li > top)
                {
                    if (!p.HasDefaultValue) return 0;
                    score--;
                    continue;
                }
                int m = Match(L, li++, p.ParameterType);
                if (m == 0) return 0;
                score += m;
            }
            return li > top ? score : 0;
        }

        object[] Args(RealStatePtr L, ParameterInfo[] ps, int start, int top)
        {
            var args = new object[ps.Length];
            int li = start;
            for (int i = 0; i < ps.Length; i++)
            {
                ParameterInfo p = ps[i];
                if (p.IsOut && p.ParameterType.IsByRef) continue;
                if (IsParams(p))
                {
                    Type elem = p.ParameterType.GetElementType();
                    Array rest = Array.CreateInstance(elem, Math.Max(0, top - li + 1));
                    for (int j = 0; li <= top; j++) rest.SetValue(GetObject(L, li++, elem), j);
                    args[i] = rest;
                }
                else args[i] = li > top ? p.DefaultValue : GetObject(L, li++, p.ParameterType);
            }
            return args;
        }
    }
}

// Replacement of the XLua runtime (no registry serves it), part 1: the XLua.LuaDLL.Lua functions the generated wraps
// call, the C function delegate, LuaTypes and the marker attributes. The Lua VM is KeraLua's (Lua 5.4). Only the
// called functions are here. luaL_error does not raise: it records the message and returns, and the trampoline that
// every C# function is pushed through raises it on the Lua side once the C# function has returned, so that a Lua
// error never unwinds across .NET frames.
using System;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace XLua
{
    public enum LuaTypes
    {
        LUA_TBOOLEAN = 1, LUA_TNUMBER = 3, LUA_TSTRING = 4,
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate)]
    public class LuaCallCSharpAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate)]
    public class CSharpCallLuaAttribute : Attribute { }
}

namespace XLua.LuaDLL
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        /// <summary>KeraLua's view of a state or coroutine thread, reading and writing strings as UTF-8.</summary>
        internal static KeraLua.Lua State(IntPtr L)
        {
            KeraLua.Lua s = KeraLua.Lua.FromIntPtr(L);
            s.Encoding = Encoding.UTF8;
            return s;
        }

        public static int lua_gettop(IntPtr L) => State(L).GetTop();
        public static LuaTypes lua_type(IntPtr L, int idx) => (LuaTypes)(int)State(L).Type(idx);
        public static bool lua_isnil(IntPtr L, int idx) => State(L).Type(idx) == LuaType.Nil;
        public static bool lua_toboolean(IntPtr L, int idx) => State(L).ToBoolean(idx);
        public static double lua_tonumber(IntPtr L, int idx) => State(L).ToNumber(idx);
        public static int xlua_tointeger(IntPtr L, int idx) => (int)State(L).ToInteger(idx);
        public static long lua_toint64(IntPtr L, int idx) => State(L).ToInteger(idx);

        public static uint xlua_touint(IntPtr L, int idx)
        {
            KeraLua.Lua s = State(L);
            return s.IsInteger(idx) ? (uint)s.ToInteger(idx) : (uint)s.ToNumber(idx);
        }

        /// <summary>A string or a number as text; null for any other value.</summary>
        public static string lua_tostring(IntPtr L, int idx)
        {
            KeraLua.Lua s = State(L);
            return s.IsStringOrNumber(idx) ? s.ToString(idx, false) : null;
        }

        public static bool xlua_is_eq_str(IntPtr L, int idx, string str)
        {
            KeraLua.Lua s = State(L);
            return s.Type(idx) == LuaType.String && s.ToString(idx, false) == str;
        }

        public static void lua_pushboolean(IntPtr L, bool b) => State(L).PushBoolean(b);
        public static void lua_pushnumber(IntPtr L, double n) => State(L).PushNumber(n);
        public static void xlua_pushinteger(IntPtr L, int n) => State(L).PushInteger(n);
        public static void xlua_pushuint(IntPtr L, uint n) => State(L).PushInteger(n);
        public static void lua_pushint64(IntPtr L, long n) => State(L).PushInteger(n);

        public static void lua_pushstring(IntPtr L, string str)
        {
            if (str == null) State(L).PushNil(); else State(L).PushString(str);
        }

        /// <summary>Records the error for the running C# function; it is raised once that function returns.</summary>
        public static int luaL_error(IntPtr L, string message)
        {
            ObjectTranslatorPool.Instance.Find(L).pendingError = message;
            return 0;
        }
    }
}

/*
 * Exposes UnityEngine.RectTransform.Axis to Lua through xLua. __Register stores Horizontal,
 * Vertical and a __CastFrom converter in the type's class table. __CastFrom turns a Lua number or
 * member-name string into an Axis, pushing it as its single result or raising a Lua error.
 */
using System;
using UnityEngine;

namespace XLua.CSObjectWrap
{
    public class UnityEngineRectTransformAxisWrap
    {
        private static XLua.LuaDLL.lua_CSFunction cachedFunction = null;
    
        
        public UnityEngineRectTransformAxisWrap()
        {
        }
        
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            Utils.BeginObjectRegister(typeof(UnityEngine.RectTransform.Axis), L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(typeof(UnityEngine.RectTransform.Axis), L, translator, null, null, null, null, null);

            // The 3 is the class-field count: two members plus __CastFrom. Each is written at
            // stack index -4 before EndClassRegister closes the table.
            Utils.BeginClassRegister(typeof(UnityEngine.RectTransform.Axis), L, null, 3, 0, 0);
            Utils.RegisterObject(L, translator, -4, "Horizontal", UnityEngine.RectTransform.Axis.Horizontal);
            Utils.RegisterObject(L, translator, -4, "Vertical", UnityEngine.RectTransform.Axis.Vertical);
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(UnityEngine.RectTransform.Axis), L, translator);
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // A number is cast directly; 1 yields the Axis member whose underlying value is 1.
                translator.PushUnityEngineRectTransformAxis(L, (UnityEngine.RectTransform.Axis)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // Only the names "Horizontal" and "Vertical" are accepted; any other string
                // reaches the error below.
                if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Horizontal"))
                {
                    translator.PushUnityEngineRectTransformAxis(L,  UnityEngine.RectTransform.Axis.Horizontal);
                }
                else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Vertical"))
                {
                    translator.PushUnityEngineRectTransformAxis(L,  UnityEngine.RectTransform.Axis.Vertical);
                }
                else
				{
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for UnityEngine.RectTransform.Axis!");
				}
            }
            else
			{
				// Arguments that are neither number nor string, such as a table, raise an error
				// naming their LuaTypes value, e.g. LUA_TTABLE.
				return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for UnityEngine.RectTransform.Axis! Expect number or string, got + "+ lua_type);
			}
            
            return 1;
        }
    }
}

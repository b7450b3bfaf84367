/*
 * Exposes UnityEngine.UI.Image.OriginHorizontal to Lua through xLua. __Register puts Left, Right
 * and __CastFrom in the type's class table. __CastFrom converts a Lua number or the string "Left"
 * or "Right" into the enum, pushing one value or raising a Lua error.
 */
using System;
using UnityEngine;

namespace XLua.CSObjectWrap
{
    public class UnityEngineUIImageOriginHorizontalWrap
    {
        private static XLua.LuaDLL.lua_CSFunction cachedFunction = null;
    
        
        public UnityEngineUIImageOriginHorizontalWrap()
        {
        }
        
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            // All-zero counts give the enum an object metatable with no methods, getters or
            // setters.
            Utils.BeginObjectRegister(typeof(UnityEngine.UI.Image.OriginHorizontal), L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(typeof(UnityEngine.UI.Image.OriginHorizontal), L, translator, null, null, null, null, null);

            // Three class fields are registered: the two members plus __CastFrom, all at stack
            // index -4 before EndClassRegister.
            Utils.BeginClassRegister(typeof(UnityEngine.UI.Image.OriginHorizontal), L, null, 3, 0, 0);
            Utils.RegisterObject(L, translator, -4, "Left", UnityEngine.UI.Image.OriginHorizontal.Left);
            Utils.RegisterObject(L, translator, -4, "Right", UnityEngine.UI.Image.OriginHorizontal.Right);
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(UnityEngine.UI.Image.OriginHorizontal), L, translator);
        }
        
        /// <summary>
        /// The attribute lets this method serve as a native Lua callback on AOT platforms.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // Numbers are cast directly to OriginHorizontal; an integer that no member uses is
                // pushed as is.
                translator.PushUnityEngineUIImageOriginHorizontal(L, (UnityEngine.UI.Image.OriginHorizontal)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Left"))
                {
                    translator.PushUnityEngineUIImageOriginHorizontal(L,  UnityEngine.UI.Image.OriginHorizontal.Left);
                }
                else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Right"))
                {
                    translator.PushUnityEngineUIImageOriginHorizontal(L,  UnityEngine.UI.Image.OriginHorizontal.Right);
                }
                else
				{
					// Strings other than "Left" and "Right" raise this error instead of pushing a
					// value.
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for UnityEngine.UI.Image.OriginHorizontal!");
				}
            }
            else
			{
				return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for UnityEngine.UI.Image.OriginHorizontal! Expect number or string, got + "+ lua_type);
			}
            
            // The single pushed enum is the one result Lua receives.
            return 1;
        }
    }
}

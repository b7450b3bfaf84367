/*
 * Exposes UnityEngine.UI.Image.OriginVertical to Lua through xLua. __Register stores Bottom, Top
 * and a __CastFrom converter in the type's class table. __CastFrom reads argument 1 and pushes the
 * matching enum for a number or member-name string, raising a Lua error otherwise.
 */
using System;
using UnityEngine;

namespace XLua.CSObjectWrap
{
    public class UnityEngineUIImageOriginVerticalWrap
    {
        private static XLua.LuaDLL.lua_CSFunction cachedFunction = null;
    
        
        public UnityEngineUIImageOriginVerticalWrap()
        {
        }
        
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            Utils.BeginObjectRegister(typeof(UnityEngine.UI.Image.OriginVertical), L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(typeof(UnityEngine.UI.Image.OriginVertical), L, translator, null, null, null, null, null);

            // The 3 counts the class fields written below: two members plus __CastFrom, all placed
            // in the class table at stack index -4.
            Utils.BeginClassRegister(typeof(UnityEngine.UI.Image.OriginVertical), L, null, 3, 0, 0);
            Utils.RegisterObject(L, translator, -4, "Bottom", UnityEngine.UI.Image.OriginVertical.Bottom);
            Utils.RegisterObject(L, translator, -4, "Top", UnityEngine.UI.Image.OriginVertical.Top);
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(UnityEngine.UI.Image.OriginVertical), L, translator);
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            // Only argument 1 is read; the branch taken depends on its Lua type.
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // A number is cast straight to OriginVertical, so 0 pushes the member whose
                // underlying value is 0.
                translator.PushUnityEngineUIImageOriginVertical(L, (UnityEngine.UI.Image.OriginVertical)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // Strings are checked against "Bottom" then "Top", and the first equal name is
                // pushed.
                if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Bottom"))
                {
                    translator.PushUnityEngineUIImageOriginVertical(L,  UnityEngine.UI.Image.OriginVertical.Bottom);
                }
                else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Top"))
                {
                    translator.PushUnityEngineUIImageOriginVertical(L,  UnityEngine.UI.Image.OriginVertical.Top);
                }
                else
				{
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for UnityEngine.UI.Image.OriginVertical!");
				}
            }
            else
			{
				// Any other argument type, for example nil, raises an error naming its LuaTypes
				// value, here LUA_TNIL.
				return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for UnityEngine.UI.Image.OriginVertical! Expect number or string, got + "+ lua_type);
			}
            
            return 1;
        }
    }
}

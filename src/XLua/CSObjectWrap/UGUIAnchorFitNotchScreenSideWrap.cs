/*
 * Exposes the UGUIAnchorFitNotchScreen.Side enum to Lua through xLua. __Register publishes its
 * nine members by name in the type's class table, together with a __CastFrom converter. Lua code
 * calls __CastFrom with either an integer or a member-name string. It pushes the matching Side
 * value and returns one result, or raises a Lua error for an unknown string or any other argument
 * type.
 */
using System;
using UnityEngine;

namespace XLua.CSObjectWrap
{
    public class UGUIAnchorFitNotchScreenSideWrap
    {
        private static XLua.LuaDLL.lua_CSFunction cachedFunction = null;
    
        
        public UGUIAnchorFitNotchScreenSideWrap()
        {
        }
        
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            // Zero meta, method, getter and setter counts mean a Side value carries no instance
            // members of its own in Lua.
            Utils.BeginObjectRegister(typeof(global::UGUIAnchorFitNotchScreen.Side), L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(typeof(global::UGUIAnchorFitNotchScreen.Side), L, translator, null, null, null, null, null);

            // The 10 counts the class fields written below: nine members plus __CastFrom. Each is
            // stored in the class table at stack index -4.
            Utils.BeginClassRegister(typeof(global::UGUIAnchorFitNotchScreen.Side), L, null, 10, 0, 0);
            Utils.RegisterObject(L, translator, -4, "BottomLeft", global::UGUIAnchorFitNotchScreen.Side.BottomLeft);
            Utils.RegisterObject(L, translator, -4, "Left", global::UGUIAnchorFitNotchScreen.Side.Left);
            Utils.RegisterObject(L, translator, -4, "TopLeft", global::UGUIAnchorFitNotchScreen.Side.TopLeft);
            Utils.RegisterObject(L, translator, -4, "Top", global::UGUIAnchorFitNotchScreen.Side.Top);
            Utils.RegisterObject(L, translator, -4, "TopRight", global::UGUIAnchorFitNotchScreen.Side.TopRight);
            Utils.RegisterObject(L, translator, -4, "Right", global::UGUIAnchorFitNotchScreen.Side.Right);
            Utils.RegisterObject(L, translator, -4, "BottomRight", global::UGUIAnchorFitNotchScreen.Side.BottomRight);
            Utils.RegisterObject(L, translator, -4, "Bottom", global::UGUIAnchorFitNotchScreen.Side.Bottom);
            Utils.RegisterObject(L, translator, -4, "Center", global::UGUIAnchorFitNotchScreen.Side.Center);
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(global::UGUIAnchorFitNotchScreen.Side), L, translator);
        }
        
        /// <summary>
        /// Marked as a native callback so it can be passed to Lua on AOT platforms such as IL2CPP.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            // Only argument 1 is inspected; extra arguments are ignored.
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // Numbers are cast directly, so 0 gives the member whose underlying value is 0. An
                // integer that no member uses still becomes a Side carrying that value.
                translator.PushUGUIAnchorFitNotchScreenSide(L, (global::UGUIAnchorFitNotchScreen.Side)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // Strings run through the nine names in declaration order and push the first
                // match. For example, "TopRight" is compared against BottomLeft, Left, TopLeft and
                // Top before it matches.
                if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "BottomLeft"))
                {
                    translator.PushUGUIAnchorFitNotchScreenSide(L,  global::UGUIAnchorFitNotchScreen.Side.BottomLeft);
                }
                else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Left"))
                {
                    translator.PushUGUIAnchorFitNotchScreenSide(L,  global::UGUIAnchorFitNotchScreen.Side.Left);
                }
                else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "TopLeft"))
                {
                    translator.PushUGUIAnchorFitNotchScreenSide(L,  global::UGUIAnchorFitNotchScreen.Side.TopLeft);
                }
                else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Top"))
                {
                    translator.PushUGUIAnchorFitNotchScreenSide(L,  global::UGUIAnchorFitNotchScreen.Side.Top);
                }
                else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "TopRight"))
                {
                    translator.PushUGUIAnchorFitNotchScreenSide(L,  global::UGUIAnchorFitNotchScreen.Side.TopRight);
                }
                else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Right"))
                {
                    translator.PushUGUIAnchorFitNotchScreenSide(L,  global::UGUIAnchorFitNotchScreen.Side.Right);
                }
                else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "BottomRight"))
                {
                    translator.PushUGUIAnchorFitNotchScreenSide(L,  global::UGUIAnchorFitNotchScreen.Side.BottomRight);
                }
                else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Bottom"))
                {
                    translator.PushUGUIAnchorFitNotchScreenSide(L,  global::UGUIAnchorFitNotchScreen.Side.Bottom);
                }
                else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Center"))
                {
                    translator.PushUGUIAnchorFitNotchScreenSide(L,  global::UGUIAnchorFitNotchScreen.Side.Center);
                }
                else
				{
					// A string that equals none of the nine names, such as "Middle", raises a Lua
					// error.
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for UGUIAnchorFitNotchScreen.Side!");
				}
            }
            else
			{
				// Types other than number or string, such as a boolean, raise an error whose text
				// ends with the LuaTypes name, here LUA_TBOOLEAN.
				return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for UGUIAnchorFitNotchScreen.Side! Expect number or string, got + "+ lua_type);
			}
            
            // One result, the pushed Side, is returned to Lua.
            return 1;
        }
    }
}

/*
 * Exposes the GroupDynamicSelectScroll.GroupSelectType enum to Lua through xLua. __Register fills
 * the type's class table with its three members and a __CastFrom function. Lua code calls
 * __CastFrom to turn a number or a member-name string into the enum; it pushes one value or raises
 * a Lua error.
 */
using System;
using UnityEngine;

namespace XLua.CSObjectWrap
{
    public class GroupDynamicSelectScrollGroupSelectTypeWrap
    {
        private static XLua.LuaDLL.lua_CSFunction cachedFunction = null;
    
        
        public GroupDynamicSelectScrollGroupSelectTypeWrap()
        {
        }
        
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            Utils.BeginObjectRegister(typeof(global::GroupDynamicSelectScroll.GroupSelectType), L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(typeof(global::GroupDynamicSelectScroll.GroupSelectType), L, translator, null, null, null, null, null);

            // The 4 is the class-field count: three members plus __CastFrom. Each Register call up
            // to EndClassRegister writes into the class table at stack index -4.
            Utils.BeginClassRegister(typeof(global::GroupDynamicSelectScroll.GroupSelectType), L, null, 4, 0, 0);
            Utils.RegisterObject(L, translator, -4, "None", global::GroupDynamicSelectScroll.GroupSelectType.None);
            Utils.RegisterObject(L, translator, -4, "Upper", global::GroupDynamicSelectScroll.GroupSelectType.Upper);
            Utils.RegisterObject(L, translator, -4, "Lower", global::GroupDynamicSelectScroll.GroupSelectType.Lower);
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(global::GroupDynamicSelectScroll.GroupSelectType), L, translator);
        }
        
        /// <summary>
        /// The attribute lets native Lua call this method as a callback on AOT platforms such as
        /// IL2CPP.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // A number is cast straight to the enum, so a value with no named member still
                // yields an enum carrying that number.
                translator.PushGroupDynamicSelectScrollGroupSelectType(L, (global::GroupDynamicSelectScroll.GroupSelectType)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // Strings are compared against each member name in turn; "Upper", for example,
                // pushes GroupSelectType.Upper.
                if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "None"))
                {
                    translator.PushGroupDynamicSelectScrollGroupSelectType(L,  global::GroupDynamicSelectScroll.GroupSelectType.None);
                }
                else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Upper"))
                {
                    translator.PushGroupDynamicSelectScrollGroupSelectType(L,  global::GroupDynamicSelectScroll.GroupSelectType.Upper);
                }
                else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Lower"))
                {
                    translator.PushGroupDynamicSelectScrollGroupSelectType(L,  global::GroupDynamicSelectScroll.GroupSelectType.Lower);
                }
                else
				{
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for GroupDynamicSelectScroll.GroupSelectType!");
				}
            }
            else
			{
				// Any type other than number or string, such as a table or nil, raises an error
				// naming the argument's LuaTypes value.
				return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for GroupDynamicSelectScroll.GroupSelectType! Expect number or string, got + "+ lua_type);
			}
            
            // One result, the pushed enum, goes back to Lua.
            return 1;
        }
    }
}

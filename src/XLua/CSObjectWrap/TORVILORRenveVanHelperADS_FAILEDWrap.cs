using System;
using UnityEngine;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class TORVILORRenveVanHelperADS_FAILEDWrap 
    {
		#if (UNITY_EDITOR || XLUA_GENERAL)
		private static lua_CSFunction cachedCastFrom = null;
		#endif
        public TORVILORRenveVanHelperADS_FAILEDWrap()
		{
		}
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(global::TORVILOR.RenveVanHelper.ADS_FAILED), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(global::TORVILOR.RenveVanHelper.ADS_FAILED), L, translator, null, null, null, null, null);

			Utils.BeginClassRegister(typeof(global::TORVILOR.RenveVanHelper.ADS_FAILED), L, null, 7, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "None", global::TORVILOR.RenveVanHelper.ADS_FAILED.None);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "NetworkNotReachable", global::TORVILOR.RenveVanHelper.ADS_FAILED.NetworkNotReachable);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "NotReady", global::TORVILOR.RenveVanHelper.ADS_FAILED.NotReady);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UserCancel", global::TORVILOR.RenveVanHelper.ADS_FAILED.UserCancel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Timeout", global::TORVILOR.RenveVanHelper.ADS_FAILED.Timeout);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Cooldown", global::TORVILOR.RenveVanHelper.ADS_FAILED.Cooldown);
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
			Utils.EndClassRegister(typeof(global::TORVILOR.RenveVanHelper.ADS_FAILED), L, translator);
		}

		
		
		
		
		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
		{
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if(lua_type == LuaTypes.LUA_TNUMBER)
            {
				translator.PushTORVILORRenveVanHelperADS_FAILED(L, (global::TORVILOR.RenveVanHelper.ADS_FAILED)LuaAPI.xlua_tointeger(L, 1));
                return 1;
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                if(LuaAPI.xlua_is_eq_str(L, 1, "None"))
                {
				    translator.PushTORVILORRenveVanHelperADS_FAILED(L, global::TORVILOR.RenveVanHelper.ADS_FAILED.None);
                }
				else if(LuaAPI.xlua_is_eq_str(L, 1, "NetworkNotReachable"))
                {
				    translator.PushTORVILORRenveVanHelperADS_FAILED(L, global::TORVILOR.RenveVanHelper.ADS_FAILED.NetworkNotReachable);
                }
				else if(LuaAPI.xlua_is_eq_str(L, 1, "NotReady"))
                {
				    translator.PushTORVILORRenveVanHelperADS_FAILED(L, global::TORVILOR.RenveVanHelper.ADS_FAILED.NotReady);
                }
				else if(LuaAPI.xlua_is_eq_str(L, 1, "UserCancel"))
                {
				    translator.PushTORVILORRenveVanHelperADS_FAILED(L, global::TORVILOR.RenveVanHelper.ADS_FAILED.UserCancel);
                }
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Timeout"))
                {
				    translator.PushTORVILORRenveVanHelperADS_FAILED(L, global::TORVILOR.RenveVanHelper.ADS_FAILED.Timeout);
                }
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Cooldown"))
                {
				    translator.PushTORVILORRenveVanHelperADS_FAILED(L, global::TORVILOR.RenveVanHelper.ADS_FAILED.Cooldown);
                }
                else
                {
                    return LuaAPI.luaL_error(L, "invalid string for TORVILOR.RenveVanHelper.ADS_FAILED!");
                }
				return 1;
            }
            else
            {
                return LuaAPI.luaL_error(L, "invalid lua type for TORVILOR.RenveVanHelper.ADS_FAILED! Expect number or string, got + " +  lua_type);
            }
		}
    }
}

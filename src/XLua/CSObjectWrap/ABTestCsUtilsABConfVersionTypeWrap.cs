using System;
using UnityEngine;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    public class ABTestCsUtilsABConfVersionTypeWrap 
    {
		#if (UNITY_EDITOR || XLUA_GENERAL)
		private static lua_CSFunction cachedCastFrom = null;
		#endif
        public ABTestCsUtilsABConfVersionTypeWrap()
		{
		}
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(global::ABTestCsUtils.ABConfVersionType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(global::ABTestCsUtils.ABConfVersionType), L, translator, null, null, null, null, null);

			Utils.BeginClassRegister(typeof(global::ABTestCsUtils.ABConfVersionType), L, null, 9, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "AType", global::ABTestCsUtils.ABConfVersionType.AType);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "BType", global::ABTestCsUtils.ABConfVersionType.BType);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CType", global::ABTestCsUtils.ABConfVersionType.CType);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DType", global::ABTestCsUtils.ABConfVersionType.DType);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "EType", global::ABTestCsUtils.ABConfVersionType.EType);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "FType", global::ABTestCsUtils.ABConfVersionType.FType);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "OldUserType", global::ABTestCsUtils.ABConfVersionType.OldUserType);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "NoneType", global::ABTestCsUtils.ABConfVersionType.NoneType);
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
			Utils.EndClassRegister(typeof(global::ABTestCsUtils.ABConfVersionType), L, translator);
		}

		
		
		
		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
		{
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if(lua_type == LuaTypes.LUA_TNUMBER)
            {
				translator.PushABTestCsUtilsABConfVersionType(L, (global::ABTestCsUtils.ABConfVersionType)LuaAPI.xlua_tointeger(L, 1));
                return 1;
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                if(LuaAPI.xlua_is_eq_str(L, 1, "AType"))
                {
				    translator.PushABTestCsUtilsABConfVersionType(L, global::ABTestCsUtils.ABConfVersionType.AType);
                }
				else if(LuaAPI.xlua_is_eq_str(L, 1, "BType"))
                {
				    translator.PushABTestCsUtilsABConfVersionType(L, global::ABTestCsUtils.ABConfVersionType.BType);
                }
				else if(LuaAPI.xlua_is_eq_str(L, 1, "CType"))
                {
				    translator.PushABTestCsUtilsABConfVersionType(L, global::ABTestCsUtils.ABConfVersionType.CType);
                }
				else if(LuaAPI.xlua_is_eq_str(L, 1, "DType"))
                {
				    translator.PushABTestCsUtilsABConfVersionType(L, global::ABTestCsUtils.ABConfVersionType.DType);
                }
				else if(LuaAPI.xlua_is_eq_str(L, 1, "EType"))
                {
				    translator.PushABTestCsUtilsABConfVersionType(L, global::ABTestCsUtils.ABConfVersionType.EType);
                }
				else if(LuaAPI.xlua_is_eq_str(L, 1, "FType"))
                {
				    translator.PushABTestCsUtilsABConfVersionType(L, global::ABTestCsUtils.ABConfVersionType.FType);
                }
				else if(LuaAPI.xlua_is_eq_str(L, 1, "OldUserType"))
                {
				    translator.PushABTestCsUtilsABConfVersionType(L, global::ABTestCsUtils.ABConfVersionType.OldUserType);
                }
				else if(LuaAPI.xlua_is_eq_str(L, 1, "NoneType"))
                {
				    translator.PushABTestCsUtilsABConfVersionType(L, global::ABTestCsUtils.ABConfVersionType.NoneType);
                }
                else
                {
                    return LuaAPI.luaL_error(L, "invalid string for ABTestCsUtils.ABConfVersionType!");
                }
				return 1;
            }
            else
            {
                return LuaAPI.luaL_error(L, "invalid lua type for ABTestCsUtils.ABConfVersionType! Expect number or string, got + " +  lua_type);
            }
		}
    }
}

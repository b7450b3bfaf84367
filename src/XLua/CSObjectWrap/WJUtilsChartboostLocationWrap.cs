#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using XLua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class WJUtilsChartboostLocationWrap 
    {
		
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(global::WJUtils.ChartboostLocation), L, translator, 0, 0, 0, 0);

			Utils.EndObjectRegister(typeof(global::WJUtils.ChartboostLocation), L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(typeof(global::WJUtils.ChartboostLocation), L, null, 5, 0, 0);
			
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Default", global::WJUtils.ChartboostLocation.Default);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Startup", global::WJUtils.ChartboostLocation.Startup);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "HomeScreen", global::WJUtils.ChartboostLocation.HomeScreen);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LevelComplete", global::WJUtils.ChartboostLocation.LevelComplete);
		    
			
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
			Utils.EndClassRegister(typeof(global::WJUtils.ChartboostLocation), L, translator);
		}

		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                translator.PushWJUtilsChartboostLocation(L, (global::WJUtils.ChartboostLocation)LuaAPI.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if (LuaAPI.xlua_is_eq_str(L, 1, "Default"))
                {
                    translator.PushWJUtilsChartboostLocation(L, global::WJUtils.ChartboostLocation.Default);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Startup"))
                {
                    translator.PushWJUtilsChartboostLocation(L, global::WJUtils.ChartboostLocation.Startup);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "HomeScreen"))
                {
                    translator.PushWJUtilsChartboostLocation(L, global::WJUtils.ChartboostLocation.HomeScreen);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "LevelComplete"))
                {
                    translator.PushWJUtilsChartboostLocation(L, global::WJUtils.ChartboostLocation.LevelComplete);
                }
                
                else
                {
                    return LuaAPI.luaL_error(L, "invalid string for WJUtils.ChartboostLocation!");
                }
            }
            else
            {
                return LuaAPI.luaL_error(L, "invalid lua type for WJUtils.ChartboostLocation! Expect number or string, got + " + lua_type);
            }
            return 1;
		}
		
		
        
	}
	
}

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
    public class LIBIIWJAdUtilsChartboostLevelWrap 
    {
		
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(TORVILOR.WJAdUtils.ChartboostLevel), L, translator, 0, 0, 0, 0);

			Utils.EndObjectRegister(typeof(TORVILOR.WJAdUtils.ChartboostLevel), L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(typeof(TORVILOR.WJAdUtils.ChartboostLevel), L, null, 7, 0, 0);
			
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LEVEL_START_UP", TORVILOR.WJAdUtils.ChartboostLevel.LEVEL_START_UP);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LEVEL_CLICK_PLAY_BUTTON", TORVILOR.WJAdUtils.ChartboostLevel.LEVEL_CLICK_PLAY_BUTTON);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LEVEL_RESUME", TORVILOR.WJAdUtils.ChartboostLevel.LEVEL_RESUME);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LEVEL_PICTURE", TORVILOR.WJAdUtils.ChartboostLevel.LEVEL_PICTURE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LEVEL_LOADING_IN_GAME", TORVILOR.WJAdUtils.ChartboostLevel.LEVEL_LOADING_IN_GAME);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LEVEL_LOADING_OUT_GAME", TORVILOR.WJAdUtils.ChartboostLevel.LEVEL_LOADING_OUT_GAME);
		    
			
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
			Utils.EndClassRegister(typeof(TORVILOR.WJAdUtils.ChartboostLevel), L, translator);
		}

		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                translator.PushLIBIIWJAdUtilsChartboostLevel(L, (TORVILOR.WJAdUtils.ChartboostLevel)LuaAPI.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if (LuaAPI.xlua_is_eq_str(L, 1, "LEVEL_START_UP"))
                {
                    translator.PushLIBIIWJAdUtilsChartboostLevel(L, TORVILOR.WJAdUtils.ChartboostLevel.LEVEL_START_UP);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "LEVEL_CLICK_PLAY_BUTTON"))
                {
                    translator.PushLIBIIWJAdUtilsChartboostLevel(L, TORVILOR.WJAdUtils.ChartboostLevel.LEVEL_CLICK_PLAY_BUTTON);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "LEVEL_RESUME"))
                {
                    translator.PushLIBIIWJAdUtilsChartboostLevel(L, TORVILOR.WJAdUtils.ChartboostLevel.LEVEL_RESUME);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "LEVEL_PICTURE"))
                {
                    translator.PushLIBIIWJAdUtilsChartboostLevel(L, TORVILOR.WJAdUtils.ChartboostLevel.LEVEL_PICTURE);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "LEVEL_LOADING_IN_GAME"))
                {
                    translator.PushLIBIIWJAdUtilsChartboostLevel(L, TORVILOR.WJAdUtils.ChartboostLevel.LEVEL_LOADING_IN_GAME);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "LEVEL_LOADING_OUT_GAME"))
                {
                    translator.PushLIBIIWJAdUtilsChartboostLevel(L, TORVILOR.WJAdUtils.ChartboostLevel.LEVEL_LOADING_OUT_GAME);
                }
                
                else
                {
                    return LuaAPI.luaL_error(L, "invalid string for TORVILOR.WJAdUtils.ChartboostLevel!");
                }
            }
            else
            {
                return LuaAPI.luaL_error(L, "invalid lua type for TORVILOR.WJAdUtils.ChartboostLevel! Expect number or string, got + " + lua_type);
            }
            return 1;
		}
		
		
        
	}
	
}

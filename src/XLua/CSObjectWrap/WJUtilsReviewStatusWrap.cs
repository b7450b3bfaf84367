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
    public class WJUtilsReviewStatusWrap 
    {
		
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(global::WJUtils.ReviewStatus), L, translator, 0, 0, 0, 0);

			Utils.EndObjectRegister(typeof(global::WJUtils.ReviewStatus), L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(typeof(global::WJUtils.ReviewStatus), L, null, 4, 0, 0);
			
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Uninitialized", global::WJUtils.ReviewStatus.Uninitialized);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "NotInReview", global::WJUtils.ReviewStatus.NotInReview);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "InReview", global::WJUtils.ReviewStatus.InReview);
		    
			
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
			Utils.EndClassRegister(typeof(global::WJUtils.ReviewStatus), L, translator);
		}

		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                translator.PushWJUtilsReviewStatus(L, (global::WJUtils.ReviewStatus)LuaAPI.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if (LuaAPI.xlua_is_eq_str(L, 1, "Uninitialized"))
                {
                    translator.PushWJUtilsReviewStatus(L, global::WJUtils.ReviewStatus.Uninitialized);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "NotInReview"))
                {
                    translator.PushWJUtilsReviewStatus(L, global::WJUtils.ReviewStatus.NotInReview);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "InReview"))
                {
                    translator.PushWJUtilsReviewStatus(L, global::WJUtils.ReviewStatus.InReview);
                }
                
                else
                {
                    return LuaAPI.luaL_error(L, "invalid string for WJUtils.ReviewStatus!");
                }
            }
            else
            {
                return LuaAPI.luaL_error(L, "invalid lua type for WJUtils.ReviewStatus! Expect number or string, got + " + lua_type);
            }
            return 1;
		}
		
		
        
	}
	
}

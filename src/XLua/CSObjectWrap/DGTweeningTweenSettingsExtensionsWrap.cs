#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
namespace XLua.CSObjectWrap
{
    using System;
	using XLua;
	
    public class DGTweeningTweenSettingsExtensionsWrap 
    {
        private static XLua.LuaDLL.lua_CSFunction callbackFunction;
		
		
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(DG.Tweening.TweenSettingsExtensions), L, translator, 0, 0, 0, 0, -1);
			
			Utils.EndObjectRegister(typeof(DG.Tweening.TweenSettingsExtensions), L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(typeof(DG.Tweening.TweenSettingsExtensions), L, __CreateInstance, 1, 0, 0);
			
			Utils.EndClassRegister(typeof(DG.Tweening.TweenSettingsExtensions), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaAPI.luaL_error(L, "DG.Tweening.TweenSettingsExtensions does not have a constructor!");
        }
		
		
		
		
    }
}
#endif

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
    public class AssetBundleBrowserAssetBundlePackerGameDownloaderemStateWrap 
    {
		
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState), L, translator, 0, 0, 0, 0);

			Utils.EndObjectRegister(typeof(AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState), L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(typeof(AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState), L, null, 12, 0, 0);
			
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "None", AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.None);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "VerifyURL", AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.VerifyURL);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DownloadManifeset", AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.DownloadManifeset);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DownloadAssetBundle", AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.DownloadAssetBundle);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CopyCacheFile", AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.CopyCacheFile);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Dispose", AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.Dispose);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Completed", AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.Completed);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Failed", AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.Failed);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Cancel", AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.Cancel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Abort", AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.Abort);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Max", AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.Max);
		    
			
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
			Utils.EndClassRegister(typeof(AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState), L, translator);
		}

		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                translator.PushAssetBundleBrowserAssetBundlePackerGameDownloaderemState(L, (AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState)LuaAPI.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if (LuaAPI.xlua_is_eq_str(L, 1, "None"))
                {
                    translator.PushAssetBundleBrowserAssetBundlePackerGameDownloaderemState(L, AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.None);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "VerifyURL"))
                {
                    translator.PushAssetBundleBrowserAssetBundlePackerGameDownloaderemState(L, AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.VerifyURL);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "DownloadManifeset"))
                {
                    translator.PushAssetBundleBrowserAssetBundlePackerGameDownloaderemState(L, AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.DownloadManifeset);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "DownloadAssetBundle"))
                {
                    translator.PushAssetBundleBrowserAssetBundlePackerGameDownloaderemState(L, AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.DownloadAssetBundle);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "CopyCacheFile"))
                {
                    translator.PushAssetBundleBrowserAssetBundlePackerGameDownloaderemState(L, AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.CopyCacheFile);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Dispose"))
                {
                    translator.PushAssetBundleBrowserAssetBundlePackerGameDownloaderemState(L, AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.Dispose);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Completed"))
                {
                    translator.PushAssetBundleBrowserAssetBundlePackerGameDownloaderemState(L, AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.Completed);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Failed"))
                {
                    translator.PushAssetBundleBrowserAssetBundlePackerGameDownloaderemState(L, AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.Failed);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Cancel"))
                {
                    translator.PushAssetBundleBrowserAssetBundlePackerGameDownloaderemState(L, AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.Cancel);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Abort"))
                {
                    translator.PushAssetBundleBrowserAssetBundlePackerGameDownloaderemState(L, AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.Abort);
                }
                
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Max"))
                {
                    translator.PushAssetBundleBrowserAssetBundlePackerGameDownloaderemState(L, AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.Max);
                }
                
                else
                {
                    return LuaAPI.luaL_error(L, "invalid string for AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState!");
                }
            }
            else
            {
                return LuaAPI.luaL_error(L, "invalid lua type for AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState! Expect number or string, got + " + lua_type);
            }
            return 1;
		}
		
		
        
	}
	
}

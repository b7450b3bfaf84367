/*
 * Exposes the closed generic type AssetBundleBaseGameManager<AssetBundleManager> to Lua through
 * xLua. __Register fills the instance tables with methods, property getters and setters, and fills
 * a class table with the constructor and one static method, each entry pointing at a static
 * callback in this class. When a script uses one of them, the callback gets only the Lua state
 * pointer. It looks up the ObjectTranslatorExtensions for that state, reads self from stack index
 * 1 and the arguments after it, calls the real member, pushes the result and returns how many
 * values it pushed. Nothing is kept here between calls, and any C# exception is caught and raised
 * in Lua as an error carrying its text.
 */
using System;
using System.Collections.Generic;
using XLua;
using AssetBundleBrowser.AssetBundlePacker;
using UnityEngine.SceneManagement;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    /// <summary>
    /// Bridge class whose callbacks all have the shape int f(IntPtr L), so they can be registered
    /// as lua_CSFunction; each one reads its inputs from the Lua stack rather than from C#
    /// parameters.
    /// </summary>
    public class AssetBundleBrowserAssetBundlePackerAssetBundleBaseGameManager_1_AssetBundleBrowserAssetBundlePackerAssetBundleManager_Wrap
    {
        
        /// <summary>
        /// The wrapper has no fields, and __Register and every callback are static, so nothing
        /// shown here needs an instance of this class.
        /// </summary>
        public AssetBundleBrowserAssetBundlePackerAssetBundleBaseGameManager_1_AssetBundleBrowserAssetBundlePackerAssetBundleManager_Wrap()
        {
		}
		
		
        
		/// <summary>
		/// Registers the wrapped type on Lua state L. Instance members go between
		/// BeginObjectRegister and EndObjectRegister, and class-level members between
		/// BeginClassRegister and EndClassRegister. Each Begin must be closed by its End in this
		/// order, because the RegisterFunc calls in between add to the tables that the Begin call
		/// opened.
		/// </summary>
		public static void __Register(System.IntPtr L)
        {
			// The pool maps a Lua state to its translator; every callback below repeats this
			// lookup because it is static and receives only L.
			ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
			// Only this exact closed construction, with AssetBundleManager as the type argument,
			// is covered by this registration.
			System.Type type = typeof(AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>);
			// The counts are 0 metamethods, 13 methods, 9 getters and 5 setters, matching the
			// RegisterFunc calls that follow; when a member is added or removed, keep the matching
			// count in step.
			Utils.BeginObjectRegister(type, L, translator, 0, 13, 9, 5);

			// Methods go into the METHOD_IDX table, so Lua calls them with colon syntax, for
			// example mgr:HasAsset("hero"), which puts mgr at stack index 1 where every instance
			// callback expects self.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "WaitForLaunch", _m_WaitForLaunch);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HasAsset", _m_HasAsset);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadAsset", _m_LoadAsset);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadAssetAsync", _m_LoadAssetAsync);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckIsSceneReady", _m_CheckIsSceneReady);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadSceneAsync", _m_LoadSceneAsync);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsExist", _m_IsExist);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsAssetExist", _m_IsAssetExist);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsSceneExist", _m_IsSceneExist);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FindAllAssetNames", _m_FindAllAssetNames);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FindAllAssetBundleNameByAsset", _m_FindAllAssetBundleNameByAsset);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FindAssetBundleNameByScene", _m_FindAssetBundleNameByScene);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FindAllAssetBundleFilesNameByPackage", _m_FindAllAssetBundleFilesNameByPackage);
			
			
			// Getters are keyed by property name; reading mgr.IsReady in Lua runs _g_get_IsReady
			// with the object at index 1.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsReady", _g_get_IsReady);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsFailed", _g_get_IsFailed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ErrorCode", _g_get_ErrorCode);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MainManifest", _g_get_MainManifest);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ResourcesManifest", _g_get_ResourcesManifest);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ResourcesPackages", _g_get_ResourcesPackages);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ResRoot", _g_get_ResRoot);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GamePackName", _g_get_GamePackName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Version", _g_get_Version);
			
			// Only five of the nine readable properties get a setter here. IsFailed, MainManifest,
			// ResourcesPackages and ResRoot have none, so Lua can read them but not assign them.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsReady", _s_set_IsReady);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ErrorCode", _s_set_ErrorCode);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ResourcesManifest", _s_set_ResourcesManifest);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "GamePackName", _s_set_GamePackName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Version", _s_set_Version);
            
			// Closes the instance registration opened by BeginObjectRegister, so it has to come
			// after the last METHOD, GETTER and SETTER registration.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Opens the class table, and calling that table from Lua creates instances through
		    // __CreateInstance; static members are registered here instead of in the instance
		    // tables so they are reached on the type itself.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
			// ShouldFallbackFromMain is static, so it sits in the CLS_IDX table and is called with
			// dot syntax on the type, with no object on the stack.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShouldFallbackFromMain", _m_ShouldFallbackFromMain_xlua_st_);
			
			
            // Finishes the class table; it must follow the last CLS_IDX registration.
            Utils.EndClassRegister(type, L, translator);
        }
		
        
        /// <summary>
        /// MonoPInvokeCallback marks the method as one that native Lua code calls back into, which
        /// ahead-of-time builds such as IL2CPP require for static methods handed to native code.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                
                // When Lua calls the class table, the table itself arrives as the first stack
                // value, so a count of exactly 1 means no constructor arguments. For example T()
                // gives a count of 1 and a new object, while T(5) gives 2 and falls through to the
                // invalid-arguments error below.
                if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_ret = new AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>();
                    // The translator pushes a Lua reference to the new object, and returning 1
                    // tells Lua that one result is on the stack.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Catching here keeps a C# exception from escaping into the native Lua caller; the
                // script instead sees a Lua error whose message starts with "c# exception:"
                // followed by the exception text.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count check fails without throwing.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> constructor!");
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_WaitForLaunch(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
            
                // FastGetCSObj reads the object at index 1, and the explicit cast throws if that
                // slot holds an object of another type; the catch below reports that as a Lua
                // error. A dot call such as mgr.WaitForLaunch() does not put the object at index
                // 1, so the call fails.
                AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    // The result is a plain bool, pushed with lua_pushboolean so Lua receives true
                    // or false directly.
                    bool gen_ret = gen_to_be_invoked.WaitForLaunch(  );
                    XLua.LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    // One value was pushed, so one result is returned to Lua.
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_HasAsset(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
            
                AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                // Argument 2 is read as a string with no type check first, unlike LoadSceneAsync,
                // which tests the argument type before choosing an overload.
                string _assetName = LuaAPI.lua_tostring(L, 2);
                
                {
                    
                    // Any exception thrown inside HasAsset, not only a bad argument, is turned
                    // into a Lua error by the catch below.
                    bool gen_ret = gen_to_be_invoked.HasAsset( _assetName );
                    XLua.LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ShouldFallbackFromMain_xlua_st_(System.IntPtr L)
        {
            try {
            
            
                // There is no self here, so the arguments start at index 1 instead of 2, and no
                // translator is needed because both inputs are strings and the result is a bool. A
                // colon call on the class would put the class table at index 1 and shift both
                // names by one slot.
                string _packageName = LuaAPI.lua_tostring(L, 1);
                string _bundleName = LuaAPI.lua_tostring(L, 2);
                {
                    
                    // Static members of a generic class belong to each closed type, so this call
                    // goes to the AssetBundleManager construction.
                    bool gen_ret = AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>.ShouldFallbackFromMain( _packageName, _bundleName );
                    XLua.LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadAsset(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
            
                AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                // The type comes from index 2 through GetObject with System.Type as the target, so
                // a script passes a C# type object, for example typeof(CS.UnityEngine.GameObject),
                // followed by the asset name at index 3.
                System.Type _type = (System.Type)translator.GetObject(L, 2, typeof(System.Type));
                string _name = LuaAPI.lua_tostring(L, 3);
                
                {
                    
                    // The result is declared as UnityEngine.Object and is pushed through the
                    // translator, because object results cannot use the primitive push calls that
                    // the bool methods use.
                    UnityEngine.Object gen_ret = gen_to_be_invoked.LoadAsset( _type, _name );
                    translator.Push(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadAssetAsync(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
            
                AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                // Same argument layout as LoadAsset: self, then a System.Type, then the asset
                // name.
                System.Type _type = (System.Type)translator.GetObject(L, 2, typeof(System.Type));
                string _name = LuaAPI.lua_tostring(L, 3);
                
                {
                    
                    // The callback returns as soon as LoadAssetAsync hands back the
                    // AssetBundleRequest; that request object is what Lua receives.
                    UnityEngine.AssetBundleRequest gen_ret = gen_to_be_invoked.LoadAssetAsync( _type, _name );
                    translator.Push(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CheckIsSceneReady(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
            
                AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                // The scene name at index 2 is read the same way as the asset names above.
                string _sceneName = LuaAPI.lua_tostring(L, 2);
                
                {
                    
                    // The ready check comes back as a bool, so it is pushed as a Lua boolean.
                    bool gen_ret = gen_to_be_invoked.CheckIsSceneReady( _sceneName );
                    XLua.LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadSceneAsync(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
			
			    // The count includes self, so it is one more than the arguments written in Lua;
			    // mgr:LoadSceneAsync("Level") gives 2.
			    int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Picks the two-parameter overload when there are three stack values, the name is
                // a string or nil, and index 3 can become a LoadSceneMode. For example
                // mgr:LoadSceneAsync("Level",
                // CS.UnityEngine.SceneManagement.LoadSceneMode.Additive) has a count of 3 and
                // lands here.
                if(gen_param_count == 3&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& translator.Assignable<UnityEngine.SceneManagement.LoadSceneMode>(L, 3)) 
                {
                    AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                    string _sceneName = LuaAPI.lua_tostring(L, 2);
                    // Assignable has already checked index 3, so Get converts it into the enum
                    // through the translator.
                    UnityEngine.SceneManagement.LoadSceneMode _mode;translator.Get(L, 3, out _mode);
                    
                    {
                        
                        // The AsyncOperation is pushed back to Lua as the single result.
                        UnityEngine.AsyncOperation gen_ret = gen_to_be_invoked.LoadSceneAsync( _sceneName, _mode );
                        translator.Push(L, gen_ret);
                            
                        
                        
                        
                        return 1;
                    }
                }
                // Picks the one-parameter overload when only self and the name are on the stack; a
                // nil name passes this check just as it does above. A number, as in
                // mgr:LoadSceneAsync(42), or four stack values match neither branch.
                if(gen_param_count == 2&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) 
                {
                    AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                    string _sceneName = LuaAPI.lua_tostring(L, 2);
                    
                    {
                        
                        UnityEngine.AsyncOperation gen_ret = gen_to_be_invoked.LoadSceneAsync( _sceneName );
                        translator.Push(L, gen_ret);
                            
                        
                        
                        
                        return 1;
                    }
                }
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when neither overload matched; unlike the catch, this message names the
            // method and reports invalid arguments.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>.LoadSceneAsync!");
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsExist(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
            
                AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                // IsExist, IsAssetExist and IsSceneExist share the same shape: self, one string at
                // index 2 and one bool result.
                string _name = LuaAPI.lua_tostring(L, 2);
                
                {
                    
                    bool gen_ret = gen_to_be_invoked.IsExist( _name );
                    XLua.LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsAssetExist(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
            
                AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                string _name = LuaAPI.lua_tostring(L, 2);
                
                {
                    
                    // Only the method called differs from IsExist; the stack handling is the same.
                    bool gen_ret = gen_to_be_invoked.IsAssetExist( _name );
                    XLua.LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsSceneExist(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
            
                AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                string _name = LuaAPI.lua_tostring(L, 2);
                
                {
                    
                    // Same shape as the two checks above, with the bool pushed as the only result.
                    bool gen_ret = gen_to_be_invoked.IsSceneExist( _name );
                    XLua.LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_FindAllAssetNames(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
            
                AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                // The partial name is passed through as given; how it is matched is decided inside
                // FindAllAssetNames.
                string _partialName = LuaAPI.lua_tostring(L, 2);
                
                {
                    
                    string[] gen_ret = gen_to_be_invoked.FindAllAssetNames( _partialName );
                    // An array has no primitive push call, so the translator pushes the string[]
                    // as an object value.
                    translator.Push(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_FindAllAssetBundleNameByAsset(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
            
                AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                string _asset = LuaAPI.lua_tostring(L, 2);
                
                {
                    
                    // Same as FindAllAssetNames: one string in, a string[] pushed through the
                    // translator.
                    string[] gen_ret = gen_to_be_invoked.FindAllAssetBundleNameByAsset( _asset );
                    translator.Push(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_FindAssetBundleNameByScene(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
            
                AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                string _scene = LuaAPI.lua_tostring(L, 2);
                
                {
                    
                    string gen_ret = gen_to_be_invoked.FindAssetBundleNameByScene( _scene );
                    // A single string result is pushed with lua_pushstring, unlike the array and
                    // list results, which go through the translator.
                    LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_FindAllAssetBundleFilesNameByPackage(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
            
                AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                string _packageName = LuaAPI.lua_tostring(L, 2);
                
                {
                    
                    // The result is a List<string>, a different collection type from the string[]
                    // of the two Find methods above, and it is pushed the same way.
                    System.Collections.Generic.List<string> gen_ret = gen_to_be_invoked.FindAllAssetBundleFilesNameByPackage( _packageName );
                    translator.Push(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        /// <summary>
        /// Getters push one value and return 1 after the try. Lua passes the indexed object to the
        /// getter, so it is again at index 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsReady(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                
                    AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                    // IsReady is a bool and pairs with _s_set_IsReady below.
                    XLua.LuaDLL.Lua.lua_pushboolean(L, gen_to_be_invoked.IsReady);
                
                
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsFailed(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                
                    AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                    // No setter is registered for IsFailed, so Lua can read it but not assign it.
                    XLua.LuaDLL.Lua.lua_pushboolean(L, gen_to_be_invoked.IsFailed);
                
                
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ErrorCode(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                
                    AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                    // ErrorCode is an emErrorCode enum, so it is pushed through the translator
                    // rather than with a primitive push.
                    translator.Push(L, gen_to_be_invoked.ErrorCode);
			    
			    
                
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MainManifest(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                
                    AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                    // MainManifest has a getter but no registered setter.
                    translator.Push(L, gen_to_be_invoked.MainManifest);
			    
			    
                
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ResourcesManifest(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                
                    AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                    // This getter pairs with _s_set_ResourcesManifest, which only accepts a
                    // ResourcesManifest object.
                    translator.Push(L, gen_to_be_invoked.ResourcesManifest);
			    
			    
                
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ResourcesPackages(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                
                    AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                    // ResourcesPackages is also read-only from Lua, because no setter entry exists
                    // for it.
                    translator.Push(L, gen_to_be_invoked.ResourcesPackages);
			    
			    
                
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ResRoot(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                
                    AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                    // ResRoot is a string pushed with lua_pushstring, and no setter is registered
                    // for it.
                    LuaAPI.lua_pushstring(L, gen_to_be_invoked.ResRoot);
                
                
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_GamePackName(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                
                    AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                    // Pairs with _s_set_GamePackName, which writes a string back from index 2.
                    LuaAPI.lua_pushstring(L, gen_to_be_invoked.GamePackName);
                
                
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Version(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                
                    AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                    // Version is a uint, so it uses xlua_pushuint, and the setter uses
                    // xlua_touint. A value such as 3000000000 exceeds int.MaxValue (2147483647),
                    // so the int push calls could not take it without a conversion.
                    LuaAPI.xlua_pushuint(L, gen_to_be_invoked.Version);
                
                
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Setters receive the object at index 1 and the new value at index 2; they push nothing
        /// and so return 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_IsReady(System.IntPtr L)
        {
		    try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truth rules, where only nil and false give false, so
                // mgr.IsReady = 0 sets IsReady to true.
                gen_to_be_invoked.IsReady = XLua.LuaDLL.Lua.lua_toboolean(L, 2);
            
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ErrorCode(System.IntPtr L)
        {
		    try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                // Get converts index 2 into the enum before the assignment. If that conversion
                // throws, the assignment is never reached, so ErrorCode keeps its old value and
                // the catch reports the error.
                AssetBundleBrowser.AssetBundlePacker.emErrorCode gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.ErrorCode = gen_value;
            
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ResourcesManifest(System.IntPtr L)
        {
		    try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                // The value is fetched as an object and then cast, so a value of another type
                // makes the cast throw, and the catch turns that into a Lua error.
                gen_to_be_invoked.ResourcesManifest = (AssetBundleBrowser.AssetBundlePacker.ResourcesManifest)translator.GetObject(L, 2, typeof(AssetBundleBrowser.AssetBundlePacker.ResourcesManifest));
            
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_GamePackName(System.IntPtr L)
        {
		    try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                // The new name is read from index 2 as a string with no type check first.
                gen_to_be_invoked.GamePackName = LuaAPI.lua_tostring(L, 2);
            
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_Version(System.IntPtr L)
        {
		    try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager> gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>)translator.FastGetCSObj(L, 1);
                // Reads the value with xlua_touint to match the xlua_pushuint getter, so Version
                // goes in and out as a uint.
                gen_to_be_invoked.Version = LuaAPI.xlua_touint(L, 2);
            
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}

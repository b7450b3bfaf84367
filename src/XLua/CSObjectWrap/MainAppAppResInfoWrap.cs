/*
 * Exposes MainApp.AppResInfo to Lua through xLua. __Register builds a per-object metatable that
 * maps ten field names to getter and setter callbacks, then builds a class table whose constructor
 * is __CreateInstance. Every callback first finds the ObjectTranslator for the calling Lua state
 * and reads the target instance from stack slot 1. A getter then pushes one field and returns 1; a
 * setter assigns slot 2 to the field and returns 0. A managed exception in any callback is caught
 * and turned into a Lua error with luaL_error.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
using System;
using System.Collections.Generic;
using XLua;
using System.Collections.Generic;
using XLua;
namespace XLua.CSObjectWrap
{
    /// <summary>
    /// All callbacks are static and take only the Lua state, so the class holds no state of its
    /// own.
    /// </summary>
    public class MainAppAppResInfoWrap
    {
		
        /// <summary>
        /// The constructor does nothing, because registration and every callback are static.
        /// </summary>
        public MainAppAppResInfoWrap()
        {
        }
        
		
        
        /// <summary>
        /// Has to run against a Lua state before Lua code reads or writes fields of an AppResInfo
        /// object, because that is when the name-to-callback tables are filled in.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(MainApp.AppResInfo);
			// In xLua the last two counts are the getter and setter counts. They are 10 and 10 to
			// match the ten GETTER_IDX and ten SETTER_IDX registrations below, so adding or
			// removing a field means changing both these numbers and the registration lines.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 10, 10);
			
			// Each entry is keyed by the Lua field name. A read such as info.version in Lua is
			// sent to _g_get_version, with the object in slot 1.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "version", _g_get_version);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "minMainVersion", _g_get_minMainVersion);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "md5_AssetBundle", _g_get_md5_AssetBundle);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "md5_ResourcesManifest_cfg", _g_get_md5_ResourcesManifest_cfg);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "icon", _g_get_icon);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "adPic", _g_get_adPic);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "url_prefix", _g_get_url_prefix);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ab_urlprefix", _g_get_ab_urlprefix);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "showName", _g_get_showName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "purchase_type", _g_get_purchase_type);
            
			// A write such as info.version = 3 in Lua is sent to _s_set_version, with the object
			// in slot 1 and the new value in slot 2.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "version", _s_set_version);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "minMainVersion", _s_set_minMainVersion);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "md5_AssetBundle", _s_set_md5_AssetBundle);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "md5_ResourcesManifest_cfg", _s_set_md5_ResourcesManifest_cfg);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "icon", _s_set_icon);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "adPic", _s_set_adPic);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "url_prefix", _s_set_url_prefix);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ab_urlprefix", _s_set_ab_urlprefix);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "showName", _s_set_showName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "purchase_type", _s_set_purchase_type);
			
			
			// Every optional handler is passed as null, so the getter and setter names registered
			// above are the only ones this call adds.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Registers __CreateInstance as the creator, so calling the class table from Lua
		    // builds a new instance. The trailing 0, 0 registers no static getters or setters.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		/// <summary>
		/// Lua calls this with the class table in slot 1, so a stack height of exactly 1 means no
		/// constructor arguments were given. For example, MainApp.AppResInfo() gives a top of 1 and
		/// builds an object, while MainApp.AppResInfo(5) gives a top of 2 and falls through to the
		/// invalid-arguments error.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					MainApp.AppResInfo gen_ret = new MainApp.AppResInfo();
					// Push wraps the new instance as Lua userdata. Returning 1 tells Lua that one
					// result is on the stack.
					translator.Push(L, gen_ret);
					
					return 1;
				}
				
			}
			catch(Exception gen_e) {
				// An exception thrown by the constructor or by Push is reported to Lua as an error
				// carrying the exception text, instead of unwinding through native code.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reached only when the argument count is not 1.
            return LuaAPI.luaL_error(L, "invalid arguments to MainApp.AppResInfo constructor!");
            
        }
        
		
		
		/// <summary>
		/// The getters share one pattern. If slot 1 does not hold an AppResInfo, the cast or the
		/// field access throws, and the catch turns that into a Lua error instead of returning a
		/// value.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_version(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                // The field is pushed as a 64-bit integer, and _s_set_version reads it back with
                // lua_toint64, so reads and writes keep the same width.
                LuaAPI.lua_pushint64(L, gen_to_be_invoked.version);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_minMainVersion(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                // String fields go through lua_pushstring, and the matching setter reads them back
                // with lua_tostring.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.minMainVersion);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_md5_AssetBundle(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.md5_AssetBundle);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_md5_ResourcesManifest_cfg(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.md5_ResourcesManifest_cfg);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_icon(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                // icon is not a primitive or a string, so it is pushed through the translator's
                // general Push rather than a typed LuaAPI call.
                translator.Push(L, gen_to_be_invoked.icon);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_adPic(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                // adPic holds a List<MainApp.AdPicInfo>, as the cast in _s_set_adPic shows. It is
                // pushed through the translator's general Push like icon.
                translator.Push(L, gen_to_be_invoked.adPic);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_url_prefix(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.url_prefix);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ab_urlprefix(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.ab_urlprefix);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_showName(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.showName);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_purchase_type(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                // Pushed with xlua_pushinteger, which pairs with the xlua_tointeger read in
                // _s_set_purchase_type.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.purchase_type);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
		
        
		
        
        /// <summary>
        /// The setters share one pattern: the object is in slot 1, the new value in slot 2, and 0
        /// is returned because an assignment gives no results to Lua. A failure in either step
        /// becomes a Lua error through the catch.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_version(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                // lua_toint64 converts slot 2 to the 64-bit value stored in version.
                gen_to_be_invoked.version = LuaAPI.lua_toint64(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_minMainVersion(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                // The same lua_tostring read is used by every string setter below.
                gen_to_be_invoked.minMainVersion = LuaAPI.lua_tostring(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_md5_AssetBundle(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.md5_AssetBundle = LuaAPI.lua_tostring(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_md5_ResourcesManifest_cfg(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.md5_ResourcesManifest_cfg = LuaAPI.lua_tostring(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_icon(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                // GetObject converts the Lua value in slot 2 to the requested type, and the cast
                // then checks the result. A value that is not an IconInfo throws, and the catch
                // reports it as a Lua error.
                gen_to_be_invoked.icon = (MainApp.IconInfo)translator.GetObject(L, 2, typeof(MainApp.IconInfo));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_adPic(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                // The value in slot 2 goes through the same GetObject and cast as icon, this time
                // to List<MainApp.AdPicInfo>.
                gen_to_be_invoked.adPic = (System.Collections.Generic.List<MainApp.AdPicInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<MainApp.AdPicInfo>));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_url_prefix(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.url_prefix = LuaAPI.lua_tostring(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ab_urlprefix(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.ab_urlprefix = LuaAPI.lua_tostring(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_showName(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.showName = LuaAPI.lua_tostring(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_purchase_type(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MainApp.AppResInfo gen_to_be_invoked = (MainApp.AppResInfo)translator.FastGetCSObj(L, 1);
                // xlua_tointeger reads slot 2 as an integer, the counterpart of the
                // xlua_pushinteger used in the getter.
                gen_to_be_invoked.purchase_type = LuaAPI.xlua_tointeger(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}

/*
 * Exposes WJApplication to Lua scripts through xLua. __Register fills the object method table and
 * a class table holding a constructor and the static AppInstance getter, and each other function
 * here is a lua_CSFunction those tables point at. Each callback looks up the ObjectTranslator
 * bound to the Lua state and reads its arguments from fixed stack slots, with slot 1 holding the
 * target object for instance members. It then calls into WJApplication and returns how many values
 * it pushed. A C# exception is turned into a Lua error whose text starts with "c# exception:".
 */
using System;

using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class WJApplicationWrap
    {
        /// <summary>
        /// Needs the state's translator to be findable in ObjectTranslatorPool, since every
        /// registration call takes it. Object members go between BeginObjectRegister and
        /// EndObjectRegister and static members between BeginClassRegister and EndClassRegister, so
        /// a new member has to sit inside the matching pair.
        /// </summary>
        public static void __Register(IntPtr L)
        {
			ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
			System.Type type = typeof(WJApplication);
			// The 0, 7, 0, 0 figures line up with what follows: seven METHOD_IDX entries and no
			// getters or setters.
			Utils.BeginObjectRegister(type, L, translator, 0, 7, 0, 0);
			
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Native_Callback", _m_Native_Callback);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ApplicationDidEnterBackground", _m_ApplicationDidEnterBackground);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ApplicationWillEnterForeground", _m_ApplicationWillEnterForeground);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnMoreGameEvent", _m_OnMoreGameEvent);
			// The three event functions are placed in the method table too, so Lua reaches them as
			// ordinary methods that take a "+" or "-" marker and a handler.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "onApplicationDidEnterBackground", _e_onApplicationDidEnterBackground);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "onApplicationWillEnterForeground", _e_onApplicationWillEnterForeground);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "onMoreGameEventCallback", _e_onMoreGameEventCallback);
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // __CreateInstance becomes the constructor reached through the class table; the second
		    // figure, 1, matches the single static getter registered next.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 0);
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "AppInstance", _g_get_AppInstance);
            
			
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Only the no-argument form is accepted. A stack depth of exactly 1 means nothing beyond
        /// the first slot was passed; any other depth falls through to the "invalid arguments"
        /// error. On success the new object is the one value left for Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
				ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					WJApplication gen_ret = new WJApplication();
					if(translator!=null)
					{
						translator.Push(L, gen_ret);
					}
					else
					{
						translator.Push(L, gen_ret);
					}
					return 1;
				}
				
			}
			catch(Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to WJApplication constructor!");
            
        }
        
        
        /// <summary>
        /// Slot 1 is cast to WJApplication and slot 2 is read with lua_tostring, which in Lua also
        /// turns a number into its text form, so passing 42 delivers "42". Nothing is pushed, so
        /// Lua sees no return value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Native_Callback(RealStatePtr L)
        {
            try {
			    ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
            
                WJApplication gen_to_be_invoked = (WJApplication)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    string txt = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.Native_Callback( txt );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads only the target in slot 1; extra Lua arguments are ignored and no values are
        /// returned to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ApplicationDidEnterBackground(RealStatePtr L)
        {
            try {
			    ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
            
                WJApplication gen_to_be_invoked = (WJApplication)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.ApplicationDidEnterBackground(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as the background entry point: slot 1 is the target, nothing else is read,
        /// nothing is pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ApplicationWillEnterForeground(RealStatePtr L)
        {
            try {
			    ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
            
                WJApplication gen_to_be_invoked = (WJApplication)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.ApplicationWillEnterForeground(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// The second argument goes through translator.Get, the translator's general conversion to
        /// WJApplication.MoreGameEvent, rather than a direct stack read like the string in
        /// Native_Callback.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnMoreGameEvent(RealStatePtr L)
        {
            try {
			    ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
            
                WJApplication gen_to_be_invoked = (WJApplication)translator.FastGetCSObj(L, 1);
            
            
            
                WJApplication.MoreGameEvent _gameAction;translator.Get(L, 2, out _gameAction);
                {
                    
                    gen_to_be_invoked.OnMoreGameEvent( _gameAction );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        
        
        /// <summary>
        /// Registered as a static getter, so no object is read from the stack. The current
        /// WJApplication.AppInstance value is pushed, and the 1 returned tells Lua one result is on
        /// the stack.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_AppInstance(RealStatePtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
			    if(translator!=null)
                {
				    translator.Push(L, WJApplication.AppInstance);
                }
                else
                {
                    translator.Push(L, WJApplication.AppInstance);
                }
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        
        /// <summary>
        /// Expects exactly three stack values: the target in slot 1, "+" or "-" in slot 2 and the
        /// handler in slot 3. The delegate is fetched before the count is checked, so a missing or
        /// unconvertible slot 3 fails with the "#3 need" message whatever the count.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_onApplicationDidEnterBackground(RealStatePtr L)
        {
		    try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                WJApplication gen_to_be_invoked = (WJApplication)translator.FastGetCSObj(L, 1);
                WJApplication.OnApplicationDidEnterBackground gen_delegate = translator.GetDelegate<WJApplication.OnApplicationDidEnterBackground>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need WJApplication.OnApplicationDidEnterBackground!");
                }
                if (gen_param_count == 3)
                {
                    
                        // "+" subscribes and "-" unsubscribes. Any other marker skips both
                        // branches and reaches the "invalid arguments" error below.
                        if (LuaAPI.xlua_is_eq_str(L, 2, "+"))
                        {
                            gen_to_be_invoked.onApplicationDidEnterBackground += gen_delegate;
                            return 0;
                        }
                        if (LuaAPI.xlua_is_eq_str(L, 2, "-"))
                        {
                            gen_to_be_invoked.onApplicationDidEnterBackground -= gen_delegate;
                            return 0;
                        }
                    
                }
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            LuaAPI.luaL_error(L, "invalid arguments to WJApplication.onApplicationDidEnterBackground!");
            return 0;
        }
        
        /// <summary>
        /// Same add/remove protocol as the background event, bound to
        /// onApplicationWillEnterForeground with the OnApplicationWillEnterForeground delegate
        /// type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_onApplicationWillEnterForeground(RealStatePtr L)
        {
		    try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                WJApplication gen_to_be_invoked = (WJApplication)translator.FastGetCSObj(L, 1);
                WJApplication.OnApplicationWillEnterForeground gen_delegate = translator.GetDelegate<WJApplication.OnApplicationWillEnterForeground>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need WJApplication.OnApplicationWillEnterForeground!");
                }
                if (gen_param_count == 3)
                {
                    
                        if (LuaAPI.xlua_is_eq_str(L, 2, "+"))
                        {
                            gen_to_be_invoked.onApplicationWillEnterForeground += gen_delegate;
                            return 0;
                        }
                        if (LuaAPI.xlua_is_eq_str(L, 2, "-"))
                        {
                            gen_to_be_invoked.onApplicationWillEnterForeground -= gen_delegate;
                            return 0;
                        }
                    
                }
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            LuaAPI.luaL_error(L, "invalid arguments to WJApplication.onApplicationWillEnterForeground!");
            return 0;
        }
        
        /// <summary>
        /// Same protocol again for onMoreGameEventCallback. For example, a stack of (app, "-", fn)
        /// with fn convertible removes that handler and returns 0. A stack of (app, "x", fn) passes
        /// the delegate check but ends in the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_onMoreGameEventCallback(RealStatePtr L)
        {
		    try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                WJApplication gen_to_be_invoked = (WJApplication)translator.FastGetCSObj(L, 1);
                WJApplication.OnMoreGameEventCallback gen_delegate = translator.GetDelegate<WJApplication.OnMoreGameEventCallback>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need WJApplication.OnMoreGameEventCallback!");
                }
                if (gen_param_count == 3)
                {
                    
                        if (LuaAPI.xlua_is_eq_str(L, 2, "+"))
                        {
                            gen_to_be_invoked.onMoreGameEventCallback += gen_delegate;
                            return 0;
                        }
                        if (LuaAPI.xlua_is_eq_str(L, 2, "-"))
                        {
                            gen_to_be_invoked.onMoreGameEventCallback -= gen_delegate;
                            return 0;
                        }
                    
                }
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            LuaAPI.luaL_error(L, "invalid arguments to WJApplication.onMoreGameEventCallback!");
            return 0;
        }
    }
}

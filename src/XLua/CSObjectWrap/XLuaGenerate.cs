/*
 * Exposes two C# types to Lua through xLua: the static Show of DailyBonusManager, plus an instance
 * method and two static events of DecClickAni. Each wrapper's __Register fills an object metatable
 * with instance members and a class table with static members and a constructor. Every callback
 * finds the ObjectTranslator for the Lua state, reads arguments off the Lua stack by position,
 * calls the C# member, pushes any result and returns how many values it left for Lua. C#
 * exceptions are caught and turned into Lua errors with luaL_error, so they never unwind through
 * native Lua frames.
 */
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Binds DailyBonusManager to Lua: a parameterless constructor and the static Show, which has
    /// four accepted argument counts.
    /// </summary>
    public class DailyBonusManagerWrap 
    {
        private static XLua.LuaDLL.lua_CSFunction luaFunction0;
        private static XLua.LuaDLL.lua_CSFunction luaFunction1;
        public DailyBonusManagerWrap()
		{
		}
        /// <summary>
        /// Registration runs in two bracketed phases; each Begin call pushes tables that the
        /// matching End call consumes, so the Begin/End pairs must stay balanced and in this order.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
			System.Type type = typeof(DailyBonusManager);
			// The zero counts size the instance tables as empty; no instance members are
			// registered before EndObjectRegister.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
			
			// The negative index addresses the class table left on the stack by
			// BeginClassRegister, so Show becomes a static function callable as
			// DailyBonusManager.Show(...).
			Utils.RegisterFunc(L, -4, "Show", _m_Show_xlua_st_);
            
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
        
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                // Any stack top other than 1 skips construction and falls through to the
                // invalid-arguments error below.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    DailyBonusManager gen_ret = new DailyBonusManager();
                    if (translator != null)
                    {
                    translator.Push(L, gen_ret);
                    }
                    else
                    {
                    translator.Push(L, gen_ret);
                    }
                    // One return value: the new object pushed onto the Lua stack.
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // The exception text, including its stack trace, becomes the Lua error message, so
                // Lua's pcall sees C# failures as ordinary errors.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to DailyBonusManager constructor!");
            
        }
        
        
        
		
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Show_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            
            
                
                {
                    
                    // Read once, before any branch, so every overload test uses the count Lua
                    // actually passed.
                    int gen_param_count = LuaDLL.Lua.lua_gettop(L);
            
                    // Slot 4 may be nil or a string; slot 7 must be a real Lua boolean, so a
                    // number or a truthy table there rejects this branch rather than being
                    // coerced.
                    if(gen_param_count == 9&& translator.Assignable<UnityEngine.Texture2D[]>(L, 1)&& translator.Assignable<UnityEngine.Texture2D[]>(L, 2)&& translator.Assignable<int[]>(L, 3)&& (LuaDLL.Lua.lua_isnil(L, 4) || LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TSTRING )&& translator.Assignable<System.Action<UnityEngine.RectTransform>>(L, 5)&& translator.Assignable<System.Action<int, int>>(L, 6)&& LuaDLL.Lua.lua_type(L, 7) == LuaTypes.LUA_TBOOLEAN&& translator.Assignable<System.Action>(L, 8)&& translator.Assignable<UnityEngine.Camera>(L, 9)) 
                    {
                        UnityEngine.Texture2D[] texturesLong = (UnityEngine.Texture2D[])translator.GetObject(L, 1, typeof(UnityEngine.Texture2D[]));
                        UnityEngine.Texture2D[] texturesDay = (UnityEngine.Texture2D[])translator.GetObject(L, 2, typeof(UnityEngine.Texture2D[]));
                        int[] itemIDList = (int[])translator.GetObject(L, 3, typeof(int[]));
                        // A nil in slot 4 passes the check above and becomes a null string here.
                        string maidNode = LuaAPI.lua_tostring(L, 4);
                        System.Action<UnityEngine.RectTransform> onCreate = translator.GetDelegate<System.Action<UnityEngine.RectTransform>>(L, 5);
                        System.Action<int, int> onReceive = translator.GetDelegate<System.Action<int, int>>(L, 6);
                        // Safe to read directly because the branch condition already required a
                        // boolean in slot 7.
                        bool isItemLeft = LuaAPI.lua_toboolean(L, 7);
                        System.Action onShowAnimCompletedCallback = translator.GetDelegate<System.Action>(L, 8);
                        UnityEngine.Camera cameraObj = (UnityEngine.Camera)translator.GetObject(L, 9, typeof(UnityEngine.Camera));
                        
                            // The returned script object is pushed as Show's single Lua result.
                            TORVILOR.MODULE.DailyBonus.DailyBonusMainScript gen_ret = DailyBonusManager.Show( texturesLong, texturesDay, itemIDList, maidNode, onCreate, onReceive, isItemLeft, onShowAnimCompletedCallback, cameraObj );
                            if (translator != null)
                            {
                            translator.Push(L, gen_ret);
                            }
                            else
                            {
                            translator.Push(L, gen_ret);
                            }
                            
                        
                        return 1;
                    }
                    // Eight arguments: identical checks minus the camera, which is passed to Show
                    // as null.
                    if(gen_param_count == 8&& translator.Assignable<UnityEngine.Texture2D[]>(L, 1)&& translator.Assignable<UnityEngine.Texture2D[]>(L, 2)&& translator.Assignable<int[]>(L, 3)&& (LuaDLL.Lua.lua_isnil(L, 4) || LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TSTRING )&& translator.Assignable<System.Action<UnityEngine.RectTransform>>(L, 5)&& translator.Assignable<System.Action<int, int>>(L, 6)&& LuaDLL.Lua.lua_type(L, 7) == LuaTypes.LUA_TBOOLEAN&& translator.Assignable<System.Action>(L, 8)) 
                    {
                        UnityEngine.Texture2D[] texturesLong = (UnityEngine.Texture2D[])translator.GetObject(L, 1, typeof(UnityEngine.Texture2D[]));
                        UnityEngine.Texture2D[] texturesDay = (UnityEngine.Texture2D[])translator.GetObject(L, 2, typeof(UnityEngine.Texture2D[]));
                        int[] itemIDList = (int[])translator.GetObject(L, 3, typeof(int[]));
                        string maidNode = LuaAPI.lua_tostring(L, 4);
                        System.Action<UnityEngine.RectTransform> onCreate = translator.GetDelegate<System.Action<UnityEngine.RectTransform>>(L, 5);
                        System.Action<int, int> onReceive = translator.GetDelegate<System.Action<int, int>>(L, 6);
                        bool isItemLeft = LuaAPI.lua_toboolean(L, 7);
                        System.Action onShowAnimCompletedCallback = translator.GetDelegate<System.Action>(L, 8);
                        
                            // Camera supplied as null because Lua omitted slot 9.
                            TORVILOR.MODULE.DailyBonus.DailyBonusMainScript gen_ret = DailyBonusManager.Show( texturesLong, texturesDay, itemIDList, maidNode, onCreate, onReceive, isItemLeft, onShowAnimCompletedCallback, null );
                            if (translator != null)
                            {
                            translator.Push(L, gen_ret);
                            }
                            else
                            {
                            translator.Push(L, gen_ret);
                            }
                            
                        
                        return 1;
                    }
                    // Seven arguments: the animation-completed callback and the camera are both
                    // passed as null.
                    if(gen_param_count == 7&& translator.Assignable<UnityEngine.Texture2D[]>(L, 1)&& translator.Assignable<UnityEngine.Texture2D[]>(L, 2)&& translator.Assignable<int[]>(L, 3)&& (LuaDLL.Lua.lua_isnil(L, 4) || LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TSTRING )&& translator.Assignable<System.Action<UnityEngine.RectTransform>>(L, 5)&& translator.Assignable<System.Action<int, int>>(L, 6)&& LuaDLL.Lua.lua_type(L, 7) == LuaTypes.LUA_TBOOLEAN) 
                    {
                        UnityEngine.Texture2D[] texturesLong = (UnityEngine.Texture2D[])translator.GetObject(L, 1, typeof(UnityEngine.Texture2D[]));
                        UnityEngine.Texture2D[] texturesDay = (UnityEngine.Texture2D[])translator.GetObject(L, 2, typeof(UnityEngine.Texture2D[]));
                        int[] itemIDList = (int[])translator.GetObject(L, 3, typeof(int[]));
                        string maidNode = LuaAPI.lua_tostring(L, 4);
                        System.Action<UnityEngine.RectTransform> onCreate = translator.GetDelegate<System.Action<UnityEngine.RectTransform>>(L, 5);
                        System.Action<int, int> onReceive = translator.GetDelegate<System.Action<int, int>>(L, 6);
                        bool isItemLeft = LuaAPI.lua_toboolean(L, 7);
                        
                            TORVILOR.MODULE.DailyBonus.DailyBonusMainScript gen_ret = DailyBonusManager.Show( texturesLong, texturesDay, itemIDList, maidNode, onCreate, onReceive, isItemLeft, null, null );
                            if (translator != null)
                            {
                            translator.Push(L, gen_ret);
                            }
                            else
                            {
                            translator.Push(L, gen_ret);
                            }
                            
                        
                        return 1;
                    }
                    // Six arguments: no boolean is read, so isItemLeft defaults to true below.
                    if(gen_param_count == 6&& translator.Assignable<UnityEngine.Texture2D[]>(L, 1)&& translator.Assignable<UnityEngine.Texture2D[]>(L, 2)&& translator.Assignable<int[]>(L, 3)&& (LuaDLL.Lua.lua_isnil(L, 4) || LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TSTRING )&& translator.Assignable<System.Action<UnityEngine.RectTransform>>(L, 5)&& translator.Assignable<System.Action<int, int>>(L, 6)) 
                    {
                        UnityEngine.Texture2D[] texturesLong = (UnityEngine.Texture2D[])translator.GetObject(L, 1, typeof(UnityEngine.Texture2D[]));
                        UnityEngine.Texture2D[] texturesDay = (UnityEngine.Texture2D[])translator.GetObject(L, 2, typeof(UnityEngine.Texture2D[]));
                        int[] itemIDList = (int[])translator.GetObject(L, 3, typeof(int[]));
                        string maidNode = LuaAPI.lua_tostring(L, 4);
                        System.Action<UnityEngine.RectTransform> onCreate = translator.GetDelegate<System.Action<UnityEngine.RectTransform>>(L, 5);
                        System.Action<int, int> onReceive = translator.GetDelegate<System.Action<int, int>>(L, 6);
                        
                            // Example: Show(long, day, ids, nil, onCreate, onReceive) lands here
                            // and calls Show with maidNode null, isItemLeft true, and null for the
                            // last two.
                            TORVILOR.MODULE.DailyBonus.DailyBonusMainScript gen_ret = DailyBonusManager.Show( texturesLong, texturesDay, itemIDList, maidNode, onCreate, onReceive, true, null, null );
                            if (translator != null)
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
                
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the count is outside 6 to 9 or any type check fails; for example, five
            // arguments, or a number in slot 7 with seven arguments.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to DailyBonusManager.Show!");
        }
		
		
		
		
    }
    
    /// <summary>
    /// Binds DecClickAni to Lua: a constructor, the instance method SetDecClickCallback, and
    /// add/remove access to two static callback events.
    /// </summary>
    public class DecClickAniWrap 
    {
        private static XLua.LuaDLL.lua_CSFunction luaFunction0;
        private static XLua.LuaDLL.lua_CSFunction luaFunction1;
        private static XLua.LuaDLL.lua_CSFunction luaFunction2;
        private static XLua.LuaDLL.lua_CSFunction luaFunction3;
        public DecClickAniWrap()
		{
		}
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
			System.Type type = typeof(DecClickAni);
			// The count of 1 sizes the method table for the one instance method registered next.
			Utils.BeginObjectRegister(type, L, translator, 0, 1, 0, 0, -1);
			
			// Index -3 addresses the method table from BeginObjectRegister, so Lua calls this with
			// colon syntax on an instance.
			Utils.RegisterFunc(L, -3, "SetDecClickCallback", _m_SetDecClickCallback);
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // The static events are exposed as plain functions on the class table, not as fields,
		    // since Lua cannot apply C# += or -= directly.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 3, 0, 0);
			
			Utils.RegisterFunc(L, -4, "OnDecClickCallback", _e_OnDecClickCallback);
			Utils.RegisterFunc(L, -4, "OnAniCompleteCallback", _e_OnAniCompleteCallback);
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
        
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    DecClickAni gen_ret = new DecClickAni();
                    if (translator != null)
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
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to DecClickAni constructor!");
            
        }
        
        
        
		
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetDecClickCallback(System.IntPtr L)
        {
            try {
            
				ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                // FastGetCSObj fetches the C# object behind the Lua userdata in slot 1.
                DecClickAni gen_to_be_invoked = (DecClickAni)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // Converts the Lua function in slot 2 into the C# delegate type the method
                    // expects.
                    DecClickAni.DecClickGameObjectCallback callback = translator.GetDelegate<DecClickAni.DecClickGameObjectCallback>(L, 2);
                    
                    gen_to_be_invoked.SetDecClickCallback( callback );
                    
                    
                    
                    // No values are pushed, so Lua receives no results.
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _e_OnDecClickCallback(System.IntPtr L)
        {
		    try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                int gen_param_count = LuaAPI.lua_gettop(L);
                // The delegate is converted and checked before the operator, so a missing handler
                // errors with its own message even when the operator string is valid.
                DecClickAni.DecClickGameObjectCallback gen_delegate = translator.GetDelegate<DecClickAni.DecClickGameObjectCallback>(L, 2);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#2 need DecClickAni.DecClickGameObjectCallback!");
                }
                
                // xlua_is_eq_str compares slot 1 with the operator text, so any other string or
                // non-string fails both tests.
                if(gen_param_count == 2 && LuaAPI.xlua_is_eq_str(L, 1, "+"))
                {
                    // Adds the handler to the static multicast event, so it stays subscribed
                    // across all DecClickAni instances until removed.
                    DecClickAni.OnDecClickCallback += gen_delegate;
                    return 0;
                }
                if(gen_param_count == 2 && LuaAPI.xlua_is_eq_str(L, 1, "-"))
                {
                    // Removal takes out the handler given here; the operator in slot 1 alone
                    // decides between adding and removing.
                    DecClickAni.OnDecClickCallback -= gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for a valid delegate with a wrong count or operator, for example ("*", fn),
            // or three arguments.
            return LuaAPI.luaL_error(L, "invalid arguments to DecClickAni.OnDecClickCallback!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _e_OnAniCompleteCallback(System.IntPtr L)
        {
		    try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                int gen_param_count = LuaAPI.lua_gettop(L);
                // Slot 2 must convert to DecClickVoidCallback; a nil or mismatched value ends the
                // call with the error below.
                DecClickAni.DecClickVoidCallback gen_delegate = translator.GetDelegate<DecClickAni.DecClickVoidCallback>(L, 2);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#2 need DecClickAni.DecClickVoidCallback!");
                }
                
                if(gen_param_count == 2 && LuaAPI.xlua_is_eq_str(L, 1, "+"))
                {
                    // Handlers added here stay attached to the static event until a matching "-"
                    // call removes them.
                    DecClickAni.OnAniCompleteCallback += gen_delegate;
                    return 0;
                }
                if(gen_param_count == 2 && LuaAPI.xlua_is_eq_str(L, 1, "-"))
                {
                    DecClickAni.OnAniCompleteCallback -= gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Any call that matched neither "+" nor "-" with two arguments ends here as a Lua
            // error.
            return LuaAPI.luaL_error(L, "invalid arguments to DecClickAni.OnAniCompleteCallback!");
        }
		
		
		
		
    }
    
}

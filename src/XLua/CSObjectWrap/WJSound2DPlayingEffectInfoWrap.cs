/*
 * Lets Lua build and edit WJSound2D.PlayingEffectInfo objects through xLua. __Register puts five
 * getters and five setters in the object tables and a two-form constructor in the class table.
 * Each getter pushes one member of the object in slot 1, and each setter writes the value in slot
 * 2 into that object. The constructor checks argument types before converting, while the setters
 * convert with plain Lua reads and no type check. Exceptions become Lua errors prefixed "c#
 * exception:".
 */
using System;

using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class WJSound2DPlayingEffectInfoWrap
    {
        public static void __Register(IntPtr L)
        {
			ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
			System.Type type = typeof(WJSound2D.PlayingEffectInfo);
			// The 0, 0, 5, 5 figures line up with the five GETTER_IDX and five SETTER_IDX
			// registrations below and the absence of methods.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 5, 5);
			
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "Source", _g_get_Source);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "StartTime", _g_get_StartTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsInPool", _g_get_IsInPool);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "KeyEffectId", _g_get_KeyEffectId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsPause", _g_get_IsPause);
            
			// Each setter shares its name with a getter, so Lua reads and assigns the same five
			// names as plain fields.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "Source", _s_set_Source);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "StartTime", _s_set_StartTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsInPool", _s_set_IsInPool);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "KeyEffectId", _s_set_KeyEffectId);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsPause", _s_set_IsPause);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The trailing 0, 0 match the absence of static getters and setters; the constructor
		    // is the only thing this class table adds.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Chooses between two forms by stack depth: 1 for the empty constructor, or 5 for source,
        /// start time, pool flag and key id. For example, PlayingEffectInfo(src, 1.5, true, 7)
        /// yields startTime 1.5f, isInPool true and keyEffectId 7.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
				ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					WJSound2D.PlayingEffectInfo gen_ret = new WJSound2D.PlayingEffectInfo();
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
				
				
				// All four type checks must pass before anything is converted. So (src, "1.5",
				// true, 7) is rejected because slot 3 is a string, even though Lua could turn it
				// into a number, and slot 4 must be a real boolean, not nil.
				if (LuaAPI.lua_gettop(L) == 5 && translator.Assignable<UnityEngine.AudioSource>(L, 2) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3) && LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5))
				{
					UnityEngine.AudioSource source = (UnityEngine.AudioSource)translator.GetObject(L, 2, typeof(UnityEngine.AudioSource));
                    // The Lua number is a double cast to float, so a start time like 0.1 is kept
                    // only to float precision.
                    float _startTime = (float)LuaAPI.lua_tonumber(L, 3);
                    bool _isInPool = LuaAPI.lua_toboolean(L, 4);
                    int _keyEffectId = LuaAPI.xlua_tointeger(L, 5);
                    
					WJSound2D.PlayingEffectInfo gen_ret = new WJSound2D.PlayingEffectInfo(source, _startTime, _isInPool, _keyEffectId);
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
            return LuaAPI.luaL_error(L, "invalid arguments to WJSound2D.PlayingEffectInfo constructor!");
            
        }
        
        
        
        
        
        
        /// <summary>
        /// Source goes through translator.Push because it is an object. The other four getters use
        /// direct number, boolean and integer pushes.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Source(RealStatePtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                WJSound2D.PlayingEffectInfo gen_to_be_invoked = (WJSound2D.PlayingEffectInfo)translator.FastGetCSObj(L, 1);
			    if(translator!=null)
                {
				    translator.Push(L, gen_to_be_invoked.Source);
                }
                else
                {
                    translator.Push(L, gen_to_be_invoked.Source);
                }
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_StartTime(RealStatePtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                WJSound2D.PlayingEffectInfo gen_to_be_invoked = (WJSound2D.PlayingEffectInfo)translator.FastGetCSObj(L, 1);
                // The float is widened back to a Lua number, so 1.5f reads as 1.5 while 0.1f reads
                // as about 0.100000001.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.StartTime);
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_IsInPool(RealStatePtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                WJSound2D.PlayingEffectInfo gen_to_be_invoked = (WJSound2D.PlayingEffectInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsInPool);
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_KeyEffectId(RealStatePtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                WJSound2D.PlayingEffectInfo gen_to_be_invoked = (WJSound2D.PlayingEffectInfo)translator.FastGetCSObj(L, 1);
                // KeyEffectId is pushed as a Lua integer, not a float number.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.KeyEffectId);
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_IsPause(RealStatePtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                WJSound2D.PlayingEffectInfo gen_to_be_invoked = (WJSound2D.PlayingEffectInfo)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsPause);
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_Source(RealStatePtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                WJSound2D.PlayingEffectInfo gen_to_be_invoked = (WJSound2D.PlayingEffectInfo)translator.FastGetCSObj(L, 1);
                // Slot 2 is fetched through the translator as an AudioSource and cast before being
                // stored.
                gen_to_be_invoked.Source = (UnityEngine.AudioSource)translator.GetObject(L, 2, typeof(UnityEngine.AudioSource));
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_StartTime(RealStatePtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                WJSound2D.PlayingEffectInfo gen_to_be_invoked = (WJSound2D.PlayingEffectInfo)translator.FastGetCSObj(L, 1);
                // No type check: lua_tonumber yields 0 for a value that is neither a number nor a
                // numeric string, so assigning "abc" stores 0.
                gen_to_be_invoked.StartTime = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_IsInPool(RealStatePtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                WJSound2D.PlayingEffectInfo gen_to_be_invoked = (WJSound2D.PlayingEffectInfo)translator.FastGetCSObj(L, 1);
                // lua_toboolean treats only nil and false as false, so assigning 0 or "" stores
                // true.
                gen_to_be_invoked.IsInPool = LuaAPI.lua_toboolean(L, 2);
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_KeyEffectId(RealStatePtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                WJSound2D.PlayingEffectInfo gen_to_be_invoked = (WJSound2D.PlayingEffectInfo)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.KeyEffectId = LuaAPI.xlua_tointeger(L, 2);
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_IsPause(RealStatePtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                WJSound2D.PlayingEffectInfo gen_to_be_invoked = (WJSound2D.PlayingEffectInfo)translator.FastGetCSObj(L, 1);
                // Same truthiness as IsInPool: nil clears the flag, while any number or string
                // sets it.
                gen_to_be_invoked.IsPause = LuaAPI.lua_toboolean(L, 2);
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}

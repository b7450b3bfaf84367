#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using System;
using UnityEngine;


namespace XLua.CSObjectWrap
{
    public class SceneVariableWrap 
    {
        public SceneVariableWrap() {
        }
        
        public static void __Register(RealStatePtr L) {
            ObjectTranslatorExtensions translator;
            translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            System.Type type;
            type = typeof(global::SceneVariable);
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 3, 3, -1);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Remark", _g_get_Remark);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Key", _g_get_Key);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Value", _g_get_Value);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Remark", _s_set_Remark);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Key", _s_set_Key);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Value", _s_set_Value);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
            return;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int __CreateInstance(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                global::SceneVariable instance;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                if (LuaAPI.lua_gettop(L) == 1) {
                    instance = new global::SceneVariable();
                    if ((object)translator != null) { translator.Push(L, instance); } else { translator.Push(L, instance); }
                    return 1;
                }
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return LuaAPI.luaL_error(L, "invalid arguments to SceneVariable constructor!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_Remark(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::SceneVariable target;
                target = (global::SceneVariable)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, target.Remark);
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_Key(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::SceneVariable target;
                target = (global::SceneVariable)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, target.Key);
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_Value(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::SceneVariable target;
                target = (global::SceneVariable)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, target.Value);
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_Remark(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::SceneVariable target;
                target = (global::SceneVariable)translator.FastGetCSObj(L, 1);
                target.Remark = LuaAPI.lua_tostring(L, 2);
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_Key(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::SceneVariable target;
                target = (global::SceneVariable)translator.FastGetCSObj(L, 1);
                target.Key = LuaAPI.lua_tostring(L, 2);
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_Value(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::SceneVariable target;
                target = (global::SceneVariable)translator.FastGetCSObj(L, 1);
                target.Value = LuaAPI.lua_tostring(L, 2);
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 0;
        }
    }
}

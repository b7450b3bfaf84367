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
    public class RedeemCodeScriptWrap 
    {
        public RedeemCodeScriptWrap() {
        }
        
        public static void __Register(RealStatePtr L) {
            ObjectTranslatorExtensions translator;
            translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            System.Type type;
            type = typeof(global::RedeemCodeScript);
            Utils.BeginObjectRegister(type, L, translator, 0, 1, 10, 10, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Show", _m_Show);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "submitBtn", _g_get_submitBtn);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "inputBar", _g_get_inputBar);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "titleText", _g_get_titleText);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "btnText", _g_get_btnText);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "loadingAnim", _g_get_loadingAnim);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "enableSprite", _g_get_enableSprite);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "disableSprite", _g_get_disableSprite);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "congratImg", _g_get_congratImg);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "congratContainer", _g_get_congratContainer);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "onRedeemUsed", _g_get_onRedeemUsed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "submitBtn", _s_set_submitBtn);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "inputBar", _s_set_inputBar);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "titleText", _s_set_titleText);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "btnText", _s_set_btnText);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "loadingAnim", _s_set_loadingAnim);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "enableSprite", _s_set_enableSprite);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "disableSprite", _s_set_disableSprite);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "congratImg", _s_set_congratImg);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "congratContainer", _s_set_congratContainer);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "onRedeemUsed", _s_set_onRedeemUsed);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
            return;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int __CreateInstance(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                global::RedeemCodeScript instance;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                if (LuaAPI.lua_gettop(L) == 1) {
                    instance = new global::RedeemCodeScript();
                    if ((object)translator != null) { translator.Push(L, instance); } else { translator.Push(L, instance); }
                    return 1;
                }
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return LuaAPI.luaL_error(L, "invalid arguments to RedeemCodeScript constructor!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_Show(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                global::RedeemCodeScript target;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
	            target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
            	int argCount;
            	argCount = LuaAPI.lua_gettop(L);
            	if (argCount == 3 && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN) && (translator.Assignable<UnityEngine.Transform>(L, 3))) {
                    System.Boolean flag;
                    flag = LuaAPI.lua_toboolean(L, 2);
                    UnityEngine.Transform transformArg;
                    transformArg = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                    target.Show(flag, transformArg);
                    return 0;
                }
            	if (argCount == 2 && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN)) {
                    System.Boolean onlyFlag;
                    onlyFlag = LuaAPI.lua_toboolean(L, 2);
                    target.Show(onlyFlag, null);
                    return 0;
                }
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return LuaAPI.luaL_error(L, "invalid arguments to RedeemCodeScript.Show!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_submitBtn(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                if ((object)translator != null) {translator.Push(L, target.submitBtn);} else {translator.Push(L, target.submitBtn);}
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_inputBar(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                if ((object)translator != null) {translator.Push(L, target.inputBar);} else {translator.Push(L, target.inputBar);}
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_titleText(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                if ((object)translator != null) {translator.Push(L, target.titleText);} else {translator.Push(L, target.titleText);}
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 1;
        }


        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_btnText(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                if ((object)translator != null) {translator.Push(L, target.btnText);} else {translator.Push(L, target.btnText);}
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 1;
        }


        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_loadingAnim(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                if ((object)translator != null) {translator.Push(L, target.loadingAnim);} else {translator.Push(L, target.loadingAnim);}
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 1;
        }


        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_enableSprite(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                if ((object)translator != null) {translator.Push(L, target.enableSprite);} else {translator.Push(L, target.enableSprite);}
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_disableSprite(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                if ((object)translator != null) {translator.Push(L, target.disableSprite);} else {translator.Push(L, target.disableSprite);}
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_congratImg(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                if ((object)translator != null) {translator.Push(L, target.congratImg);} else {translator.Push(L, target.congratImg);}
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_congratContainer(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                if ((object)translator != null) {translator.Push(L, target.congratContainer);} else {translator.Push(L, target.congratContainer);}
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_onRedeemUsed(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                if ((object)translator != null) {translator.Push(L, target.onRedeemUsed);} else {translator.Push(L, target.onRedeemUsed);}
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_submitBtn(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                target.submitBtn = (UnityEngine.UI.Image)translator.GetObject(L, 2, typeof(UnityEngine.UI.Image));
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_inputBar(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                target.inputBar = (UnityEngine.UI.InputField)translator.GetObject(L, 2, typeof(UnityEngine.UI.InputField));
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_titleText(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                target.titleText = (UnityEngine.UI.Text)translator.GetObject(L, 2, typeof(UnityEngine.UI.Text));
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_btnText(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                target.btnText = (UnityEngine.UI.Text)translator.GetObject(L, 2, typeof(UnityEngine.UI.Text));
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_loadingAnim(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                target.loadingAnim = (Spine.Unity.SkeletonGraphic)translator.GetObject(L, 2, typeof(Spine.Unity.SkeletonGraphic));
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_enableSprite(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                target.enableSprite = (UnityEngine.Sprite)translator.GetObject(L, 2, typeof(UnityEngine.Sprite));
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 0;
        }


        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_disableSprite(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                target.disableSprite = (UnityEngine.Sprite)translator.GetObject(L, 2, typeof(UnityEngine.Sprite));
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_congratImg(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                target.congratImg = (UnityEngine.UI.RawImage)translator.GetObject(L, 2, typeof(UnityEngine.UI.RawImage));
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_congratContainer(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                target.congratContainer = (UnityEngine.UI.RawImage)translator.GetObject(L, 2, typeof(UnityEngine.UI.RawImage));
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_onRedeemUsed(RealStatePtr L) {
            try {
                ObjectTranslatorExtensions translator;
                translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                global::RedeemCodeScript target;
                target = (global::RedeemCodeScript)translator.FastGetCSObj(L, 1);
                target.onRedeemUsed = translator.GetDelegate<System.Action<System.Int32>>(L, 2);
            }
            catch (System.Exception ex) {
                return LuaAPI.luaL_error(L, ("c# exception:" + ex));
            }
            return 0;
        }
    }
}

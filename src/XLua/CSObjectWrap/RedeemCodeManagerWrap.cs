/*
 * Binds the static RedeemCodeManager entry points into a Lua state: Show, which builds or hides
 * the redeem-code dialog and returns it, and Close. The wrapper checks each Lua argument's type
 * before reading it. It picks the Show overload by how many optional arguments were given, and
 * reports C# exceptions as Lua errors.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using XLua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class RedeemCodeManagerWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            System.Type type = typeof(RedeemCodeManager);
            // Only static members are exposed, so instance registration carries no entries.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);

            Utils.EndObjectRegister(type, L, translator, null, null,
                null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 3, 0, 0);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Show", _m_Show_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Close", _m_Close_xlua_st_);

            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                // As with the other wrappers, only a bare constructor call with one stack value
                // builds an instance.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    RedeemCodeManager gen_ret = new RedeemCodeManager();
                    translator.Push(L, gen_ret);

                    return 1;
                }

            }
            catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to RedeemCodeManager constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Show_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;

                int gen_param_count = LuaAPI.lua_gettop(L);

                // The first argument must be a real Lua boolean; nil or a number fails this check
                // and every branch below. Arguments two to four map to the callback, the parent
                // canvas and the target transform, in that order.
                if (gen_param_count == 4 && LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 1) && translator.Assignable<System.Action<int>>(L, 2) && translator.Assignable<UnityEngine.Canvas>(L, 3) && translator.Assignable<UnityEngine.Transform>(L, 4))
                {
                    bool _isClose = LuaAPI.lua_toboolean(L, 1);
                    System.Action<int> _closeCallBack = translator.GetDelegate<System.Action<int>>(L, 2);
                    UnityEngine.Canvas _parentCanvas = (UnityEngine.Canvas)translator.GetObject(L, 3, typeof(UnityEngine.Canvas));
                    UnityEngine.Transform _targetTransform = (UnityEngine.Transform)translator.GetObject(L, 4, typeof(UnityEngine.Transform));

                    UnityEngine.GameObject gen_ret = RedeemCodeManager.Show(_isClose, _closeCallBack, _parentCanvas, _targetTransform);
                    // The dialog GameObject is pushed back, even when isClose was true and Show
                    // hid it at once.
                    translator.Push(L, gen_ret);

                    return 1;
                }
                if (gen_param_count == 3 && LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 1) && translator.Assignable<System.Action<int>>(L, 2) && translator.Assignable<UnityEngine.Canvas>(L, 3))
                {
                    bool _isClose = LuaAPI.lua_toboolean(L, 1);
                    System.Action<int> _closeCallBack = translator.GetDelegate<System.Action<int>>(L, 2);
                    UnityEngine.Canvas _parentCanvas = (UnityEngine.Canvas)translator.GetObject(L, 3, typeof(UnityEngine.Canvas));

                    UnityEngine.GameObject gen_ret = RedeemCodeManager.Show(_isClose, _closeCallBack, _parentCanvas);
                    translator.Push(L, gen_ret);

                    return 1;
                }
                // Without a canvas or transform, Show places the dialog through its own canvas
                // adjustment rather than a given parent.
                if (gen_param_count == 2 && LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 1) && translator.Assignable<System.Action<int>>(L, 2))
                {
                    bool _isClose = LuaAPI.lua_toboolean(L, 1);
                    System.Action<int> _closeCallBack = translator.GetDelegate<System.Action<int>>(L, 2);

                    UnityEngine.GameObject gen_ret = RedeemCodeManager.Show(_isClose, _closeCallBack);
                    translator.Push(L, gen_ret);

                    return 1;
                }
                // One boolean alone gives no close callback, so hiding the dialog notifies nobody.
                if (gen_param_count == 1 && LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 1))
                {
                    bool _isClose = LuaAPI.lua_toboolean(L, 1);

                    UnityEngine.GameObject gen_ret = RedeemCodeManager.Show(_isClose);
                    translator.Push(L, gen_ret);

                    return 1;
                }

            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            // Reached for zero arguments or any type mismatch, since Show always needs isClose.
            return LuaAPI.luaL_error(L, "invalid arguments to RedeemCodeManager.Show!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Close_xlua_st_(RealStatePtr L)
        {
            try {
                // Any Lua arguments are ignored. If no dialog was created yet, Close only logs an
                // error and returns.
                RedeemCodeManager.Close();

                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
    }
}

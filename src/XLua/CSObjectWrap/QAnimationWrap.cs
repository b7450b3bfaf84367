/*
 * Binds QAnimation into a Lua state. The instance side is registered empty, and the class table
 * gets a constructor plus the static QEffect and DampMotion. Each callback reads arguments from
 * the Lua stack and picks the C# overload by argument count and Lua type. It then calls the method
 * and pushes any result. A C# exception is turned into a Lua error so it does not cross the native
 * boundary.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using XLua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class QAnimationWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            System.Type type = typeof(QAnimation);
            // The zero counts reserve no methods, getters or setters on instances, because
            // QAnimation exposes only static members.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);

            Utils.EndObjectRegister(type, L, translator, null, null,
                null, null, null);

            // The class table receives the constructor callback here, and the next two calls add
            // the static functions to it.
            Utils.BeginClassRegister(type, L, __CreateInstance, 3, 0, 0);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "QEffect", _m_QEffect_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DampMotion", _m_DampMotion_xlua_st_);

            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                // Exactly one stack value is accepted; any other count skips this branch and
                // reaches the argument error below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    QAnimation gen_ret = new QAnimation();
                    translator.Push(L, gen_ret);

                    return 1;
                }

            }
            catch (System.Exception gen_e) {
                // The exception text is appended to the message so Lua sees the C# failure.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to QAnimation constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_QEffect_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;

                int gen_param_count = LuaAPI.lua_gettop(L);

                // The three branches map the optional parameters by count. Three values give an
                // object, a time and a callback; two drop the callback; one drops both, so time
                // defaults to 1 and EndUp to null.
                if (gen_param_count == 3 && translator.Assignable<UnityEngine.GameObject>(L, 1) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) && translator.Assignable<ED_Void>(L, 3))
                {
                    UnityEngine.GameObject _Obj = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    // Lua numbers are doubles, so the time is narrowed to float here.
                    float _time = (float)LuaAPI.lua_tonumber(L, 2);
                    ED_Void _EndUp = translator.GetDelegate<ED_Void>(L, 3);

                    QAnimation.QEffect(_Obj, _time, _EndUp);

                    // Nothing is returned to Lua; the tween finishes later and any callback fires
                    // then.
                    return 0;
                }
                if (gen_param_count == 2 && translator.Assignable<UnityEngine.GameObject>(L, 1) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2))
                {
                    UnityEngine.GameObject _Obj = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    float _time = (float)LuaAPI.lua_tonumber(L, 2);

                    QAnimation.QEffect(_Obj, _time);

                    return 0;
                }
                if (gen_param_count == 1 && translator.Assignable<UnityEngine.GameObject>(L, 1))
                {
                    UnityEngine.GameObject _Obj = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));

                    QAnimation.QEffect(_Obj);

                    return 0;
                }

            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            // Reached when no branch matched, for example with four arguments or a non-number
            // time.
            return LuaAPI.luaL_error(L, "invalid arguments to QAnimation.QEffect!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_DampMotion_xlua_st_(RealStatePtr L)
        {
            try {
                // All arguments are plain numbers, so no object translator is needed in this
                // function.
                int gen_param_count = LuaAPI.lua_gettop(L);

                if (gen_param_count == 4 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4))
                {
                    float _oldValue = (float)LuaAPI.lua_tonumber(L, 1);
                    float _newValue = (float)LuaAPI.lua_tonumber(L, 2);
                    float _damp = (float)LuaAPI.lua_tonumber(L, 3);
                    float _timeOffset = (float)LuaAPI.lua_tonumber(L, 4);

                    float gen_ret = QAnimation.DampMotion(_oldValue, _newValue, _damp, _timeOffset);
                    // The single float result goes back as a Lua number, hence the return count of
                    // 1.
                    LuaAPI.lua_pushnumber(L, gen_ret);

                    return 1;
                }
                if (gen_param_count == 3 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3))
                {
                    float _oldValue = (float)LuaAPI.lua_tonumber(L, 1);
                    float _newValue = (float)LuaAPI.lua_tonumber(L, 2);
                    float _damp = (float)LuaAPI.lua_tonumber(L, 3);

                    float gen_ret = QAnimation.DampMotion(_oldValue, _newValue, _damp);
                    LuaAPI.lua_pushnumber(L, gen_ret);

                    return 1;
                }
                // With two numbers the C# defaults apply: damp 5 and cap 20. Any extra or
                // non-number argument falls to the error below.
                if (gen_param_count == 2 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2))
                {
                    float _oldValue = (float)LuaAPI.lua_tonumber(L, 1);
                    float _newValue = (float)LuaAPI.lua_tonumber(L, 2);

                    float gen_ret = QAnimation.DampMotion(_oldValue, _newValue);
                    LuaAPI.lua_pushnumber(L, gen_ret);

                    return 1;
                }

            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return LuaAPI.luaL_error(L, "invalid arguments to QAnimation.DampMotion!");
        }
    }
}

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
using XLua;

namespace XLua.CSObjectWrap
{
    public class DeerUIEventListenerWrap 
    {
		
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DeerUIEventListener);
			Utils.BeginObjectRegister(type, L, translator, 0, 22, 10, 10);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTouchWorldPos", _m_GetTouchWorldPos);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPointerClick", _m_OnPointerClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPointerDown", _m_OnPointerDown);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPointerUp", _m_OnPointerUp);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnBeginDrag", _m_OnBeginDrag);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDrag", _m_OnDrag);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEndDrag", _m_OnEndDrag);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsRaycastLocationValid", _m_IsRaycastLocationValid);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndThisTouch", _m_EndThisTouch);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetTouchEnabled", _m_SetTouchEnabled);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTouchEnabled", _m_GetTouchEnabled);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetIsClick", _m_GetIsClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsDragOutLeft", _m_IsDragOutLeft);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsDragOutRight", _m_IsDragOutRight);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsDragOutUp", _m_IsDragOutUp);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsDragOutDown", _m_IsDragOutDown);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsClickWithMovingThing", _m_IsClickWithMovingThing);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTouchBegin", _e_OnTouchBegin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTouchEnd", _e_OnTouchEnd);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnMoving", _e_OnMoving);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnWillMoveTo", _e_OnWillMoveTo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSingleClick", _e_OnSingleClick);
			
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "TouchEnabled", _g_get_TouchEnabled);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsRaycastToParentEvent", _g_get_IsRaycastToParentEvent);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ParentEvent", _g_get_ParentEvent);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AutoMoveFollowTouch", _g_get_AutoMoveFollowTouch);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TouchOffsetPos", _g_get_TouchOffsetPos);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "OffsetPosAniMoveTime", _g_get_OffsetPosAniMoveTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PixelTouchBeginPos", _g_get_PixelTouchBeginPos);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PixelLastTouchPos", _g_get_PixelLastTouchPos);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PixelOffsetPos", _g_get_PixelOffsetPos);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PixelTotalOffsetPos", _g_get_PixelTotalOffsetPos);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "TouchEnabled", _s_set_TouchEnabled);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsRaycastToParentEvent", _s_set_IsRaycastToParentEvent);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ParentEvent", _s_set_ParentEvent);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AutoMoveFollowTouch", _s_set_AutoMoveFollowTouch);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TouchOffsetPos", _s_set_TouchOffsetPos);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "OffsetPosAniMoveTime", _s_set_OffsetPosAniMoveTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PixelTouchBeginPos", _s_set_PixelTouchBeginPos);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PixelLastTouchPos", _s_set_PixelLastTouchPos);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PixelOffsetPos", _s_set_PixelOffsetPos);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PixelTotalOffsetPos", _s_set_PixelTotalOffsetPos);
            
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    DeerUIEventListener gen_ret = new DeerUIEventListener();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to DeerUIEventListener constructor!");
            
        }
        
		
		
		
		
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetTouchWorldPos(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                UnityEngine.EventSystems.PointerEventData _pevneData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                
                    UnityEngine.Vector3 gen_ret = gen_to_be_invoked.GetTouchWorldPos( _pevneData );
                    translator.PushUnityEngineVector3(L, gen_ret);
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_OnPointerClick(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                UnityEngine.EventSystems.PointerEventData _pevneData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                
                gen_to_be_invoked.OnPointerClick( _pevneData );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_OnPointerDown(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                UnityEngine.EventSystems.PointerEventData _pevneData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                
                gen_to_be_invoked.OnPointerDown( _pevneData );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_OnPointerUp(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                UnityEngine.EventSystems.PointerEventData _pevneData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                
                gen_to_be_invoked.OnPointerUp( _pevneData );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_OnBeginDrag(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                UnityEngine.EventSystems.PointerEventData _pevneData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                
                gen_to_be_invoked.OnBeginDrag( _pevneData );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_OnDrag(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                UnityEngine.EventSystems.PointerEventData _pevneData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                
                gen_to_be_invoked.OnDrag( _pevneData );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_OnEndDrag(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                UnityEngine.EventSystems.PointerEventData _pevneData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                
                gen_to_be_invoked.OnEndDrag( _pevneData );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_IsRaycastLocationValid(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector2 _point;translator.Get(L, 2, out _point);
                UnityEngine.Camera _eventCamera = (UnityEngine.Camera)translator.GetObject(L, 3, typeof(UnityEngine.Camera));
                
                    bool gen_ret = gen_to_be_invoked.IsRaycastLocationValid( _point, _eventCamera );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_EndThisTouch(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                
                gen_to_be_invoked.EndThisTouch(  );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_SetTouchEnabled(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                System.Boolean _isEnabled = LuaAPI.lua_toboolean(L, 2);
                
                gen_to_be_invoked.SetTouchEnabled( _isEnabled );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetTouchEnabled(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                
                    bool gen_ret = gen_to_be_invoked.GetTouchEnabled(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetIsClick(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                
                    bool gen_ret = gen_to_be_invoked.GetIsClick(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_IsDragOutLeft(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    float _offset = (float)LuaAPI.lua_tonumber(L, 2);
                    
                        bool gen_ret = gen_to_be_invoked.IsDragOutLeft( _offset );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    return 1;
                }
                if(gen_param_count == 1)
                {
                    
                        bool gen_ret = gen_to_be_invoked.IsDragOutLeft(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to DeerUIEventListener.IsDragOutLeft!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_IsDragOutRight(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    float _offset = (float)LuaAPI.lua_tonumber(L, 2);
                    
                        bool gen_ret = gen_to_be_invoked.IsDragOutRight( _offset );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    return 1;
                }
                if(gen_param_count == 1)
                {
                    
                        bool gen_ret = gen_to_be_invoked.IsDragOutRight(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to DeerUIEventListener.IsDragOutRight!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_IsDragOutUp(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    float _offset = (float)LuaAPI.lua_tonumber(L, 2);
                    
                        bool gen_ret = gen_to_be_invoked.IsDragOutUp( _offset );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    return 1;
                }
                if(gen_param_count == 1)
                {
                    
                        bool gen_ret = gen_to_be_invoked.IsDragOutUp(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to DeerUIEventListener.IsDragOutUp!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_IsDragOutDown(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    float _offset = (float)LuaAPI.lua_tonumber(L, 2);
                    
                        bool gen_ret = gen_to_be_invoked.IsDragOutDown( _offset );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    return 1;
                }
                if(gen_param_count == 1)
                {
                    
                        bool gen_ret = gen_to_be_invoked.IsDragOutDown(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to DeerUIEventListener.IsDragOutDown!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_IsClickWithMovingThing(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                
                    bool gen_ret = gen_to_be_invoked.IsClickWithMovingThing(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_TouchEnabled(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.TouchEnabled);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_IsRaycastToParentEvent(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsRaycastToParentEvent);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_ParentEvent(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ParentEvent);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_AutoMoveFollowTouch(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.AutoMoveFollowTouch);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_TouchOffsetPos(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector2(L, gen_to_be_invoked.TouchOffsetPos);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_OffsetPosAniMoveTime(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.OffsetPosAniMoveTime);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_PixelTouchBeginPos(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector2(L, gen_to_be_invoked.PixelTouchBeginPos);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_PixelLastTouchPos(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector2(L, gen_to_be_invoked.PixelLastTouchPos);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_PixelOffsetPos(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector2(L, gen_to_be_invoked.PixelOffsetPos);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_PixelTotalOffsetPos(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector2(L, gen_to_be_invoked.PixelTotalOffsetPos);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_TouchEnabled(RealStatePtr L)
        {
            
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.TouchEnabled = LuaAPI.lua_toboolean(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_IsRaycastToParentEvent(RealStatePtr L)
        {
            
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.IsRaycastToParentEvent = LuaAPI.lua_toboolean(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_ParentEvent(RealStatePtr L)
        {
            
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.ParentEvent = (DeerUIEventListener)translator.GetObject(L, 2, typeof(DeerUIEventListener));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_AutoMoveFollowTouch(RealStatePtr L)
        {
            
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AutoMoveFollowTouch = LuaAPI.lua_toboolean(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_TouchOffsetPos(RealStatePtr L)
        {
            
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector2 gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.TouchOffsetPos = gen_value;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_OffsetPosAniMoveTime(RealStatePtr L)
        {
            
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.OffsetPosAniMoveTime = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_PixelTouchBeginPos(RealStatePtr L)
        {
            
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector2 gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.PixelTouchBeginPos = gen_value;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_PixelLastTouchPos(RealStatePtr L)
        {
            
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector2 gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.PixelLastTouchPos = gen_value;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_PixelOffsetPos(RealStatePtr L)
        {
            
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector2 gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.PixelOffsetPos = gen_value;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_PixelTotalOffsetPos(RealStatePtr L)
        {
            
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector2 gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.PixelTotalOffsetPos = gen_value;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _e_OnTouchBegin(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                DeerUIEventListener.EventParams gen_delegate = translator.GetDelegate<DeerUIEventListener.EventParams>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need DeerUIEventListener.EventParams!");
                }
                
                if (gen_param_count == 3) 
                {
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        gen_to_be_invoked.OnTouchBegin += gen_delegate;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        gen_to_be_invoked.OnTouchBegin -= gen_delegate;
                        return 0;
                    }
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to DeerUIEventListener.OnTouchBegin!");
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _e_OnTouchEnd(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                DeerUIEventListener.EventParams gen_delegate = translator.GetDelegate<DeerUIEventListener.EventParams>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need DeerUIEventListener.EventParams!");
                }
                
                if (gen_param_count == 3) 
                {
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        gen_to_be_invoked.OnTouchEnd += gen_delegate;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        gen_to_be_invoked.OnTouchEnd -= gen_delegate;
                        return 0;
                    }
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to DeerUIEventListener.OnTouchEnd!");
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _e_OnMoving(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                DeerUIEventListener.EventParams gen_delegate = translator.GetDelegate<DeerUIEventListener.EventParams>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need DeerUIEventListener.EventParams!");
                }
                
                if (gen_param_count == 3) 
                {
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        gen_to_be_invoked.OnMoving += gen_delegate;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        gen_to_be_invoked.OnMoving -= gen_delegate;
                        return 0;
                    }
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to DeerUIEventListener.OnMoving!");
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _e_OnWillMoveTo(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                DeerUIEventListener.EventParams gen_delegate = translator.GetDelegate<DeerUIEventListener.EventParams>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need DeerUIEventListener.EventParams!");
                }
                
                if (gen_param_count == 3) 
                {
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        gen_to_be_invoked.OnWillMoveTo += gen_delegate;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        gen_to_be_invoked.OnWillMoveTo -= gen_delegate;
                        return 0;
                    }
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to DeerUIEventListener.OnWillMoveTo!");
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _e_OnSingleClick(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
                DeerUIEventListener gen_to_be_invoked = (DeerUIEventListener)translator.FastGetCSObj(L, 1);
                DeerUIEventListener.EventParams gen_delegate = translator.GetDelegate<DeerUIEventListener.EventParams>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need DeerUIEventListener.EventParams!");
                }
                
                if (gen_param_count == 3) 
                {
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        gen_to_be_invoked.OnSingleClick += gen_delegate;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        gen_to_be_invoked.OnSingleClick -= gen_delegate;
                        return 0;
                    }
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to DeerUIEventListener.OnSingleClick!");
            return 0;
        }
        
    }
    
}

#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using XLua;
using System;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class BigSceneTouchMoveWrap 
    {
        
        
        
        static LuaCSFunction cachedCallback0;
        static LuaCSFunction cachedCallback1;
        static LuaCSFunction cachedCallback2;
        static LuaCSFunction cachedCallback3;
        static LuaCSFunction cachedCallback4;
        static LuaCSFunction cachedCallback5;
        static LuaCSFunction cachedCallback6;
        static LuaCSFunction cachedCallback7;
        static LuaCSFunction cachedCallback8;
        static LuaCSFunction cachedCallback9;
        static LuaCSFunction cachedCallback10;
        static LuaCSFunction cachedCallback11;
        static LuaCSFunction cachedCallback12;
        static LuaCSFunction cachedCallback13;
        static LuaCSFunction cachedCallback14;
        static LuaCSFunction cachedCallback15;
        static LuaCSFunction cachedCallback16;
        static LuaCSFunction cachedCallback17;
        static LuaCSFunction cachedCallback18;
        static LuaCSFunction cachedCallback19;
        static LuaCSFunction cachedCallback20;
        static LuaCSFunction cachedCallback21;
        static LuaCSFunction cachedCallback22;
        static LuaCSFunction cachedCallback23;
        static LuaCSFunction cachedCallback24;
        static LuaCSFunction cachedCallback25;
        static LuaCSFunction cachedCallback26;
        static LuaCSFunction cachedCallback27;
        static LuaCSFunction cachedCallback28;
        static LuaCSFunction cachedCallback29;
        static LuaCSFunction cachedCallback30;
        static LuaCSFunction cachedCallback31;
        static LuaCSFunction cachedCallback32;
        static LuaCSFunction cachedCallback33;
        static LuaCSFunction cachedCallback34;
        static LuaCSFunction cachedCallback35;
        static LuaCSFunction cachedCallback36;
        static LuaCSFunction cachedCallback37;
        static LuaCSFunction cachedCallback38;
        static LuaCSFunction cachedCallback39;
        
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(BigSceneTouchMove);
			Utils.BeginObjectRegister(type, L, translator, 0, 7, 15, 15, -1);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Awake", _m_Awake);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Start", _m_Start);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LateUpdate", _m_LateUpdate);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "borderChange", _m_borderChange);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RaycastDownFun", _e_RaycastDownFun);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RaycastUpFun", _e_RaycastUpFun);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RayCastSelectGroundRaycastFun", _e_RayCastSelectGroundRaycastFun);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_Velocity", _g_get_m_Velocity);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_fmaxScale", _g_get_m_fmaxScale);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_fminScale", _g_get_m_fminScale);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_fOffMaxScale", _g_get_m_fOffMaxScale);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_fOffMinScale", _g_get_m_fOffMinScale);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_fScaleSpeed", _g_get_m_fScaleSpeed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_BeginX", _g_get_m_BeginX);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_BeginY", _g_get_m_BeginY);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_EndX", _g_get_m_EndX);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_EndY", _g_get_m_EndY);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_showMoveUITime", _g_get_m_showMoveUITime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_bShowMoveUITime", _g_get_m_bShowMoveUITime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_bBeginShowHideUI", _g_get_m_bBeginShowHideUI);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_bChangeScale", _g_get_m_bChangeScale);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_beginMousePosition", _g_get_m_beginMousePosition);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_Velocity", _s_set_m_Velocity);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_fmaxScale", _s_set_m_fmaxScale);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_fminScale", _s_set_m_fminScale);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_fOffMaxScale", _s_set_m_fOffMaxScale);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_fOffMinScale", _s_set_m_fOffMinScale);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_fScaleSpeed", _s_set_m_fScaleSpeed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_BeginX", _s_set_m_BeginX);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_BeginY", _s_set_m_BeginY);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_EndX", _s_set_m_EndX);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_EndY", _s_set_m_EndY);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_showMoveUITime", _s_set_m_showMoveUITime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_bShowMoveUITime", _s_set_m_bShowMoveUITime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_bBeginShowHideUI", _s_set_m_bBeginShowHideUI);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_bChangeScale", _s_set_m_bChangeScale);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_beginMousePosition", _s_set_m_beginMousePosition);
            
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 1);
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "m_World", _g_get_m_World);
			
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "m_World", _s_set_m_World);
            
			Utils.EndClassRegister(type, L, translator);
		}
        
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    BigSceneTouchMove gen_ret = new BigSceneTouchMove();
					translator.Push(L, gen_ret);
                    return 1;
                }
                
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to BigSceneTouchMove constructor!");
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Awake(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
            
            
                gen_to_be_invoked.Awake(  );
            
            
            
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Start(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
            
            
                gen_to_be_invoked.Start(  );
            
            
            
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_LateUpdate(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
            
            
                gen_to_be_invoked.LateUpdate(  );
            
            
            
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_borderChange(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                float gen_param0 = (float)LuaAPI.lua_tonumber(L, 2);
                float gen_param1 = (float)LuaAPI.lua_tonumber(L, 3);
                float gen_param2 = (float)LuaAPI.lua_tonumber(L, 4);
            
            
                gen_to_be_invoked.borderChange( gen_param0, gen_param1, gen_param2 );
            
            
            
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_m_Velocity(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector2(L, gen_to_be_invoked.m_Velocity);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_m_fmaxScale(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.m_fmaxScale);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_m_fminScale(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.m_fminScale);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_m_fOffMaxScale(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.m_fOffMaxScale);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_m_fOffMinScale(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.m_fOffMinScale);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_m_fScaleSpeed(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.m_fScaleSpeed);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_m_BeginX(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.m_BeginX);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_m_BeginY(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.m_BeginY);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_m_EndX(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.m_EndX);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_m_EndY(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.m_EndY);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_m_showMoveUITime(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.m_showMoveUITime);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_m_bShowMoveUITime(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.m_bShowMoveUITime);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_m_bBeginShowHideUI(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.m_bBeginShowHideUI);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_m_bChangeScale(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.m_bChangeScale);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_m_World(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.Push(L, BigSceneTouchMove.m_World);
			    
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_m_beginMousePosition(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector2(L, gen_to_be_invoked.m_beginMousePosition);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_m_Velocity(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector2 gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.m_Velocity = gen_value;
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_m_fmaxScale(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_fmaxScale = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_m_fminScale(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_fminScale = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_m_fOffMaxScale(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_fOffMaxScale = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_m_fOffMinScale(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_fOffMinScale = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_m_fScaleSpeed(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_fScaleSpeed = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_m_BeginX(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_BeginX = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_m_BeginY(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_BeginY = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_m_EndX(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_EndX = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_m_EndY(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_EndY = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_m_showMoveUITime(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_showMoveUITime = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_m_bShowMoveUITime(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_bShowMoveUITime = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_m_bBeginShowHideUI(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_bBeginShowHideUI = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_m_bChangeScale(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_bChangeScale = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_m_World(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove.m_World = (IsoTools.IsoWorld)translator.GetObject(L, 1, typeof(IsoTools.IsoWorld));
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_m_beginMousePosition(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector2 gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.m_beginMousePosition = gen_value;
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_RaycastDownFun(RealStatePtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
                BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                System.Action<UnityEngine.RaycastHit> gen_delegate_cb = translator.GetDelegate<System.Action<UnityEngine.RaycastHit>>(L, 3);
                if(gen_delegate_cb == null) {
                    return LuaAPI.luaL_error(L, "#3 need System.Action<UnityEngine.RaycastHit>!");
                }
                if(gen_param_count == 3) {
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+")) {
                        gen_to_be_invoked.RaycastDownFun += gen_delegate_cb;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-")) {
                        gen_to_be_invoked.RaycastDownFun -= gen_delegate_cb;
                        return 0;
                    }
                }
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            LuaAPI.luaL_error(L, "invalid arguments to BigSceneTouchMove.RaycastDownFun!");
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_RaycastUpFun(RealStatePtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
                BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                System.Action<UnityEngine.RaycastHit> gen_delegate_cb = translator.GetDelegate<System.Action<UnityEngine.RaycastHit>>(L, 3);
                if(gen_delegate_cb == null) {
                    return LuaAPI.luaL_error(L, "#3 need System.Action<UnityEngine.RaycastHit>!");
                }
                if(gen_param_count == 3) {
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+")) {
                        gen_to_be_invoked.RaycastUpFun += gen_delegate_cb;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-")) {
                        gen_to_be_invoked.RaycastUpFun -= gen_delegate_cb;
                        return 0;
                    }
                }
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            LuaAPI.luaL_error(L, "invalid arguments to BigSceneTouchMove.RaycastUpFun!");
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_RayCastSelectGroundRaycastFun(RealStatePtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
                BigSceneTouchMove gen_to_be_invoked = (BigSceneTouchMove)translator.FastGetCSObj(L, 1);
                SelectGroundCallBack gen_delegate_cb = translator.GetDelegate<SelectGroundCallBack>(L, 3);
                if(gen_delegate_cb == null) {
                    return LuaAPI.luaL_error(L, "#3 need SelectGroundCallBack!");
                }
                if(gen_param_count == 3) {
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+")) {
                        gen_to_be_invoked.RayCastSelectGroundRaycastFun += gen_delegate_cb;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-")) {
                        gen_to_be_invoked.RayCastSelectGroundRaycastFun -= gen_delegate_cb;
                        return 0;
                    }
                }
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            LuaAPI.luaL_error(L, "invalid arguments to BigSceneTouchMove.RayCastSelectGroundRaycastFun!");
            return 0;
        }
        
    }
}

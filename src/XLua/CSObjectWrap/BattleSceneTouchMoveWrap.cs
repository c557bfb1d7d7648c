#pragma warning disable 414
using System;
using XLua;
using RealStatePtr = System.IntPtr;
namespace XLua.CSObjectWrap
{
    using Push=XLua.LuaDLL.Lua;
    public class BattleSceneTouchMoveWrap
    {
        /// <summary>
        /// Binds every exposed member of BattleSceneTouchMove to the given Lua state. The object
        /// tables are opened first, filled with method, getter and setter entries, and closed, and
        /// only then is the class table with its constructor set up, so the calls must stay in this
        /// order.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            // The translator is looked up per Lua state, which lets the same wrapper serve several
            // states, each with its own object mapping.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(BattleSceneTouchMove);
            // The 8, 12 and 12 equal the counts of METHOD_IDX, GETTER_IDX and SETTER_IDX
            // registrations that follow: four methods plus four events, then twelve fields each
            // way. When a member is added or removed below, these numbers should change with it.
            Utils.BeginObjectRegister(type, L, translator, 0, 8, 12, 12, -1);
            
			
			// Lua can call the lifecycle-named methods directly, for example obj:Update(), in
			// addition to whatever engine calls the object itself receives.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Awake", _m_Awake);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Update", _m_Update);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDestroy", _m_OnDestroy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "setMoveTarget", _m_setMoveTarget);
			// The events go into the method table too, so Lua reaches them with call syntax such
			// as obj:RaycastDownFun("+", handler) rather than as fields.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RaycastMoveSelectObject", _e_RaycastMoveSelectObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RaycastDownFun", _e_RaycastDownFun);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RaycastUnMoveSelectObjectFun", _e_RaycastUnMoveSelectObjectFun);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RayCastMoveRaycastNullFun", _e_RayCastMoveRaycastNullFun);
			
			
			// Each public field gets a getter entry under its own name, so reading
			// obj.m_touchSpeed in Lua runs the matching _g_get_ callback.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_beginMousePosition", _g_get_m_beginMousePosition);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_maxScaleZ", _g_get_m_maxScaleZ);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_minScaleZ", _g_get_m_minScaleZ);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_scaleSpeed", _g_get_m_scaleSpeed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_touchSpeed", _g_get_m_touchSpeed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_bBeginMoveByUI", _g_get_m_bBeginMoveByUI);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_bBeginMoveScene", _g_get_m_bBeginMoveScene);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_transform", _g_get_m_transform);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_xDiff", _g_get_m_xDiff);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_xDiffRight", _g_get_m_xDiffRight);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_yDiffUp", _g_get_m_yDiffUp);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_yDiffDown", _g_get_m_yDiffDown);
            
			// Each getter has a matching setter under the same name; an assignment such as
			// obj.m_touchSpeed = 2 in Lua runs the _s_set_ callback with the new value at slot 2.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_beginMousePosition", _s_set_m_beginMousePosition);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_maxScaleZ", _s_set_m_maxScaleZ);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_minScaleZ", _s_set_m_minScaleZ);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_scaleSpeed", _s_set_m_scaleSpeed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_touchSpeed", _s_set_m_touchSpeed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_bBeginMoveByUI", _s_set_m_bBeginMoveByUI);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_bBeginMoveScene", _s_set_m_bBeginMoveScene);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_transform", _s_set_m_transform);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_xDiff", _s_set_m_xDiff);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_xDiffRight", _s_set_m_xDiffRight);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_yDiffUp", _s_set_m_yDiffUp);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_yDiffDown", _s_set_m_yDiffDown);
            
			
			// No extra hooks are given here, so only the names registered above resolve on an
			// instance.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The constructor callback is attached to the class table; no static fields, getters
		    // or setters are added to it.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
        }

        
        /// <summary>
        /// The attribute marks the static method as a native callback, which ahead-of-time compiled
        /// platforms need before Lua can call it through a function pointer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // Slot 1 holds the class table itself, so a stack of exactly one value means a
			    // call with no constructor arguments; any other count skips the block and reaches
			    // the error at the end.
			    if(Push.lua_gettop(L) == 1)
                {
                    
                    // The new object is pushed to Lua and one result is reported, so Lua receives
                    // the instance as the call's value.
                    BattleSceneTouchMove __cl_gen_ret = new BattleSceneTouchMove();
                    translator.Push(L, __cl_gen_ret);
                    
                    return 1;
                }
            } catch(System.Exception __gen_e) {
                // Any exception from construction or pushing is turned into a Lua error whose
                // message starts with "c# exception:" followed by the exception text.
                return Push.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached only when arguments were passed, since no constructor overload takes any.
            return Push.luaL_error(L, "invalid arguments to BattleSceneTouchMove constructor!");
        }
        
        
        /// <summary>
        /// Calls Awake on the object at slot 1; extra Lua arguments are ignored because no other
        /// slot is read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Awake(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // If slot 1 is missing or holds some other object, the cast or the later member
                // access throws, and the catch below reports it as a Lua error instead of crashing
                // the host.
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                
                    
                    {
                        
                        gen_to_be_invoked.Awake(  );
                        
                        
                        
                        // Zero results are pushed, so the Lua call returns nothing.
                        return 0;
                    }
                    
                
        } catch(System.Exception gen_e) {
            return Push.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        
        /// <summary>
        /// Same pattern as _m_Awake: slot 1 is the target, nothing else is read, and nothing is
        /// returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Update(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                
                    
                    {
                        
                        gen_to_be_invoked.Update(  );
                        
                        
                        
                        return 0;
                    }
                    
                
        } catch(System.Exception gen_e) {
            return Push.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        
        /// <summary>
        /// Same pattern as _m_Awake for OnDestroy; the object stays reachable from Lua after this
        /// call, since the wrapper does not release it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnDestroy(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                
                    
                    {
                        
                        gen_to_be_invoked.OnDestroy(  );
                        
                        
                        
                        return 0;
                    }
                    
                
        } catch(System.Exception gen_e) {
            return Push.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        
        /// <summary>
        /// Expects obj:setMoveTarget(x, y, z), so the three coordinates sit at slots 2, 3 and 4
        /// after the object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_setMoveTarget(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                
                
                {
                    // lua_tonumber yields 0 for a missing or non-numeric slot, so
                    // obj:setMoveTarget(5) passes x = 5, y = 0, z = 0 without an error. The double
                    // from Lua is narrowed to float here.
                    float _x = (float)Push.lua_tonumber(L, 2);
                    float _y = (float)Push.lua_tonumber(L, 3);
                    float _z = (float)Push.lua_tonumber(L, 4);
                    
                    // Arguments are passed in slot order, so swapping two Lua arguments swaps the
                    // coordinates with no warning.
                    gen_to_be_invoked.setMoveTarget( _x, _y, _z );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Getters push exactly one value and return 1; an exception skips the push and returns
        /// through luaL_error instead.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_beginMousePosition(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                // The vector is pushed with a dedicated Vector2 push, and as a struct it is handed
                // over by value, so changing the Lua copy does not alter the field; assign through
                // the setter instead.
                translator.PushUnityEngineVector2(L, gen_to_be_invoked.m_beginMousePosition);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// The float field widens to a double for Lua with no loss, so a stored 1.5f reads back as
        /// exactly 1.5.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_maxScaleZ(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                Push.lua_pushnumber(L, gen_to_be_invoked.m_maxScaleZ);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Same float-to-number read as m_maxScaleZ; no check ties it to m_maxScaleZ, so Lua may
        /// read a minimum larger than the maximum if it set one.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_minScaleZ(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                Push.lua_pushnumber(L, gen_to_be_invoked.m_minScaleZ);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Plain float read; the value is whatever was last stored, by C# or by the setter below.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_scaleSpeed(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                Push.lua_pushnumber(L, gen_to_be_invoked.m_scaleSpeed);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Plain float read of m_touchSpeed, widened to a Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_touchSpeed(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                Push.lua_pushnumber(L, gen_to_be_invoked.m_touchSpeed);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Boolean fields are pushed as Lua booleans, so Lua sees true or false rather than 1 or 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_bBeginMoveByUI(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                Push.lua_pushboolean(L, gen_to_be_invoked.m_bBeginMoveByUI);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Same boolean push as m_bBeginMoveByUI, for m_bBeginMoveScene.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_bBeginMoveScene(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                Push.lua_pushboolean(L, gen_to_be_invoked.m_bBeginMoveScene);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// The Transform reference is pushed as a Lua-side handle to the same C# object, so changes
        /// made through it affect the real transform.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_transform(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.m_transform);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Float read of m_xDiff; the x and y difference fields are separate values with no link
        /// enforced in this wrapper.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_xDiff(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                Push.lua_pushnumber(L, gen_to_be_invoked.m_xDiff);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Float read of m_xDiffRight.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_xDiffRight(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                Push.lua_pushnumber(L, gen_to_be_invoked.m_xDiffRight);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Float read of m_yDiffUp.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_yDiffUp(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                Push.lua_pushnumber(L, gen_to_be_invoked.m_yDiffUp);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Float read of m_yDiffDown, the last of the twelve getters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_yDiffDown(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                Push.lua_pushnumber(L, gen_to_be_invoked.m_yDiffDown);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Setters read the new value from slot 2, store it and return 0, since an assignment
        /// produces no Lua result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_beginMousePosition(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                // The vector is read into a local first and only then stored, so a conversion
                // failure throws before the field is touched.
                UnityEngine.Vector2 gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.m_beginMousePosition = gen_value;
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// The Lua number is narrowed to float, so a value such as 0.1 is stored as the nearest
        /// float, and a non-number becomes 0 rather than raising an error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_maxScaleZ(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_maxScaleZ = (float)Push.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same narrowing float store as m_maxScaleZ; no range check keeps it at or below
        /// m_maxScaleZ.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_minScaleZ(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_minScaleZ = (float)Push.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Float store for m_scaleSpeed; non-numeric input silently becomes 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_scaleSpeed(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_scaleSpeed = (float)Push.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Float store for m_touchSpeed; assigning the string "abc" from Lua would store 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_touchSpeed(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_touchSpeed = (float)Push.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// lua_toboolean follows Lua truth rules: only nil and false give false, so assigning 0 or
        /// "" from Lua stores true.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_bBeginMoveByUI(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_bBeginMoveByUI = Push.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same Lua truth rules as m_bBeginMoveByUI, so obj.m_bBeginMoveScene = 0 stores true.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_bBeginMoveScene(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_bBeginMoveScene = Push.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// The Transform is fetched from slot 2 as that type and cast; a value of another type
        /// makes the cast throw, which the catch reports as a Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_transform(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_transform = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Float store for m_xDiff, with the same zero-on-non-number behaviour as the other float
        /// setters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_xDiff(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_xDiff = (float)Push.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Float store for m_xDiffRight.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_xDiffRight(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_xDiffRight = (float)Push.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Float store for m_yDiffUp.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_yDiffUp(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_yDiffUp = (float)Push.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Float store for m_yDiffDown, the last of the twelve setters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_yDiffDown(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_yDiffDown = (float)Push.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        
        /// <summary>
        /// Adds or removes a RaycastHit handler: Lua calls obj:RaycastMoveSelectObject("+", fn) or
        /// ("-", fn), leaving the object, the operator and the function at slots 1 to 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _e_RaycastMoveSelectObject(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // The stack size is kept to check that exactly the object, operator and function
			    // were passed.
			    int gen_op_type = Push.lua_gettop(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                // The delegate is fetched from slot 3 before the count is checked, so a call
                // missing its function fails here with the "#3 need" message.
                System.Action<UnityEngine.RaycastHit> gen_delegate_cb_in_cs = translator.GetDelegate<System.Action<UnityEngine.RaycastHit>>(L, 3);
                if (gen_delegate_cb_in_cs == null)
                {
                    return Push.luaL_error(L, "#3 need System.Action<UnityEngine.RaycastHit>!");
                }
                
                // Only a three-value stack is accepted; with more or fewer values the code falls
                // through to the "invalid arguments" error even when the delegate was found.
                if(gen_op_type == 3) {
                    // The operator is compared as a string, so "+" subscribes and "-"
                    // unsubscribes; any other string, such as "add", falls through to the error.
                    if(Push.xlua_is_eq_str(L, 2, "+")) {
                        gen_to_be_invoked.RaycastMoveSelectObject += gen_delegate_cb_in_cs;
                        return 0;
                    }
                    if(Push.xlua_is_eq_str(L, 2, "-")) {
                        gen_to_be_invoked.RaycastMoveSelectObject -= gen_delegate_cb_in_cs;
                        return 0;
                    }
                }
            } catch(System.Exception gen_e) {
                // Exceptions from fetching the object or delegate, or from the event accessors,
                // become Lua errors here.
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            // luaL_error raises the Lua error, so the Lua caller sees this message rather than a
            // return value.
            Push.luaL_error(L, "invalid arguments to BattleSceneTouchMove.RaycastMoveSelectObject!");
            return 0;
        }
        
        /// <summary>
        /// Same add and remove protocol as RaycastMoveSelectObject, for handlers that take a
        /// RaycastHit on RaycastDownFun.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _e_RaycastDownFun(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int gen_op_type = Push.lua_gettop(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                System.Action<UnityEngine.RaycastHit> gen_delegate_cb_in_cs = translator.GetDelegate<System.Action<UnityEngine.RaycastHit>>(L, 3);
                if (gen_delegate_cb_in_cs == null)
                {
                    return Push.luaL_error(L, "#3 need System.Action<UnityEngine.RaycastHit>!");
                }
                
                if(gen_op_type == 3) {
                    if(Push.xlua_is_eq_str(L, 2, "+")) {
                        gen_to_be_invoked.RaycastDownFun += gen_delegate_cb_in_cs;
                        return 0;
                    }
                    if(Push.xlua_is_eq_str(L, 2, "-")) {
                        gen_to_be_invoked.RaycastDownFun -= gen_delegate_cb_in_cs;
                        return 0;
                    }
                }
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            Push.luaL_error(L, "invalid arguments to BattleSceneTouchMove.RaycastDownFun!");
            return 0;
        }
        
        /// <summary>
        /// Same protocol, but the handler type is a plain System.Action, so the Lua function is
        /// wrapped as a delegate that takes no arguments.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _e_RaycastUnMoveSelectObjectFun(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int gen_op_type = Push.lua_gettop(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                // A Lua value that cannot become a System.Action yields null here and ends in the
                // "#3 need System.Action!" error.
                System.Action gen_delegate_cb_in_cs = translator.GetDelegate<System.Action>(L, 3);
                if (gen_delegate_cb_in_cs == null)
                {
                    return Push.luaL_error(L, "#3 need System.Action!");
                }
                
                if(gen_op_type == 3) {
                    if(Push.xlua_is_eq_str(L, 2, "+")) {
                        gen_to_be_invoked.RaycastUnMoveSelectObjectFun += gen_delegate_cb_in_cs;
                        return 0;
                    }
                    if(Push.xlua_is_eq_str(L, 2, "-")) {
                        gen_to_be_invoked.RaycastUnMoveSelectObjectFun -= gen_delegate_cb_in_cs;
                        return 0;
                    }
                }
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            Push.luaL_error(L, "invalid arguments to BattleSceneTouchMove.RaycastUnMoveSelectObjectFun!");
            return 0;
        }
        
        /// <summary>
        /// Same no-argument System.Action protocol as RaycastUnMoveSelectObjectFun, for
        /// RayCastMoveRaycastNullFun.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _e_RayCastMoveRaycastNullFun(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int gen_op_type = Push.lua_gettop(L);
                BattleSceneTouchMove gen_to_be_invoked = (BattleSceneTouchMove)translator.FastGetCSObj(L, 1);
                System.Action gen_delegate_cb_in_cs = translator.GetDelegate<System.Action>(L, 3);
                if (gen_delegate_cb_in_cs == null)
                {
                    return Push.luaL_error(L, "#3 need System.Action!");
                }
                
                if(gen_op_type == 3) {
                    if(Push.xlua_is_eq_str(L, 2, "+")) {
                        gen_to_be_invoked.RayCastMoveRaycastNullFun += gen_delegate_cb_in_cs;
                        return 0;
                    }
                    if(Push.xlua_is_eq_str(L, 2, "-")) {
                        gen_to_be_invoked.RayCastMoveRaycastNullFun -= gen_delegate_cb_in_cs;
                        return 0;
                    }
                }
            } catch(System.Exception gen_e) {
                return Push.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for a wrong argument count or an operator other than "+" or "-".
            Push.luaL_error(L, "invalid arguments to BattleSceneTouchMove.RayCastMoveRaycastNullFun!");
            return 0;
        }
    }
}

/*
 * Exposes ContinueTipBehaviour to Lua through xLua. __Register builds an instance metatable with
 * three methods and a readable and writable InitPos, plus a class table whose constructor is
 * __CreateInstance. Each callback finds the ObjectTranslator for the Lua state, reads its target
 * from stack slot 1, calls the C# member, and returns the number of values it pushed. C#
 * exceptions are turned into Lua errors by luaL_error, so they reach the calling script as errors.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class ContinueTipBehaviourWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(ContinueTipBehaviour);
            // The counts after translator mean zero metamethods, three methods, one getter and one
            // setter. The RegisterFunc indices -3, -2 and -1 then address the method, getter and
            // setter tables left on the stack.
            Utils.BeginObjectRegister(type, L, translator, 0, 3, 1, 1, -1);
            Utils.RegisterFunc(L, -3, "Start", _m_Start);
            Utils.RegisterFunc(L, -3, "ShowTip", _m_ShowTip);
            Utils.RegisterFunc(L, -3, "Reset", _m_Reset);
            Utils.RegisterFunc(L, -2, "InitPos", _g_get_InitPos);
            Utils.RegisterFunc(L, -1, "InitPos", _s_set_InitPos);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // No static getters or setters are registered, so Lua code only uses the class table
            // to construct instances.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A call with exactly one stack value constructs an instance. Any extra argument
                // falls through to the invalid-arguments error below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    ContinueTipBehaviour instance = new ContinueTipBehaviour();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to ContinueTipBehaviour constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Start(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 holds the receiver, as in tip:Start(). A wrong object type makes the cast
                // throw, and the catch below reports that as a Lua error.
                ContinueTipBehaviour self = (ContinueTipBehaviour)translator.FastGetCSObj(L, 1);
                self.Start();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ShowTip(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ContinueTipBehaviour self = (ContinueTipBehaviour)translator.FastGetCSObj(L, 1);
                self.ShowTip();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Reset(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ContinueTipBehaviour self = (ContinueTipBehaviour)translator.FastGetCSObj(L, 1);
                self.Reset();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_InitPos(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ContinueTipBehaviour self = (ContinueTipBehaviour)translator.FastGetCSObj(L, 1);
                // The Vector3 goes to Lua through its dedicated push function, and the return
                // below reports that one value.
                translator.PushUnityEngineVector3(L, self.InitPos);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_InitPos(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ContinueTipBehaviour self = (ContinueTipBehaviour)translator.FastGetCSObj(L, 1);
                Vector3 value;
                // Slot 2 holds the assigned value, as in tip.InitPos = v. Because Vector3 is a
                // struct, the behaviour keeps its own copy.
                translator.Get(L, 2, out value);
                self.InitPos = value;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // A setter leaves nothing on the stack, so it returns zero results.
            return 0;
        }
    }
}

/*
 * Registers PveSceneTouchMove with xLua so Lua can construct it and call Awake and borderChange on
 * an instance. Each callback finds the translator for the Lua state and takes the instance from
 * stack slot 1. It then reads any numeric arguments and calls the C# method. A C# exception is
 * turned into a Lua error carrying its text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class PveSceneTouchMoveWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(PveSceneTouchMove);
            // The counts are for metamethods, methods, getters and setters. The 2 matches the two
            // methods registered below, and no fields are exposed.
            Utils.BeginObjectRegister(type, L, translator, 0, 2, 0, 0, -1);
            Utils.RegisterFunc(L, -3, "Awake", _m_Awake);
            Utils.RegisterFunc(L, -3, "borderChange", _m_borderChange);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // Attaches __CreateInstance as the constructor; no static members are added.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a call whose sole stack value is the class itself constructs. Any extra
                // argument falls through to the invalid-arguments error below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    PveSceneTouchMove instance = new PveSceneTouchMove();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to PveSceneTouchMove constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Awake(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 holds the instance because Lua calls it as obj:Awake().
                PveSceneTouchMove self = (PveSceneTouchMove)translator.FastGetCSObj(L, 1);
                self.Awake();
                return 0;
            }
            catch (Exception e)
            {
                // luaL_error raises a Lua error with the exception text, so the failure surfaces
                // in the calling Lua code.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_borderChange(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                PveSceneTouchMove self = (PveSceneTouchMove)translator.FastGetCSObj(L, 1);
                // Slots 2 to 4 map to left, right and up in that order. Each lua_tonumber double
                // is narrowed to float, and a slot that is not a number reads as 0.
                float left = (float)LuaAPI.lua_tonumber(L, 2);
                float right = (float)LuaAPI.lua_tonumber(L, 3);
                float up = (float)LuaAPI.lua_tonumber(L, 4);
                self.borderChange(left, right, up);
                // Returning 0 tells Lua that no values were pushed.
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
    }
}

/*
 * Exposes PveVisibleOrInvisible to Lua through xLua: seven instance methods, plus a getter and a
 * setter for each of the two public item dictionaries. Every callback finds the translator for the
 * Lua state and takes the instance from stack slot 1. It converts the remaining slots to C#
 * arguments, calls the member, and pushes any result. A C# exception in any callback becomes a Lua
 * error with the exception text. The Start and OnDestroy lifecycle methods can also be run
 * directly from Lua, in addition to Unity calling them.
 */
using System;
using System.Collections.Generic;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class PveVisibleOrInvisibleWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(PveVisibleOrInvisible);
            // The counts are for metamethods, methods, getters and setters: 0, 7, 2, 2, matching
            // the RegisterFunc calls that follow.
            Utils.BeginObjectRegister(type, L, translator, 0, 7, 2, 2, -1);
            // Index -3 selects the method table left on the stack by BeginObjectRegister.
            Utils.RegisterFunc(L, -3, "Start", _m_Start);
            Utils.RegisterFunc(L, -3, "OnDestroy", _m_OnDestroy);
            Utils.RegisterFunc(L, -3, "onExitMap", _m_onExitMap);
            Utils.RegisterFunc(L, -3, "removeGroundObjectByKey", _m_removeGroundObjectByKey);
            Utils.RegisterFunc(L, -3, "getGroundItemObject", _m_getGroundItemObject);
            Utils.RegisterFunc(L, -3, "updateMapData", _m_updateMapData);
            Utils.RegisterFunc(L, -3, "LateUpdate", _m_LateUpdate);
            // -2 selects the getter table and -1 the setter table, so each dictionary name appears
            // once in each.
            Utils.RegisterFunc(L, -2, "m_mapItemObject", _g_get_m_mapItemObject);
            Utils.RegisterFunc(L, -2, "m_mapItemGroundObject", _g_get_m_mapItemGroundObject);
            Utils.RegisterFunc(L, -1, "m_mapItemObject", _s_set_m_mapItemObject);
            Utils.RegisterFunc(L, -1, "m_mapItemGroundObject", _s_set_m_mapItemGroundObject);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a call whose sole stack value is the class itself constructs. Anything else
                // reaches the invalid-arguments error.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    PveVisibleOrInvisible instance = new PveVisibleOrInvisible();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to PveVisibleOrInvisible constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Start(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                PveVisibleOrInvisible self = (PveVisibleOrInvisible)translator.FastGetCSObj(L, 1);
                // Runs the whole Start body. Outside PVE mode it destroys the GameObject.
                // Otherwise it clears every cache, releases the "map" pictures and adds another
                // allLoadDone subscription on each call.
                self.Start();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_OnDestroy(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                PveVisibleOrInvisible self = (PveVisibleOrInvisible)translator.FastGetCSObj(L, 1);
                // Called from Lua, it destroys the item GameObjects, clears the caches and
                // unsubscribes. The component itself stays alive.
                self.OnDestroy();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_onExitMap(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                PveVisibleOrInvisible self = (PveVisibleOrInvisible)translator.FastGetCSObj(L, 1);
                // Rebuilds the block cache so each remaining ground item's cell reads as blocked.
                self.onExitMap();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_removeGroundObjectByKey(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                PveVisibleOrInvisible self = (PveVisibleOrInvisible)translator.FastGetCSObj(L, 1);
                // Slots 2 and 3 are read with xlua_tointeger as the x and y grid coordinates.
                // removeGroundObjectByKey joins them into the "x_y" key.
                int x = LuaAPI.xlua_tointeger(L, 2);
                int y = LuaAPI.xlua_tointeger(L, 3);
                self.removeGroundObjectByKey(x, y);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_getGroundItemObject(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                PveVisibleOrInvisible self = (PveVisibleOrInvisible)translator.FastGetCSObj(L, 1);
                int x = LuaAPI.xlua_tointeger(L, 2);
                int y = LuaAPI.xlua_tointeger(L, 3);
                // A cell with no ground item yields null, and that value is what Lua receives, so
                // Lua callers must handle nil.
                ItemPreObject item = self.getGroundItemObject(x, y);
                translator.Push(L, item);
                // Returns 1 because exactly one value, the item, was pushed.
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_updateMapData(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                PveVisibleOrInvisible self = (PveVisibleOrInvisible)translator.FastGetCSObj(L, 1);
                // Slot 2 is read as a string and passed on unchanged.
                string json = LuaAPI.lua_tostring(L, 2);
                self.updateMapData(json);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_LateUpdate(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                PveVisibleOrInvisible self = (PveVisibleOrInvisible)translator.FastGetCSObj(L, 1);
                self.LateUpdate();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_m_mapItemObject(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                PveVisibleOrInvisible self = (PveVisibleOrInvisible)translator.FastGetCSObj(L, 1);
                // Pushes the live dictionary object itself, so Lua changes made through it show up
                // in the component.
                translator.Push(L, self.m_mapItemObject);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached only when the push succeeded; the catch path returns the error result
            // instead.
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_m_mapItemGroundObject(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                PveVisibleOrInvisible self = (PveVisibleOrInvisible)translator.FastGetCSObj(L, 1);
                // The same live ground-item dictionary that getGroundItemObject,
                // removeGroundObjectByKey and the block cache rebuild read.
                translator.Push(L, self.m_mapItemGroundObject);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_m_mapItemObject(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                PveVisibleOrInvisible self = (PveVisibleOrInvisible)translator.FastGetCSObj(L, 1);
                // Replaces the whole dictionary with the object in slot 2, converted to
                // Dictionary<string, ItemPreObject>. OnDestroy later destroys the GameObjects of
                // whatever this new dictionary holds.
                self.m_mapItemObject = (Dictionary<string, ItemPreObject>)translator.GetObject(L, 2, typeof(Dictionary<string, ItemPreObject>));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Setters push nothing, so they return 0.
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_m_mapItemGroundObject(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                PveVisibleOrInvisible self = (PveVisibleOrInvisible)translator.FastGetCSObj(L, 1);
                // From here on the ground-item lookups, removals and block cache rebuilds all work
                // on the assigned dictionary.
                self.m_mapItemGroundObject = (Dictionary<string, ItemPreObject>)translator.GetObject(L, 2, typeof(Dictionary<string, ItemPreObject>));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}

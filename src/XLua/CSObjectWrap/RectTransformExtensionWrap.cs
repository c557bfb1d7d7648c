/*
 * Registers the static class RectTransformExtension with xLua without adding any members, so Lua
 * sees only the type. Its constructor callback always raises an error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class RectTransformExtensionWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(RectTransformExtension);
            // Every member count is zero, so the object method, getter and setter tables stay
            // empty.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            // A static class has no instances, so any construction attempt from Lua fails with
            // this message.
            return LuaAPI.luaL_error(L, "RectTransformExtension does not have a constructor!");
        }
    }
}

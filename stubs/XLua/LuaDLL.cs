// Stand-in for xLua: the C calls that the generated wraps make, on KeraLua's Lua 5.4.
using System;
using KeraLua;

namespace XLua.LuaDLL
{
    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        private static KeraLua.Lua S(IntPtr L)
        {
            return ObjectTranslatorPool.Instance.Find(L).State(L);
        }

        public static int lua_gettop(IntPtr L) { return S(L).GetTop(); }
        public static void lua_pushboolean(IntPtr L, bool b) { S(L).PushBoolean(b); }
        public static void lua_pushnumber(IntPtr L, double n) { S(L).PushNumber(n); }
        public static bool lua_toboolean(IntPtr L, int index) { return S(L).ToBoolean(index); }
        public static double lua_tonumber(IntPtr L, int index) { return S(L).ToNumber(index); }
        public static string lua_tostring(IntPtr L, int index) { return S(L).ToString(index, false); }
        public static void xlua_pushinteger(IntPtr L, int n) { S(L).PushInteger(n); }

        public static bool xlua_is_eq_str(IntPtr L, int index, string str)
        {
            KeraLua.Lua l = S(L);
            return l.Type(index) == LuaType.String && l.ToString(index, false) == str;
        }

        public static int xlua_tointeger(IntPtr L, int index)
        {
            KeraLua.Lua l = S(L);
            return l.IsInteger(index) ? (int)l.ToInteger(index) : (int)l.ToNumber(index);
        }

        /// <summary>
        /// Does not unwind (a Lua error must not cross C# frames): records the message, and the
        /// Lua closure around the calling C# function raises it once that function returns.
        /// </summary>
        public static int luaL_error(IntPtr L, string message)
        {
            ObjectTranslator.SetError(message);
            return 0;
        }
    }
}

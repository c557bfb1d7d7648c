// Stand-in for xLua: the bridge between C# and Lua that the scripts and the generated wraps call.
using System;
using System.Collections.Generic;

namespace XLua
{
    public enum GenFlag
    {
        No = 0,
        GCOptimize = 1,
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Delegate)]
    public class LuaCallCSharpAttribute : Attribute
    {
        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Delegate)]
    public class CSharpCallLuaAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public class LuaEnv : IDisposable
    {
        public LuaTable Global
        {
            get { throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua"); }
        }

        public LuaTable NewTable()
        {
            throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua");
        }

        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua");
        }

        public void Dispose()
        {
        }
    }

    public class LuaBase : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    public class LuaTable : LuaBase
    {
        public void Get<TValue>(string key, out TValue value)
        {
            throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua");
        }

        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua");
        }

        public void SetMetaTable(LuaTable metaTable)
        {
            throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua");
        }

        public T Cast<T>()
        {
            throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua");
        }
    }

    public class LuaFunction : LuaBase
    {
        public object[] Call(params object[] args)
        {
            throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua");
        }
    }

    public class ObjectTranslator
    {
        public void Push(IntPtr L, object o)
        {
            throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua");
        }

        public void PushUnityEngineVector2(IntPtr L, UnityEngine.Vector2 v)
        {
            Push(L, v);
        }

        public void PushUnityEngineVector3(IntPtr L, UnityEngine.Vector3 v)
        {
            Push(L, v);
        }

        public object FastGetCSObj(IntPtr L, int index)
        {
            throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua");
        }

        public object GetObject(IntPtr L, int index, Type type)
        {
            throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua");
        }

        public void Get<T>(IntPtr L, int index, out T value)
        {
            value = (T)GetObject(L, index, typeof(T));
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class
        {
            throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua");
        }
    }

    public class ObjectTranslatorPool
    {
        public static readonly ObjectTranslatorPool Instance = new ObjectTranslatorPool();

        public ObjectTranslator Find(IntPtr L)
        {
            throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua");
        }
    }

    public static class Utils
    {
        public const int OBJ_META_IDX = -4;
        public const int METHOD_IDX = -3;
        public const int GETTER_IDX = -2;
        public const int SETTER_IDX = -1;
        public const int CLS_IDX = -4;
        public const int CLS_META_IDX = -3;
        public const int CLS_GETTER_IDX = -2;
        public const int CLS_SETTER_IDX = -1;

        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count, int getter_count, int setter_count, int type_id = -1)
        {
            throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua");
        }

        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, LuaDLL.lua_CSFunction csIndexer, LuaDLL.lua_CSFunction csNewIndexer, Type base_type, LuaDLL.lua_CSFunction arrayIndexer, LuaDLL.lua_CSFunction arrayNewIndexer)
        {
            throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua");
        }

        public static void BeginClassRegister(Type type, IntPtr L, LuaDLL.lua_CSFunction creator, int class_field_count, int static_getter_count, int static_setter_count)
        {
            throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua");
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua");
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, LuaDLL.lua_CSFunction func)
        {
            throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua");
        }
    }
}

namespace XLua.LuaDLL
{
    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        public static int lua_gettop(IntPtr L) { throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua"); }
        public static void lua_pushboolean(IntPtr L, bool b) { throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua"); }
        public static void lua_pushnumber(IntPtr L, double n) { throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua"); }
        public static bool lua_toboolean(IntPtr L, int index) { throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua"); }
        public static double lua_tonumber(IntPtr L, int index) { throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua"); }
        public static string lua_tostring(IntPtr L, int index) { throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua"); }
        public static bool xlua_is_eq_str(IntPtr L, int index, string str) { throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua"); }
        public static void xlua_pushinteger(IntPtr L, int n) { throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua"); }
        public static int xlua_tointeger(IntPtr L, int index) { throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua"); }
        public static int luaL_error(IntPtr L, string message) { throw new NotImplementedException("Lua bridge: the xLua stand-in on KeraLua, LuaBehaviour, and the seven wraps callable from Lua"); }
    }
}

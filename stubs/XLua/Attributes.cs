// Stand-in for xLua: the attributes that mark what Lua calls and what calls Lua, and the error a failed Lua call throws.
using System;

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

    /// <summary>A Lua error met while C# ran Lua code (a chunk, a function, a table access).</summary>
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message)
        {
        }
    }
}

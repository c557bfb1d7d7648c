// Stand-in for xLua: references to Lua tables and functions held by C#, and interfaces mapped onto tables.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using KeraLua;

namespace XLua
{
    public class LuaBase : IDisposable
    {
        protected int luaReference;
        protected LuaEnv luaEnv;

        internal LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
        }

        internal void Push(KeraLua.Lua L, int extra = 0)
        {
            L.CheckStack(extra + 4);
            L.RawGetInteger(LuaRegistry.Index, luaReference);
        }

        /// <summary>Releases the registry reference that keeps the Lua value alive.</summary>
        public virtual void Dispose()
        {
            // The reference is released at once, and there is no finalizer, whereas xLua's LuaBase
            // also releases from its finalizer by queuing the unref for the env's Tick.
            if (luaReference > 0 && luaEnv.L != null)
                luaEnv.L.Unref(LuaRegistry.Index, luaReference);
            luaReference = 0;
        }
    }

    public class LuaTable : LuaBase
    {
        internal LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        public void Get<TValue>(string key, out TValue value)
        {
            value = (TValue)Get(key, typeof(TValue));
        }

        /// <summary>t[key] (metamethods apply) converted to the type.</summary>
        internal object Get(object key, Type type)
        {
            KeraLua.Lua L = luaEnv.L;
            luaEnv.translator.PushHelper(L, "get");
            Push(L);
            luaEnv.translator.Push(L.Handle, key);
            return luaEnv.translator.Call(L, 2, type);
        }

        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            KeraLua.Lua L = luaEnv.L;
            luaEnv.translator.PushHelper(L, "set");
            Push(L);
            luaEnv.translator.Push(L.Handle, key);
            luaEnv.translator.Push(L.Handle, value);
            luaEnv.translator.Call(L, 3, typeof(void));
        }

        public void SetMetaTable(LuaTable metaTable)
        {
            KeraLua.Lua L = luaEnv.L;
            Push(L);
            metaTable.Push(L);
            L.SetMetaTable(-2);
            L.Pop(1);
        }

        /// <summary>t:name(args...), its first result converted to the type.</summary>
        internal object CallMethod(string name, object[] args, Type ret)
        {
            KeraLua.Lua L = luaEnv.L;
            Push(L, args.Length);
            luaEnv.translator.PushHelper(L, "callm");
            L.Insert(-2);
            L.PushString(name);
            foreach (object arg in args)
                luaEnv.translator.Push(L.Handle, arg);
            return luaEnv.translator.Call(L, args.Length + 2, ret);
        }

        /// <summary>The table seen as a [CSharpCallLua] interface.</summary>
        public T Cast<T>()
        {
            return (T)Cast(typeof(T));
        }

        internal object Cast(Type type)
        {
            // Only interfaces work here, since DispatchProxy.Create throws ArgumentException for
            // any other type, whereas xLua's Cast also maps a table onto a class or struct by
            // copying its fields.
            object proxy = DispatchProxy.Create(type, typeof(LuaTableProxy));
            ((LuaTableProxy)proxy).table = this;
            return proxy;
        }
    }

    public class LuaFunction : LuaBase
    {
        internal LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        public object[] Call(params object[] args)
        {
            KeraLua.Lua L = luaEnv.L;
            int top = L.GetTop();
            args = args ?? new object[0];
            Push(L, args.Length);
            foreach (object arg in args)
                luaEnv.translator.Push(L.Handle, arg);
            luaEnv.translator.PCall(L, L.GetTop() - top - 1, -1);
            object[] results = new object[L.GetTop() - top];
            for (int i = 0; i < results.Length; i++)
                results[i] = luaEnv.translator.GetObject(L.Handle, top + 1 + i, typeof(object));
            L.SetTop(top);
            return results;
        }

        internal object Invoke(object[] args, Type ret)
        {
            KeraLua.Lua L = luaEnv.L;
            Push(L, args.Length);
            foreach (object arg in args)
                luaEnv.translator.Push(L.Handle, arg);
            return luaEnv.translator.Call(L, args.Length, ret);
        }

        /// <summary>A delegate of the type that calls this function.</summary>
        internal Delegate ToDelegate(Type type)
        {
            MethodInfo invoke = type.GetMethod("Invoke");
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression call = Expression.Call(Expression.Constant(this), typeof(LuaFunction).GetMethod("Invoke", BindingFlags.NonPublic | BindingFlags.Instance),
                Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))), Expression.Constant(invoke.ReturnType, typeof(Type)));
            Expression body = invoke.ReturnType == typeof(void) ? call : Expression.Convert(call, invoke.ReturnType);
            return Expression.Lambda(type, body, ps).Compile();
        }
    }

    /// <summary>An interface over a table: properties are its fields, methods its functions called with the table as self.</summary>
    public class LuaTableProxy : DispatchProxy
    {
        internal LuaTable table;

        protected override object Invoke(MethodInfo method, object[] args)
        {
            if (method.IsSpecialName && method.Name.StartsWith("get_"))
                return table.Get(method.Name.Substring(4), method.ReturnType);
            if (method.IsSpecialName && method.Name.StartsWith("set_"))
            {
                table.Set(method.Name.Substring(4), args[0]);
                return null;
            }
            return table.CallMethod(method.Name, args ?? new object[0], method.ReturnType);
        }
    }
}

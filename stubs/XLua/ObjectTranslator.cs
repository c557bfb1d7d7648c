// Stand-in for xLua: the translator between C# values and Lua values of one state, and the calls from Lua into C#.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua
{
    public partial class ObjectTranslator
    {
        // Every C# function that Lua calls goes through Dispatch, which finds it by the closure's upvalue.
        private static readonly List<LuaCSFunction> s_Funcs = new List<LuaCSFunction>();
        private static readonly Dictionary<LuaCSFunction, int> s_FuncIds = new Dictionary<LuaCSFunction, int>();
        private static readonly KeraLua.LuaFunction s_Dispatch = Dispatch;
        internal static readonly IntPtr Sentinel = new IntPtr(0x7A1E5);
        [ThreadStatic] private static string s_Error;
        private const int Magic = 0x584C5541;

        private readonly LuaEnv env;
        private readonly List<object> objects = new List<object>();
        private readonly Stack<int> free = new Stack<int>();
        private readonly Dictionary<object, int> reverse = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        private readonly Dictionary<Type, int[]> typeRefs = new Dictionary<Type, int[]>();
        private readonly List<Type> types = new List<Type>();
        private readonly Dictionary<IntPtr, LuaFunction> functions = new Dictionary<IntPtr, LuaFunction>();
        private readonly Dictionary<(IntPtr, Type), Delegate> delegates = new Dictionary<(IntPtr, Type), Delegate>();
        internal int helpersRef;

        internal ObjectTranslator(LuaEnv env)
        {
            this.env = env;
        }

        internal KeraLua.Lua State(IntPtr L)
        {
            if (env.L != null && L == env.L.Handle)
                return env.L;
            KeraLua.Lua thread = KeraLua.Lua.FromIntPtr(L);
            thread.Encoding = Encoding.UTF8;
            return thread;
        }

        internal static void SetError(string message)
        {
            s_Error = message;
        }

        /// <summary>Pushes the C# function as a C closure (Lua code wraps it before calling it).</summary>
        internal static void PushFunction(IntPtr L, LuaCSFunction f)
        {
            if (!s_FuncIds.TryGetValue(f, out int id))
            {
                id = s_Funcs.Count;
                s_Funcs.Add(f);
                s_FuncIds[f] = id;
            }
            KeraLua.Lua l = ObjectTranslatorPool.Instance.Find(L).State(L);
            l.PushInteger(id);
            l.PushCClosure(s_Dispatch, 1);
        }

        /// <summary>
        /// Runs the C# function; where it failed (luaL_error or an exception) it returns the
        /// sentinel and the message instead, for the Lua wrapper to raise.
        /// </summary>
        private static int Dispatch(IntPtr L)
        {
            KeraLua.Lua l = ObjectTranslatorPool.Instance.Find(L).State(L);
            LuaCSFunction f = s_Funcs[(int)l.ToInteger(KeraLua.Lua.UpValueIndex(1))];
            string outer = s_Error;
            s_Error = null;
            int n;
            try
            {
                n = f(L);
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                s_Error = "c# exception:" + e;
                n = 0;
            }
            string error = s_Error;
            s_Error = outer;
            if (error == null)
                return n;
            l.SetTop(0);
            l.PushLightUserData(Sentinel);
            l.PushString(error);
            return 2;
        }

        internal void PCall(KeraLua.Lua L, int nargs, int nresults)
        {
            int top = L.GetTop() - nargs - 1;
            if (L.PCall(nargs, nresults, 0) != LuaStatus.OK)
            {
                string message = L.ToString(-1, false) ?? "error object is not a string";
                L.SetTop(top);
                throw new LuaException(message);
            }
        }

        /// <summary>Calls the function below the nargs values on top; gives its first result as the type.</summary>
        internal object Call(KeraLua.Lua L, int nargs, Type ret)
        {
            int top = L.GetTop() - nargs - 1;
            PCall(L, nargs, ret == typeof(void) ? 0 : 1);
            try
            {
                return ret == typeof(void) ? null : GetObject(L.Handle, -1, ret);
            }
            finally
            {
                L.SetTop(top);
            }
        }

        internal void PushHelper(KeraLua.Lua L, string name)
        {
            L.RawGetInteger(LuaRegistry.Index, helpersRef);
            L.PushString(name);
            L.RawGet(-2);
            L.Remove(-2);
        }

        public void Push(IntPtr L, object o)
        {
            KeraLua.Lua l = State(L);
            l.CheckStack(4);
            switch (o)
            {
                case null: l.PushNil(); return;
                case bool b: l.PushBoolean(b); return;
                case string s: l.PushString(s); return;
                case LuaBase lb: lb.Push(l); return;
                // Enums reach Lua here as plain integers, so Lua compares them as numbers; xLua
                // pushes an enum value as a userdata object.
                case Enum e: l.PushInteger(Convert.ToInt64(e)); return;
                case float or double or decimal: l.PushNumber(Convert.ToDouble(o)); return;
                case IConvertible when o.GetType().IsPrimitive && !(o is char): l.PushInteger(Convert.ToInt64(o)); return;
            }
            // A reference is pushed as one userdata while Lua holds it; a struct as a boxed copy each time.
            bool byRef = !o.GetType().IsValueType;
            int index;
            if (byRef && reverse.TryGetValue(o, out index))
            {
                PushHelper(l, "cache");
                if (l.RawGetInteger(-1, index) == LuaType.UserData)
                {
                    l.Remove(-2);
                    return;
                }
                l.Pop(2);
            }
            EnsureType(L, o.GetType());
            index = free.Count > 0 ? free.Pop() : objects.Count;
            if (index == objects.Count)
                objects.Add(o);
            else
                objects[index] = o;
            if (byRef)
                reverse[o] = index;
            IntPtr p = l.NewUserData(8);
            Marshal.WriteInt32(p, Magic);
            Marshal.WriteInt32(p, 4, index);
            l.RawGetInteger(LuaRegistry.Index, typeRefs[o.GetType()][0]);
            l.SetMetaTable(-2);
            if (byRef)
            {
                PushHelper(l, "cache");
                l.PushCopy(-2);
                l.RawSetInteger(-2, index);
                l.Pop(1);
            }
        }

        public void PushUnityEngineVector2(IntPtr L, Vector2 v)
        {
            Push(L, v);
        }

        public void PushUnityEngineVector3(IntPtr L, Vector3 v)
        {
            Push(L, v);
        }

        /// <summary>The C# object of a userdata pushed by this translator, else null.</summary>
        public object FastGetCSObj(IntPtr L, int index)
        {
            KeraLua.Lua l = State(L);
            if (l.Type(index) != LuaType.UserData || l.RawLen(index) != 8)
                return null;
            IntPtr p = l.ToUserData(index);
            return Marshal.ReadInt32(p) == Magic ? objects[Marshal.ReadInt32(p, 4)] : null;
        }

        /// <summary>The Lua value converted to the type (a number to its numeric type or enum, a function to a delegate...).</summary>
        public object GetObject(IntPtr L, int index, Type type)
        {
            KeraLua.Lua l = State(L);
            index = l.AbsIndex(index);
            Type nt = Nullable.GetUnderlyingType(type) ?? type;
            switch (l.Type(index))
            {
                case LuaType.None:
                case LuaType.Nil:
                    return type.IsValueType && nt == type ? Activator.CreateInstance(type) : null;
                case LuaType.Boolean:
                    return l.ToBoolean(index);
                case LuaType.Number:
                    object n = l.IsInteger(index) ? l.ToInteger(index) : (object)l.ToNumber(index);
                    if (nt.IsEnum)
                        return Enum.ToObject(nt, Convert.ToInt64(n));
                    return nt == typeof(object) ? n : Convert.ChangeType(n, nt);
                case LuaType.String:
                    return l.ToString(index, false);
                case LuaType.Function:
                    if (typeof(Delegate).IsAssignableFrom(nt))
                        return GetDelegate(L, index, nt);
                    l.PushCopy(index);
                    return new LuaFunction(l.Ref(LuaRegistry.Index), env);
                case LuaType.Table:
                    if (nt == typeof(Vector2) || nt == typeof(Vector3))
                    {
                        float x = Field(l, index, "x"), y = Field(l, index, "y");
                        return nt == typeof(Vector2) ? (object)new Vector2(x, y) : new Vector3(x, y, Field(l, index, "z"));
                    }
                    l.PushCopy(index);
                    LuaTable table = new LuaTable(l.Ref(LuaRegistry.Index), env);
                    return nt.IsInterface && nt.IsDefined(typeof(CSharpCallLuaAttribute), false) ? table.Cast(nt) : table;
                case LuaType.UserData:
                    return FastGetCSObj(L, index);
                default:
                    return null;
            }
        }

        private static float Field(KeraLua.Lua l, int index, string key)
        {
            l.PushString(key);
            l.RawGet(index);
            float v = (float)l.ToNumber(-1);
            l.Pop(1);
            return v;
        }

        public void Get<T>(IntPtr L, int index, out T value)
        {
            value = (T)GetObject(L, index, typeof(T));
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class
        {
            return GetDelegate(L, index, typeof(T)) as T;
        }

        /// <summary>The delegate calling the Lua function; one per function and delegate type, so '-' removes what '+' added.</summary>
        private Delegate GetDelegate(IntPtr L, int index, Type type)
        {
            KeraLua.Lua l = State(L);
            if (l.Type(index) == LuaType.UserData)
                return FastGetCSObj(L, index) as Delegate;
            if (l.Type(index) != LuaType.Function)
                return null;
            IntPtr p = l.ToPointer(index);
            if (!functions.TryGetValue(p, out LuaFunction function))
            {
                l.PushCopy(index);
                functions[p] = function = new LuaFunction(l.Ref(LuaRegistry.Index), env);
            }
            if (!delegates.TryGetValue((p, type), out Delegate d))
                delegates[(p, type)] = d = function.ToDelegate(type);
            return d;
        }

        // Metamethods of every C# object's userdata.
        internal static int Gc(IntPtr L)
        {
            ObjectTranslator t = ObjectTranslatorPool.Instance.Find(L);
            int index = Marshal.ReadInt32(t.State(L).ToUserData(1), 4);
            object o = t.objects[index];
            if (o != null && t.reverse.TryGetValue(o, out int current) && current == index)
                t.reverse.Remove(o);
            t.objects[index] = null;
            t.free.Push(index);
            return 0;
        }

        internal static int Eq(IntPtr L)
        {
            ObjectTranslator t = ObjectTranslatorPool.Instance.Find(L);
            t.State(L).PushBoolean(Equals(t.FastGetCSObj(L, 1), t.FastGetCSObj(L, 2)));
            return 1;
        }

        internal static int ToStr(IntPtr L)
        {
            ObjectTranslator t = ObjectTranslatorPool.Instance.Find(L);
            // Only the object's ToString() is given here, or "null" when there is no object;
            // xLua's __tostring adds ": " and the object's hash code after it.
            t.State(L).PushString(t.FastGetCSObj(L, 1)?.ToString() ?? "null");
            return 1;
        }
    }
}

// Stand-in for xLua: how C# types reach Lua, by their generated wrap's __Register or else by reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using KeraLua;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua
{
    public partial class ObjectTranslator
    {
        private static readonly Dictionary<string, Type> s_TypesByName = new Dictionary<string, Type>();
        private static readonly Dictionary<string, bool> s_Namespaces = new Dictionary<string, bool>();

        private static string Name(Type t)
        {
            return t.FullName ?? t.Name;
        }

        private static Type FindWrap(Type t)
        {
            if (t.FullName == null || t.IsGenericType || t.IsArray)
                return null;
            return typeof(ObjectTranslator).Assembly.GetType("XLua.CSObjectWrap." + t.FullName.Replace(".", "").Replace("+", "") + "Wrap");
        }

        /// <summary>Makes the userdata metatable and the class table of the type (once).</summary>
        private void EnsureType(IntPtr L, Type t)
        {
            if (typeRefs.ContainsKey(t))
                return;
            typeRefs[t] = new int[2];
            types.Add(t);
            // Registration holds up to 8 values on the stack for each base type it goes through.
            State(L).CheckStack(12);
            Type wrap = FindWrap(t);
            if (wrap != null)
            {
                ((Action<IntPtr>)Delegate.CreateDelegate(typeof(Action<IntPtr>), wrap.GetMethod("__Register"))).Invoke(L);
                return;
            }
            Utils.BeginObjectRegister(t, L, this, 0, 0, 0, 0);
            Utils.EndObjectRegister(t, L, this, null, null, null, null, null);
            ConstructorInfo[] ctors = t.GetConstructors();
            Utils.BeginClassRegister(t, L, ctors.Length > 0 || t.IsValueType ? Caller(t, ctors, "constructor", true) : null, 0, 0, 0);
            Utils.EndClassRegister(t, L, this);
        }

        /// <summary>Stack: meta, methods, getters, setters (popped); the base type's members follow the type's own.</summary>
        internal void EndObject(IntPtr L, Type t)
        {
            KeraLua.Lua l = State(L);
            if (t.BaseType != null)
            {
                EnsureType(L, t.BaseType);
                l.RawGetInteger(LuaRegistry.Index, typeRefs[t.BaseType][0]);
            }
            else
                l.PushNil();
            if (FindWrap(t) == null)
                PushFunction(L, Resolver(t, false));
            else
                l.PushNil();
            PushHelper(l, "mkmeta");
            l.PushString(Name(t));
            l.Rotate(-8, 2);
            PCall(l, 7, 1);
            typeRefs[t][0] = l.Ref(LuaRegistry.Index);
        }

        /// <summary>Stack: class table, its metatable, static getters, static setters (popped).</summary>
        internal void EndClass(IntPtr L, Type t)
        {
            KeraLua.Lua l = State(L);
            if (FindWrap(t) == null)
                PushFunction(L, Resolver(t, true));
            else
                l.PushNil();
            PushHelper(l, "mkcls");
            l.PushInteger(types.IndexOf(t));
            l.PushString(Name(t));
            l.Rotate(-8, 3);
            PCall(l, 7, 1);
            typeRefs[t][1] = l.Ref(LuaRegistry.Index);
        }

        // CS.<name>: the class table of the type so named, true for a namespace, nothing else.
        internal static int ClassOf(IntPtr L)
        {
            ObjectTranslator t = ObjectTranslatorPool.Instance.Find(L);
            string name = LuaAPI.lua_tostring(L, 1);
            if (!s_TypesByName.TryGetValue(name, out Type type))
            {
                type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(x => x != null);
                s_TypesByName[name] = type;
            }
            KeraLua.Lua l = t.State(L);
            if (type != null)
            {
                t.EnsureType(L, type);
                l.RawGetInteger(LuaRegistry.Index, t.typeRefs[type][1]);
                return 1;
            }
            if (!s_Namespaces.TryGetValue(name, out bool isNamespace))
            {
                isNamespace = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types)
                    .Any(x => x.Namespace != null && (x.Namespace == name || x.Namespace.StartsWith(name + ".")));
                s_Namespaces[name] = isNamespace;
            }
            if (!isNamespace)
                return 0;
            l.PushBoolean(true);
            return 1;
        }

        private static IEnumerable<Type> Types(Assembly a)
        {
            try
            {
                return a.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(x => x != null);
            }
        }

        // typeof(CS.X): the System.Type of a class table's id.
        internal static int TypeOf(IntPtr L)
        {
            ObjectTranslator t = ObjectTranslatorPool.Instance.Find(L);
            KeraLua.Lua l = t.State(L);
            t.Push(L, l.Type(1) == LuaType.Number ? t.types[(int)l.ToInteger(1)] : null);
            return 1;
        }

        /// <summary>The function giving, by reflection, the method or the getter and setter of a member name.</summary>
        private LuaCSFunction Resolver(Type t, bool statics)
        {
            BindingFlags flags = BindingFlags.Public | (statics ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
            return L =>
            {
                string name = LuaAPI.lua_tostring(L, 1);
                if (name == null)
                    return 0;
                MemberInfo[] members = t.GetMember(name, flags);
                MethodInfo[] methods = members.OfType<MethodInfo>().Where(m => !m.IsGenericMethodDefinition).ToArray();
                if (methods.Length == 0 && members.Length == 0 && !statics)
                    methods = Extensions(t, name);
                if (methods.Length > 0)
                {
                    PushFunction(L, Caller(t, methods, name, statics));
                    return 1;
                }
                EventInfo ev = members.OfType<EventInfo>().FirstOrDefault();
                if (ev != null)
                {
                    // obj:Event('+', fn) adds fn's delegate, obj:Event('-', fn) removes it.
                    PushFunction(L, L2 =>
                    {
                        string op = State(L2).Type(2) == LuaType.String ? LuaAPI.lua_tostring(L2, 2) : null;
                        Delegate d = LuaAPI.lua_gettop(L2) == 3 ? GetDelegate(L2, 3, ev.EventHandlerType) : null;
                        if (d == null || op != "+" && op != "-")
                            return LuaAPI.luaL_error(L2, "invalid arguments to " + Name(t) + "." + name + "!");
                        if (op == "+")
                            ev.AddEventHandler(FastGetCSObj(L2, 1), d);
                        else
                            ev.RemoveEventHandler(FastGetCSObj(L2, 1), d);
                        return 0;
                    });
                    return 1;
                }
                FieldInfo field = members.OfType<FieldInfo>().FirstOrDefault();
                PropertyInfo prop = members.OfType<PropertyInfo>().FirstOrDefault(p => p.GetIndexParameters().Length == 0);
                if (field == null && prop == null)
                    return 0;
                KeraLua.Lua l = State(L);
                l.PushNil();
                if (field != null || prop.GetMethod?.IsPublic == true)
                    PushFunction(L, L2 =>
                    {
                        object self = statics ? null : FastGetCSObj(L2, 1);
                        Push(L2, field != null ? field.GetValue(self) : prop.GetValue(self));
                        return 1;
                    });
                else
                    l.PushNil();
                if (field != null ? !field.IsInitOnly && !field.IsLiteral : prop.SetMethod?.IsPublic == true)
                    PushFunction(L, L2 =>
                    {
                        object self = statics ? null : FastGetCSObj(L2, 1);
                        object value = GetObject(L2, statics ? 1 : 2, field != null ? field.FieldType : prop.PropertyType);
                        if (field != null)
                            field.SetValue(self, value);
                        else
                            prop.SetValue(self, value);
                        return 0;
                    });
                else
                    l.PushNil();
                return 3;
            };
        }

        private static MethodInfo[] s_Extensions;

        /// <summary>The public static extension methods so named in the [LuaCallCSharp] classes that the type fits, the nearest first.</summary>
        private static MethodInfo[] Extensions(Type t, string name)
        {
            if (s_Extensions == null)
                s_Extensions = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types)
                    .Where(c => c.IsAbstract && c.IsSealed && c.IsDefined(typeof(LuaCallCSharpAttribute), false))
                    .SelectMany(c => c.GetMethods(BindingFlags.Public | BindingFlags.Static))
                    .Where(m => m.IsDefined(typeof(System.Runtime.CompilerServices.ExtensionAttribute), false)).ToArray();
            return s_Extensions.Where(m => m.Name == name && m.GetParameters()[0].ParameterType.IsAssignableFrom(t))
                .OrderByDescending(m => Depth(m.GetParameters()[0].ParameterType)).ToArray();
        }

        private static int Depth(Type t)
        {
            return t == null ? 0 : 1 + Depth(t.BaseType);
        }

        /// <summary>Calls the first overload whose parameters the Lua arguments fit (self first for instance methods, the class table for constructors).</summary>
        private LuaCSFunction Caller(Type t, MethodBase[] overloads, string name, bool statics)
        {
            return L =>
            {
                bool ctor = name == "constructor";
                foreach (MethodBase m in overloads)
                {
                    // An extension method takes the object as its first argument.
                    int first = ctor || !statics && !m.IsStatic ? 2 : 1;
                    object[] args = TryArgs(L, first, LuaAPI.lua_gettop(L) - first + 1, m.GetParameters());
                    if (args == null)
                        continue;
                    object r = ctor ? ((ConstructorInfo)m).Invoke(args) : m.Invoke(m.IsStatic ? null : FastGetCSObj(L, 1), args);
                    if (m is MethodInfo mi && mi.ReturnType == typeof(void))
                        return 0;
                    Push(L, r);
                    return 1;
                }
                if (ctor && LuaAPI.lua_gettop(L) == 1 && t.IsValueType)
                {
                    Push(L, Activator.CreateInstance(t));
                    return 1;
                }
                return LuaAPI.luaL_error(L, "invalid arguments to " + Name(t) + "." + name + "!");
            };
        }

        private object[] TryArgs(IntPtr L, int first, int n, ParameterInfo[] ps)
        {
            bool varargs = ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute), false);
            int fixedCount = varargs ? ps.Length - 1 : ps.Length;
            if (n > fixedCount && !varargs)
                return null;
            object[] args = new object[ps.Length];
            for (int i = 0; i < fixedCount; i++)
            {
                if (i >= n)
                {
                    if (!ps[i].IsOptional)
                        return null;
                    args[i] = ps[i].HasDefaultValue ? ps[i].DefaultValue : Type.Missing;
                }
                else if (Matches(L, first + i, ps[i].ParameterType))
                    args[i] = GetObject(L, first + i, ps[i].ParameterType);
                else
                    return null;
            }
            if (varargs)
            {
                Type element = ps[fixedCount].ParameterType.GetElementType();
                Array rest = Array.CreateInstance(element, Math.Max(0, n - fixedCount));
                for (int i = 0; i < rest.Length; i++)
                {
                    if (!Matches(L, first + fixedCount + i, element))
                        return null;
                    rest.SetValue(GetObject(L, first + fixedCount + i, element), i);
                }
                args[fixedCount] = rest;
            }
            return args;
        }

        private bool Matches(IntPtr L, int index, Type type)
        {
            Type nt = Nullable.GetUnderlyingType(type) ?? type;
            switch (State(L).Type(index))
            {
                case LuaType.None:
                case LuaType.Nil:
                    return !type.IsValueType || nt != type;
                case LuaType.Boolean:
                    return nt == typeof(bool) || nt == typeof(object);
                case LuaType.Number:
                    if (nt.IsEnum || nt == typeof(float) || nt == typeof(double) || nt == typeof(decimal) || nt == typeof(object))
                        return true;
                    // A number with a fraction does not fit an integer parameter.
                    return nt.IsPrimitive && nt != typeof(bool) && nt != typeof(char) && nt != typeof(IntPtr) && nt != typeof(UIntPtr)
                        && State(L).ToNumber(index) % 1 == 0;
                case LuaType.String:
                    return nt == typeof(string) || nt == typeof(object);
                case LuaType.Function:
                    return typeof(Delegate).IsAssignableFrom(nt) || nt.IsAssignableFrom(typeof(LuaFunction));
                case LuaType.Table:
                    return nt.IsAssignableFrom(typeof(LuaTable)) || nt == typeof(Vector2) || nt == typeof(Vector3)
                        || (nt.IsInterface && nt.IsDefined(typeof(CSharpCallLuaAttribute), false));
                case LuaType.UserData:
                    return nt.IsInstanceOfType(FastGetCSObj(L, index));
                default:
                    return nt == typeof(object);
            }
        }
    }
}

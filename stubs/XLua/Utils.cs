// Stand-in for xLua: the registration calls of the generated wraps, and the pool that finds a state's translator.
using System;
using System.Collections.Generic;
using KeraLua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua
{
    public static class Utils
    {
        // Stack slots while an object is registered: its metatable, methods, getters, setters.
        public const int OBJ_META_IDX = -4;
        public const int METHOD_IDX = -3;
        public const int GETTER_IDX = -2;
        public const int SETTER_IDX = -1;
        // Stack slots while a class is registered: the class table, its metatable, static getters, static setters.
        public const int CLS_IDX = -4;
        public const int CLS_META_IDX = -3;
        public const int CLS_GETTER_IDX = -2;
        public const int CLS_SETTER_IDX = -1;

        private static KeraLua.Lua S(IntPtr L)
        {
            return ObjectTranslatorPool.Instance.Find(L).State(L);
        }

        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count, int getter_count, int setter_count, int type_id = -1)
        {
            KeraLua.Lua l = S(L);
            l.CreateTable(0, meta_count + 3);
            RegisterFunc(L, -1, "__gc", ObjectTranslator.Gc);
            RegisterFunc(L, -1, "__eq", ObjectTranslator.Eq);
            RegisterFunc(L, -1, "__tostring", ObjectTranslator.ToStr);
            l.CreateTable(0, method_count);
            l.CreateTable(0, getter_count);
            l.CreateTable(0, setter_count);
        }

        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, LuaCSFunction csIndexer, LuaCSFunction csNewIndexer, Type base_type, LuaCSFunction arrayIndexer, LuaCSFunction arrayNewIndexer)
        {
            translator.EndObject(L, type);
        }

        /// <summary>The creator is called with the class table first, then the script's arguments.</summary>
        public static void BeginClassRegister(Type type, IntPtr L, LuaCSFunction creator, int class_field_count, int static_getter_count, int static_setter_count)
        {
            KeraLua.Lua l = S(L);
            l.CreateTable(0, class_field_count);
            l.CreateTable(0, 3);
            if (creator != null)
                RegisterFunc(L, -1, "__call", creator);
            l.CreateTable(0, static_getter_count);
            l.CreateTable(0, static_setter_count);
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            translator.EndClass(L, type);
        }

        /// <summary>table_at_idx[name] = func, for a negative idx.</summary>
        public static void RegisterFunc(IntPtr L, int idx, string name, LuaCSFunction func)
        {
            KeraLua.Lua l = S(L);
            l.PushString(name);
            ObjectTranslator.PushFunction(L, func);
            l.RawSet(idx - 2);
        }
    }

    public class ObjectTranslatorPool
    {
        public static readonly ObjectTranslatorPool Instance = new ObjectTranslatorPool();

        private readonly List<ObjectTranslator> translators = new List<ObjectTranslator>();
        private readonly Dictionary<IntPtr, ObjectTranslator> byState = new Dictionary<IntPtr, ObjectTranslator>();

        internal ObjectTranslator Add(LuaEnv env)
        {
            ObjectTranslator translator = new ObjectTranslator(env);
            env.L.PushInteger(translators.Count);
            env.L.SetField((int)LuaRegistry.Index, "xlua.translator");
            translators.Add(translator);
            byState[env.L.Handle] = translator;
            return translator;
        }

        internal void Remove(IntPtr L)
        {
            translators[translators.IndexOf(byState[L])] = null;
            byState.Remove(L);
        }

        /// <summary>The translator of the state that L (its main thread, else a coroutine) belongs to.</summary>
        public ObjectTranslator Find(IntPtr L)
        {
            if (byState.TryGetValue(L, out ObjectTranslator translator))
                return translator;
            KeraLua.Lua l = KeraLua.Lua.FromIntPtr(L);
            l.GetField(LuaRegistry.Index, "xlua.translator");
            translator = translators[(int)l.ToInteger(-1)];
            l.Pop(1);
            return translator;
        }
    }
}

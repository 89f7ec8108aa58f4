// Stand-in for xLua's runtime (not xLua itself): class registration on KeraLua's Lua 5.4.
using System;
using System.Collections.Generic;
using KeraLua;
using lua_CSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t) { }
    }

    public static class Utils
    {
        // Stack slots while a class registers: class table, getters, setters, then its metatable.
        public const int CLS_IDX = -4, CLS_GETTER_IDX = -3, CLS_SETTER_IDX = -2;
        static readonly List<LuaFunction> alive = new List<LuaFunction>();

        /// <summary>
        /// This does nothing in this stub, whereas xLua builds the type's object metatable here,
        /// along with its method, getter and setter tables.
        /// </summary>
        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count, int getter_count, int setter_count) { }

        /// <summary>
        /// This is empty too, while xLua installs __index and __newindex on that metatable here.
        /// </summary>
        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, lua_CSFunction csIndexer, lua_CSFunction csNewIndexer, Type base_type, lua_CSFunction arrayIndexer, lua_CSFunction arrayNewIndexer) { }

        public static void BeginClassRegister(Type type, IntPtr L, lua_CSFunction creator, int class_field_count, int static_getter_count, int static_setter_count)
        {
            var l = Lua.FromIntPtr(L);
            l.CreateTable(0, class_field_count); l.CreateTable(0, static_getter_count); l.CreateTable(0, static_setter_count); l.NewTable();
            RegisterFunc(L, -1, "__call", creator);
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, lua_CSFunction func)
        {
            var l = Lua.FromIntPtr(L);
            idx = l.AbsIndex(idx);
            var f = new LuaFunction(func);
            alive.Add(f);
            ObjectTranslatorPool.Instance.Find(L).PushWrapped(l, f);
            l.SetField(idx, name);
        }

        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            var l = Lua.FromIntPtr(L);
            idx = l.AbsIndex(idx);
            translator.Push(L, obj);
            l.SetField(idx, name);
        }

        // Calls the state's Lua helper finish(cls, getters, setters, meta, name), which pops all four.
        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            var l = Lua.FromIntPtr(L);
            l.RawGetInteger(LuaRegistry.Index, translator.finishRef); l.Insert(-5); l.PushString(type.Name);
            if (l.PCall(5, 0, 0) != LuaStatus.OK) throw new Exception(l.ToString(-1, false));
        }
    }
}

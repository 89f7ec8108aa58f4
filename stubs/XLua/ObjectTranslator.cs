// Stand-in for xLua's runtime (not xLua itself): C# values to and from KeraLua's Lua 5.4.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using KeraLua;

namespace XLua
{
    public class ObjectTranslatorPool
    {
        public static readonly ObjectTranslatorPool Instance = new ObjectTranslatorPool();
        readonly ConditionalWeakTable<Lua, ObjectTranslator> translators = new ConditionalWeakTable<Lua, ObjectTranslator>();

        // One per main state: KeraLua gives a coroutine's state the main state's Lua object.
        public ObjectTranslator Find(IntPtr L) => translators.GetValue(Lua.FromIntPtr(L).MainThread, m => new ObjectTranslator(m));
    }

    public class ObjectTranslator
    {
        const string Meta = "xlua.obj";
        const BindingFlags PI = BindingFlags.Public | BindingFlags.Instance;
        // wrap(f): a closure raising error(msg, 2) when f returns the marker; finish: see Utils.EndClassRegister.
        const string Helpers = @"local M,err,smt=...,error,setmetatable
local function k(...) if ...==M then err((select(2,...)),2) end return ... end
return function(f) return function(...) return k(f(...)) end end,
function(c,g,s,m,n)
m.__index=function(_,x) local f=g[x] if f then return f() end end
m.__newindex=function(_,x,v) local f=s[x] if f then f(v) else err('cannot set '..tostring(x)..' of '..n,2) end end
smt(c,m) CS=CS or {} CS[n]=c end";
        static readonly LuaFunction index = Index, gc = Gc;

        internal readonly int finishRef, wrapRef, cacheRef;
        readonly Lua main;
        readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<(IntPtr, Type), Delegate> delegates = new Dictionary<(IntPtr, Type), Delegate>();
        int lastId;

        internal ObjectTranslator(Lua l)
        {
            main = l;
            l.Encoding = System.Text.Encoding.UTF8;
            l.LoadString(Helpers, "xlua"); l.PushLightUserData(LuaDLL.Lua.Marker); l.PCall(1, 2, 0);
            finishRef = l.Ref(LuaRegistry.Index);
            wrapRef = l.Ref(LuaRegistry.Index);
            // Handle metatable (__tostring is __index called without a key), then a weak-valued cache id -> handle.
            l.NewMetaTable(Meta); PushWrapped(l, index); l.PushCopy(-1); l.SetField(-3, "__index"); l.SetField(-2, "__tostring");
            l.PushCFunction(gc); l.SetField(-2, "__gc");
            l.NewTable(); l.PushString("v"); l.SetField(-2, "__mode"); l.PushCopy(-1); l.SetMetaTable(-2);
            cacheRef = l.Ref(LuaRegistry.Index);
            l.Pop(1);
        }

        internal void PushWrapped(Lua l, LuaFunction f)
        {
            l.RawGetInteger(LuaRegistry.Index, wrapRef); l.PushCFunction(f); l.PCall(1, 1, 0);
        }

        public void Push(IntPtr L, object o)
        {
            var l = Lua.FromIntPtr(L);
            switch (o)
            {
                case null: l.PushNil(); return;
                case bool b: l.PushBoolean(b); return;
                case string s: l.PushString(s); return;
                case char c: l.PushInteger(c); return;
                case float or double or decimal: l.PushNumber(Convert.ToDouble(o)); return;
                case Enum or sbyte or byte or short or ushort or int or uint or long or ulong: l.PushInteger(Convert.ToInt64(o)); return;
            }
            l.RawGetInteger(LuaRegistry.Index, cacheRef);
            if (ids.TryGetValue(o, out int id))
            {
                if (l.RawGetInteger(-1, id) != LuaType.Nil) { l.Remove(-2); return; }
                l.Pop(1);
            }
            objects[ids[o] = ++lastId] = o;
            Marshal.WriteInt32(l.NewUserData(4), lastId);
            l.GetMetaTable(Meta); l.SetMetaTable(-2);
            l.PushCopy(-1); l.RawSetInteger(-3, lastId); l.Remove(-2);
        }

        public object GetObject(IntPtr L, int index, Type type)
        {
            var l = Lua.FromIntPtr(L);
            index = l.AbsIndex(index);
            Type u = Nullable.GetUnderlyingType(type) ?? type;
            LuaType lt = l.Type(index);
            if (lt <= LuaType.Nil) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (lt == LuaType.Boolean && (u == typeof(bool) || u == typeof(object))) return l.ToBoolean(index);
            if (lt == LuaType.Table) return FromTable(l, index, u);
            if (lt == LuaType.Function && typeof(Delegate).IsAssignableFrom(u)) return GetDelegate(l, index, u);
            IntPtr p = l.TestUserData(index, Meta);
            if (p != IntPtr.Zero)
            {
                object o = objects[Marshal.ReadInt32(p)];
                if (type.IsInstanceOfType(o)) return o;
                throw new InvalidCastException("#" + index + ": " + type + " expected, got " + o.GetType());
            }
            if (lt == LuaType.Number || lt == LuaType.String)
            {
                object v = lt == LuaType.String ? l.ToString(index, false) : l.IsInteger(index) ? (object)l.ToInteger(index) : l.ToNumber(index);
                if (u == typeof(object)) return v;
                if (u.IsEnum) return v is string s ? Enum.Parse(u, s) : Enum.ToObject(u, Convert.ToInt64(v));
                if (typeof(IConvertible).IsAssignableFrom(u)) return Convert.ChangeType(v, u, CultureInfo.InvariantCulture);
            }
            throw new ArgumentException("#" + index + ": " + type + " expected, got " + l.TypeName(index));
        }

        // A sequence gives an array; another table a Dictionary<string, object> or a new class/struct.
        object FromTable(Lua l, int i, Type t)
        {
            l.CheckStack(4);
            int n = (int)l.RawLen(i);
            Type e = t.IsArray ? t.GetElementType() : (n > 0 || t != typeof(object)) && t.IsAssignableFrom(typeof(object[])) ? typeof(object) : null;
            if (e != null)
            {
                Array a = Array.CreateInstance(e, n);
                for (int k = 1; k <= n; k++, l.Pop(1))
                {
                    l.RawGetInteger(i, k);
                    a.SetValue(GetObject(l.Handle, -1, e), k - 1);
                }
                return a;
            }
            var dict = t.IsAssignableFrom(typeof(Dictionary<string, object>)) ? new Dictionary<string, object>() : null;
            if (dict == null && (t.IsAbstract || t.IsPrimitive || t == typeof(string))) throw new ArgumentException(t + " expected, got table");
            object o = dict ?? Activator.CreateInstance(t);
            for (l.PushNil(); l.Next(i); l.Pop(1))
            {
                l.PushCopy(-2); string key = l.ToString(-1, false); l.Pop(1);
                if (key == null) continue;
                if (dict != null) dict[key] = GetObject(l.Handle, -1, typeof(object));
                else if (t.GetField(key, PI) is FieldInfo f) f.SetValue(o, GetObject(l.Handle, -1, f.FieldType));
                else if (t.GetProperty(key, PI) is PropertyInfo p && p.CanWrite) p.SetValue(o, GetObject(l.Handle, -1, p.PropertyType));
            }
            return o;
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class
        {
            var l = Lua.FromIntPtr(L);
            if (l.IsNoneOrNil(index)) return null;
            if (l.Type(index) != LuaType.Function) return (T)GetObject(L, index, typeof(T));
            return (T)(object)GetDelegate(l, index, typeof(T));
        }

        // One delegate per Lua function and type, so C# -= removes what += added.
        Delegate GetDelegate(Lua l, int index, Type type)
        {
            var key = (l.ToPointer(index), type);
            if (delegates.TryGetValue(key, out var d)) return d;
            l.PushCopy(index);
            int r = l.Ref(LuaRegistry.Index);
            Func<object[], Type, object> call = (args, ret) => Call(r, args, ret);
            MethodInfo m = type.GetMethod("Invoke");
            var ps = m.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression body = Expression.Invoke(Expression.Constant(call),
                Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))), Expression.Constant(m.ReturnType));
            if (m.ReturnType != typeof(void)) body = Expression.Convert(body, m.ReturnType);
            return delegates[key] = Expression.Lambda(type, body, ps).Compile();
        }

        // Runs on the main state under pcall; a Lua error comes back as a C# exception.
        object Call(int r, object[] args, Type ret)
        {
            var l = main;
            int top = l.GetTop();
            try
            {
                l.RawGetInteger(LuaRegistry.Index, r);
                foreach (object a in args) Push(l.Handle, a);
                // A failed call throws a plain Exception that carries the Lua error text, whereas
                // xLua raises its own LuaException here.
                if (l.PCall(args.Length, 1, 0) != LuaStatus.OK) throw new Exception(l.ToString(-1, false) ?? "lua error");
                return ret == typeof(void) ? null : GetObject(l.Handle, -1, ret);
            }
            finally { l.SetTop(top); }
        }

        public T[] GetParams<T>(IntPtr L, int index)
        {
            var a = new T[Math.Max(0, LuaDLL.Lua.lua_gettop(L) - index + 1)];
            for (int k = 0; k < a.Length; k++) a[k] = (T)GetObject(L, index + k, typeof(T));
            return a;
        }

        // __index: dictionary entry, list element (0-based), then public field or property.
        static int Index(IntPtr L)
        {
            try
            {
                var l = Lua.FromIntPtr(L);
                var t = ObjectTranslatorPool.Instance.Find(L);
                object o = t.objects[Marshal.ReadInt32(l.ToUserData(1))], v = null;
                object k = l.Type(2) == LuaType.String ? l.ToString(2, false) : l.IsInteger(2) ? l.ToInteger(2) : null;
                Type ty = o.GetType();
                if (l.IsNone(2)) v = o.ToString();
                else if (o is IDictionary d && k != null && d.Contains(k)) v = d[k];
                else if (o is IList li && k is long i) v = i >= 0 && i < li.Count ? li[(int)i] : null;
                else if (k is string s && ty.GetField(s, PI) is FieldInfo f) v = f.GetValue(o);
                else if (k is string s2 && ty.GetProperty(s2, PI) is PropertyInfo p && p.GetIndexParameters().Length == 0) v = p.GetValue(o);
                // Methods are never looked up, so obj:Method() finds nil through this stub's
                // __index, while xLua binds a wrapped type's instance methods on the object's
                // metatable.
                t.Push(L, v);
                return 1;
            }
            catch (Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
        }

        static int Gc(IntPtr L)
        {
            try
            {
                var t = ObjectTranslatorPool.Instance.Find(L);
                int id = Marshal.ReadInt32(Lua.FromIntPtr(L).ToUserData(1));
                if (t.objects.Remove(id, out object o) && t.ids.TryGetValue(o, out int cur) && cur == id) t.ids.Remove(o);
            }
            catch (Exception) { }
            return 0;
        }
    }
}

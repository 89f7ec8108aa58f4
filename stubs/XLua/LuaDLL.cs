// Stand-in for xLua's runtime (not xLua itself): the Lua API the wrappers call, on KeraLua's Lua 5.4.
using System;
using K = KeraLua;

namespace XLua.LuaDLL
{
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        // First result of a failed C# function; the Lua closure made by Utils.RegisterFunc raises it.
        internal static readonly IntPtr Marker = new IntPtr(0x584C7561);
        static K.Lua S(IntPtr L) => K.Lua.FromIntPtr(L);

        // Never the native lua_error: a longjmp must not cross C# frames.
        public static int luaL_error(IntPtr L, string msg) { S(L).PushLightUserData(Marker); S(L).PushString(msg); return 2; }
        public static void lua_pushboolean(IntPtr L, bool b) => S(L).PushBoolean(b);
        public static void lua_pushstring(IntPtr L, string s) { if (s == null) S(L).PushNil(); else S(L).PushString(s); }
        public static bool lua_toboolean(IntPtr L, int i) => S(L).ToBoolean(i);
        public static string lua_tostring(IntPtr L, int i) => S(L).ToString(i, false);
        public static int lua_gettop(IntPtr L) => S(L).GetTop();
        public static bool xlua_is_eq_str(IntPtr L, int i, string s) => S(L).Type(i) == K.LuaType.String && S(L).ToString(i, false) == s;
        public static void lua_pushnil(IntPtr L) => S(L).PushNil();
        public static void lua_pushnumber(IntPtr L, double n) => S(L).PushNumber(n);
        public static void xlua_pushinteger(IntPtr L, int n) => S(L).PushInteger(n);
        public static void lua_pushint64(IntPtr L, long n) => S(L).PushInteger(n);
        public static double lua_tonumber(IntPtr L, int i) => S(L).ToNumber(i);
        public static int xlua_tointeger(IntPtr L, int i) => (int)lua_toint64(L, i);
        public static long lua_toint64(IntPtr L, int i) => S(L).IsInteger(i) ? S(L).ToInteger(i) : (long)S(L).ToNumber(i);
    }
}

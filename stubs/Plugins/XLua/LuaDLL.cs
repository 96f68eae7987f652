// Stand-in for xLua's native binding XLua.LuaDLL.Lua (xlua.dll): the same static calls, served by real Lua 5.4 through the KeraLua package.
using System;
using KLua = KeraLua.Lua;

namespace XLua.LuaDLL
{
    /// <summary>A C# function callable from Lua (xLua's lua_CSFunction). Returns the number of results pushed,
    /// or the value of luaL_error/lua_error (negative) to raise the error value on top of the stack.</summary>
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        public const int LUA_REGISTRYINDEX = -1001000;
        public const int LUA_MULTRET = -1;
        /// <summary>What luaL_error/lua_error return: the stand-in never long-jumps through managed frames; the guard
        /// around every C# function (ObjectTranslator.PushCSFunction) raises the error in Lua instead.</summary>
        public const int LUA_CS_ERROR = -1;

        internal static KLua S(IntPtr L) { return KLua.FromIntPtr(L); }

        // stack
        public static int lua_gettop(IntPtr L) { return S(L).GetTop(); }
        public static void lua_settop(IntPtr L, int top) { S(L).SetTop(top); }
        public static void lua_pop(IntPtr L, int n) { S(L).Pop(n); }
        public static void lua_pushvalue(IntPtr L, int idx) { S(L).PushCopy(idx); }
        public static void lua_remove(IntPtr L, int idx) { S(L).Remove(idx); }
        public static void lua_insert(IntPtr L, int idx) { S(L).Insert(idx); }
        public static void lua_replace(IntPtr L, int idx) { S(L).Replace(idx); }
        public static int lua_absindex(IntPtr L, int idx) { return S(L).AbsIndex(idx); }
        public static bool lua_checkstack(IntPtr L, int n) { return S(L).CheckStack(n); }

        // types
        public static LuaTypes lua_type(IntPtr L, int idx) { return (LuaTypes)(int)S(L).Type(idx); }
        public static bool lua_isnil(IntPtr L, int idx) { return S(L).IsNil(idx); }
        /// <summary>
        /// Only a value whose Lua type is number passes here. The Lua C API's lua_isnumber also
        /// accepts a string that converts to a number, so a numeric string such as "12" gives false
        /// in this stub and true in Lua.
        /// </summary>
        public static bool lua_isnumber(IntPtr L, int idx) { return S(L).Type(idx) == KeraLua.LuaType.Number; }
        public static bool lua_isinteger(IntPtr L, int idx) { return S(L).IsInteger(idx); }
        public static bool lua_isint64(IntPtr L, int idx) { return S(L).IsInteger(idx); }
        public static bool lua_isuint64(IntPtr L, int idx) { return S(L).IsInteger(idx); }
        public static bool lua_isboolean(IntPtr L, int idx) { return S(L).IsBoolean(idx); }
        /// <summary>
        /// Only an actual Lua string passes here. The Lua C API's lua_isstring also returns true
        /// for a number, since it can convert one, so a number gives false in this stub and true in
        /// Lua.
        /// </summary>
        public static bool lua_isstring(IntPtr L, int idx) { return S(L).Type(idx) == KeraLua.LuaType.String; }
        public static bool lua_istable(IntPtr L, int idx) { return S(L).IsTable(idx); }
        public static bool lua_isfunction(IntPtr L, int idx) { return S(L).IsFunction(idx); }
        public static bool xlua_is_eq_str(IntPtr L, int idx, string str)
        {
            return S(L).Type(idx) == KeraLua.LuaType.String && S(L).ToString(idx, false) == str;
        }

        // push
        public static void lua_pushnil(IntPtr L) { S(L).PushNil(); }
        public static void lua_pushboolean(IntPtr L, bool value) { S(L).PushBoolean(value); }
        public static void lua_pushnumber(IntPtr L, double number) { S(L).PushNumber(number); }
        public static void lua_pushinteger(IntPtr L, long value) { S(L).PushInteger(value); }
        public static void xlua_pushinteger(IntPtr L, int value) { S(L).PushInteger(value); }
        public static void xlua_pushuint(IntPtr L, uint value) { S(L).PushInteger(value); }
        public static void lua_pushint64(IntPtr L, long value) { S(L).PushInteger(value); }
        public static void lua_pushuint64(IntPtr L, ulong value) { S(L).PushInteger(unchecked((long)value)); }
        public static void lua_pushstring(IntPtr L, string str)
        {
            if (str == null) S(L).PushNil(); else S(L).PushString(str);
        }
        public static void lua_pushstring(IntPtr L, byte[] str)
        {
            if (str == null) S(L).PushNil(); else S(L).PushBuffer(str);
        }
        public static void xlua_pushlstring(IntPtr L, byte[] str, int size)
        {
            byte[] b = new byte[size];
            Array.Copy(str, b, size);
            S(L).PushBuffer(b);
        }
        public static void lua_pushlightuserdata(IntPtr L, IntPtr p) { S(L).PushLightUserData(p); }
        /// <summary>Pushes a C# function (with n upvalues taken from the stack) as a Lua function.</summary>
        public static void lua_pushstdcallcfunction(IntPtr L, lua_CSFunction function, int n = 0)
        {
            ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, function, n);
        }
        public static int lua_upvalueindex(int i) { return LUA_REGISTRYINDEX - i; }

        // read
        public static bool lua_toboolean(IntPtr L, int idx) { return S(L).ToBoolean(idx); }
        public static double lua_tonumber(IntPtr L, int idx) { return S(L).ToNumber(idx); }
        public static long lua_toint64(IntPtr L, int idx)
        {
            KLua s = S(L);
            return s.IsInteger(idx) ? s.ToInteger(idx) : (long)s.ToNumber(idx);
        }
        public static ulong lua_touint64(IntPtr L, int idx) { return unchecked((ulong)lua_toint64(L, idx)); }
        public static int xlua_tointeger(IntPtr L, int idx) { return unchecked((int)lua_toint64(L, idx)); }
        public static uint xlua_touint(IntPtr L, int idx) { return unchecked((uint)lua_toint64(L, idx)); }
        /// <summary>The string (or number as string) at idx, null for any other value (lua_tolstring).</summary>
        public static string lua_tostring(IntPtr L, int idx)
        {
            KLua s = S(L);
            KeraLua.LuaType t = s.Type(idx);
            if (t != KeraLua.LuaType.String && t != KeraLua.LuaType.Number) return null;
            return s.ToString(idx, false);
        }
        public static byte[] lua_tobytes(IntPtr L, int idx)
        {
            KLua s = S(L);
            KeraLua.LuaType t = s.Type(idx);
            if (t != KeraLua.LuaType.String && t != KeraLua.LuaType.Number) return null;
            return s.ToBuffer(idx, false);
        }
        public static IntPtr lua_touserdata(IntPtr L, int idx) { return S(L).ToUserData(idx); }
        public static int lua_objlen(IntPtr L, int idx) { return S(L).RawLen(idx); }

        // tables
        public static void lua_newtable(IntPtr L) { S(L).NewTable(); }
        public static void lua_createtable(IntPtr L, int narr, int nrec) { S(L).CreateTable(narr, nrec); }
        public static void lua_rawget(IntPtr L, int idx) { S(L).RawGet(idx); }
        public static void lua_rawset(IntPtr L, int idx) { S(L).RawSet(idx); }
        public static void xlua_rawgeti(IntPtr L, int idx, long n) { S(L).RawGetInteger(idx, n); }
        public static void xlua_rawseti(IntPtr L, int idx, long n) { S(L).RawSetInteger(idx, n); }
        public static void lua_rawgeti(IntPtr L, int idx, long n) { S(L).RawGetInteger(idx, n); }
        public static void lua_rawseti(IntPtr L, int idx, long n) { S(L).RawSetInteger(idx, n); }
        public static void xlua_getglobal(IntPtr L, string name) { S(L).GetGlobal(name); }
        public static void xlua_setglobal(IntPtr L, string name) { S(L).SetGlobal(name); }
        public static bool lua_getmetatable(IntPtr L, int idx) { return S(L).GetMetaTable(idx); }
        public static void lua_setmetatable(IntPtr L, int idx) { S(L).SetMetaTable(idx); }
        public static bool lua_next(IntPtr L, int idx) { return S(L).Next(idx); }

        // references (registry)
        public static int luaL_ref(IntPtr L) { return S(L).Ref(KeraLua.LuaRegistry.Index); }
        public static void luaL_unref(IntPtr L, int reference) { S(L).Unref(KeraLua.LuaRegistry.Index, reference); }
        public static void lua_unref(IntPtr L, int reference) { luaL_unref(L, reference); }
        public static void lua_getref(IntPtr L, int reference) { S(L).RawGetInteger(KeraLua.LuaRegistry.Index, reference); }

        // calls
        /// <summary>Pushes the error handler kept in the registry under reference; returns its stack index.</summary>
        public static int load_error_func(IntPtr L, int reference)
        {
            KLua s = S(L);
            s.RawGetInteger(KeraLua.LuaRegistry.Index, reference);
            return s.GetTop();
        }
        public static int lua_pcall(IntPtr L, int nArgs, int nResults, int errfunc) { return (int)S(L).PCall(nArgs, nResults, errfunc); }
        public static int xluaL_loadbuffer(IntPtr L, byte[] buff, int size, string name)
        {
            byte[] b = buff;
            if (size != buff.Length) { b = new byte[size]; Array.Copy(buff, b, size); }
            return (int)S(L).LoadBuffer(b, name);
        }
        public static int luaL_loadbuffer(IntPtr L, string buff, string name) { return (int)S(L).LoadString(buff, name); }

        /// <summary>Raises msg as a Lua error once the calling C# function returns this value.</summary>
        public static int luaL_error(IntPtr L, string message)
        {
            S(L).PushString(message ?? "error");
            return LUA_CS_ERROR;
        }
        /// <summary>Raises the value on top of the stack as a Lua error once the calling C# function returns this value.</summary>
        public static int lua_error(IntPtr L) { return LUA_CS_ERROR; }

        public static int lua_gc(IntPtr L, LuaGCOptions what, int data)
        {
            return S(L).GarbageCollector((KeraLua.LuaGC)(int)what, data);
        }
    }
}

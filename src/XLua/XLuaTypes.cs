/*
 * Declares the interfaces xLua reads for code generation, GC optimization and reflection settings,
 * enums that mirror Lua's garbage collector options, thread status codes and value type codes, and
 * two delegates used to check and convert values on the Lua stack.
 */
using System;
using System.Collections.Generic;

namespace XLua
{
    public interface GCOptimizeConfig
    {
        List<Type> TypeList { get; }

        Dictionary<Type, List<string>> AdditionalProperties { get; }
    }

    public interface GenConfig
    {
        List<Type> LuaCallCSharp { get; }

        List<Type> CSharpCallLua { get; }

        List<List<string>> BlackList { get; }
    }

    public enum GenFlag
    {
        No = 0,
        GCOptimize = 1,
    }

    public enum HotfixFlag
    {
        Stateless = 0,
        Stateful = 1,
    }

    /// <summary>
    /// Values 0 to 7 follow the order of the lua_gc option constants in the Lua C API.
    /// </summary>
    public enum LuaGCOptions
    {
        LUA_GCSTOP = 0,
        LUA_GCRESTART = 1,
        LUA_GCCOLLECT = 2,
        LUA_GCCOUNT = 3,
        LUA_GCCOUNTB = 4,
        LUA_GCSTEP = 5,
        LUA_GCSETPAUSE = 6,
        LUA_GCSETSTEPMUL = 7,
    }

    /// <summary>
    /// LUA_RESUME_ERROR is -1, below LUA_OK, so it cannot be confused with any status from 0 to 5.
    /// </summary>
    public enum LuaThreadStatus
    {
        LUA_RESUME_ERROR = -1,
        LUA_OK = 0,
        LUA_YIELD = 1,
        LUA_ERRRUN = 2,
        LUA_ERRSYNTAX = 3,
        LUA_ERRMEM = 4,
        LUA_ERRERR = 5,
    }

    /// <summary>
    /// Listed out of numeric order: boolean is 1 and light userdata is 2, matching Lua's lua_type
    /// codes.
    /// </summary>
    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TBOOLEAN = 1,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
        LUA_TLIGHTUSERDATA = 2,
    }

    /// <summary>
    /// Receives the Lua state pointer, a stack index and an optional target object, and returns the
    /// converted value as object.
    /// </summary>
    public delegate object ObjectCast(IntPtr L, int idx, object target);

    public delegate bool ObjectCheck(IntPtr L, int idx);

    public interface ReflectionConfig
    {
        List<Type> ReflectionUse { get; }
    }
}

/*
 * Calls one Lua function held by this bridge from C#, with one entry point per combination of
 * parameter types and return type. Each method follows the same sequence. It pushes the error
 * handler stored under errorFuncRef, then the function stored under luaReference, then its
 * arguments in declaration order. It runs them with lua_pcall, converts any single result back to
 * a C# type, and resets the stack to its entry height. Every method works on the one stack of
 * luaEnv.L and leaves it as it found it, so calls can follow each other freely; Lua states are not
 * thread-safe, so calls belong on the thread that drives luaEnv. Overloads that share a name, such
 * as SystemVoid, differ only by parameter types and are picked by C# overload resolution. The
 * method name reflects the return type.
 */
using System;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Passes self and a DateTime to the Lua function and keeps no result. The DateTime goes
        /// through the translator's typed Push overload instead of PushAny.
        /// </summary>
        public void SystemVoid(System.Object self, System.DateTime now_date)
        {
            IntPtr L = luaEnv.L;
            // load_error_func pushes the handler and returns its stack index. If the stack held 3
            // values on entry, errFunc is 4, the function lands at 5 and the arguments at 6
            // onward. Every later index in the method is computed from this value.
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            // The function has to be pushed before its arguments, because lua_pcall expects it
            // directly below the nargs values it is told about.
            LuaAPI.lua_getref(L, luaReference);
            // self is pushed as the first Lua argument, so a Lua function written as
            // function(self, ...) receives this object first.
            translator.PushAny(L, self);
            translator.Push(L, now_date);
            
            // lua_pcall pops the function and its 2 arguments and pushes 0 results here. If the
            // call fails, the handler at errFunc processes the error and an error value is left on
            // the stack. The 2 must equal the number of pushes above, or Lua takes the wrong slot
            // as the function.
            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            // errFunc - 1 is the stack height this method started from (3 in the example above),
            // and the error path receives it before the exception is raised.
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            // Drops the handler and everything above it, returning the stack to its entry height
            // so that repeated calls do not grow it.
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Calls with self, the Int32 win_side and arr, and converts the one result to
        /// List&lt;msg_pt_plys_ary&gt; through the translator.
        /// </summary>
        public System.Collections.Generic.List<msg_pt_plys_ary> SystemCollectionsGenericList_1msg_pt_plys_ary(System.Object self, System.Int32 win_side, System.Object arr)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // Int32 values go to Lua directly through xlua_pushinteger, without the translator.
            LuaAPI.xlua_pushinteger(L, win_side);
            translator.PushAny(L, arr);
            
            // Asking for exactly 1 result makes Lua pad with nil when the function returns nothing
            // and drop any extras. The result then sits where the function was, at errFunc + 1
            // (slot 5 in the earlier example).
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            // Must be read before lua_settop below, which discards this slot along with the
            // handler. GetObject converts the Lua value to the requested type. Because List is a
            // reference type, a null from GetObject stays null through the cast.
            System.Collections.Generic.List<msg_pt_plys_ary> __gen_ret = (System.Collections.Generic.List<msg_pt_plys_ary>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<msg_pt_plys_ary>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls with self, actdata and the Int64 curtm, and returns the function's result read as
        /// an Int32.
        /// </summary>
        public System.Int32 SystemInt32(System.Object self, System.Object actdata, System.Int64 curtm)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, actdata);
            // lua_pushint64 hands over the full 64-bit value instead of narrowing it to Int32.
            LuaAPI.lua_pushint64(L, curtm);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            // xlua_tointeger reads the result slot at errFunc + 1 as an Int32.
            System.Int32 __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Same argument shape as the SystemInt32 above (self, an object, an Int64), but the result
        /// is converted to Cross.Variant by the translator.
        /// </summary>
        public Cross.Variant CrossVariant(System.Object self, System.Object day_t_data, System.Int64 c_tm)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, day_t_data);
            LuaAPI.lua_pushint64(L, c_tm);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            // Read before the settop on the next line, for the same reason as in the
            // List-returning methods: settop would discard the result slot.
            Cross.Variant __gen_ret = (Cross.Variant)translator.GetObject(L, errFunc + 1, typeof(Cross.Variant));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes self, one UInt32 and three Int32 values, 5 arguments in all, and keeps no result.
        /// </summary>
        public void SystemVoid(System.Object self, System.UInt32 ltpid, System.Int32 npcid, System.Int32 _curdif, System.Int32 rank)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // xlua_pushuint keeps the unsigned value, so 3000000000 reaches Lua as 3000000000 and
            // not as the Int32 reading -1294967296.
            LuaAPI.xlua_pushuint(L, ltpid);
            LuaAPI.xlua_pushinteger(L, npcid);
            LuaAPI.xlua_pushinteger(L, _curdif);
            LuaAPI.xlua_pushinteger(L, rank);
            
            // nargs 5 counts self plus the four numbers, in push order.
            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// The widest call in this set: 8 arguments mixing UInt32, Int32 and two bools, passed in
        /// the order listed, with no result kept.
        /// </summary>
        public void SystemVoid(System.Object self, System.UInt32 ltpid, System.Int32 npcid, System.Int32 diff, System.Boolean buy_enter_lvl, System.Boolean isOffline, System.Int32 rank, System.UInt32 mapid)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, ltpid);
            LuaAPI.xlua_pushinteger(L, npcid);
            LuaAPI.xlua_pushinteger(L, diff);
            // C# bools become Lua booleans, so the Lua side sees true or false and not 1 or 0.
            LuaAPI.lua_pushboolean(L, buy_enter_lvl);
            LuaAPI.lua_pushboolean(L, isOffline);
            LuaAPI.xlua_pushinteger(L, rank);
            LuaAPI.xlua_pushuint(L, mapid);
            
            // 8 counts self, ltpid, npcid, diff, buy_enter_lvl, isOffline, rank and mapid. Adding
            // or removing a push means changing this count.
            int __gen_error = LuaAPI.lua_pcall(L, 8, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Passes self, four UInt32 values and a bool, and returns the function's result as a bool.
        /// </summary>
        public System.Boolean SystemBoolean(System.Object self, System.UInt32 tpid, System.UInt32 lmtp, System.UInt32 diff, System.Boolean buy_enter_lvl, System.UInt32 mapid)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, tpid);
            LuaAPI.xlua_pushuint(L, lmtp);
            LuaAPI.xlua_pushuint(L, diff);
            LuaAPI.lua_pushboolean(L, buy_enter_lvl);
            LuaAPI.xlua_pushuint(L, mapid);
            
            int __gen_error = LuaAPI.lua_pcall(L, 6, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            // lua_toboolean follows Lua truthiness: only nil and false give false. A missing
            // return, padded to nil, therefore reads as false, and a returned 0 reads as true.
            System.Boolean __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Signed counterpart of the previous overload. The same first three parameter names are
        /// pushed through xlua_pushinteger, with no bool or mapid. The result is read as a bool in
        /// the same way.
        /// </summary>
        public System.Boolean SystemBoolean(System.Object self, System.Int32 tpid, System.Int32 lmtp, System.Int32 diff)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, tpid);
            LuaAPI.xlua_pushinteger(L, lmtp);
            LuaAPI.xlua_pushinteger(L, diff);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Boolean __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes self and three objects, each through PushAny, and returns the result as a string.
        /// </summary>
        public System.String SystemString(System.Object self, System.Object s, System.Object s1, System.Object s2)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // PushAny picks the push path from each value's runtime type, which is how arguments
            // typed System.Object reach Lua.
            translator.PushAny(L, s);
            translator.PushAny(L, s1);
            translator.PushAny(L, s2);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            // The result is read into a C# string while the slot still exists; the settop after it
            // discards the slot.
            System.String __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes self, two objects and two bools, 5 arguments in all, and returns the result as a
        /// string.
        /// </summary>
        public System.String SystemString(System.Object self, System.Object selfplayer, System.Object tiledata, System.Boolean hasTitle, System.Boolean isSelf)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, selfplayer);
            translator.PushAny(L, tiledata);
            LuaAPI.lua_pushboolean(L, hasTitle);
            LuaAPI.lua_pushboolean(L, isSelf);
            
            int __gen_error = LuaAPI.lua_pcall(L, 5, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.String __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes only self and converts the single result to UIAtlas.
        /// </summary>
        public UIAtlas UIAtlas(System.Object self)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            UIAtlas __gen_ret = (UIAtlas)translator.GetObject(L, errFunc + 1, typeof(UIAtlas));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes self and atts, and converts the result to List&lt;ArrDescr&gt;. Which Lua values
        /// are accepted depends on what GetObject can convert to that type.
        /// </summary>
        public System.Collections.Generic.List<ArrDescr> SystemCollectionsGenericList_1ArrDescr(System.Object self, System.Object atts)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, atts);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<ArrDescr> __gen_ret = (System.Collections.Generic.List<ArrDescr>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<ArrDescr>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes self and data, and converts the result to AchiveTips.
        /// </summary>
        public AchiveTips AchiveTips(System.Object self, System.Object data)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, data);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            AchiveTips __gen_ret = (AchiveTips)translator.GetObject(L, errFunc + 1, typeof(AchiveTips));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes self, the UInt32 begin_idx, the clans object and the UInt32 total_cnt, in that
        /// order, and keeps no result.
        /// </summary>
        public void SystemVoid(System.Object self, System.UInt32 begin_idx, System.Object clans, System.UInt32 total_cnt)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, begin_idx);
            translator.PushAny(L, clans);
            LuaAPI.xlua_pushuint(L, total_cnt);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Passes self and clanlist, and converts the result to List&lt;clan_listC&gt;.
        /// </summary>
        public System.Collections.Generic.List<clan_listC> SystemCollectionsGenericList_1clan_listC(System.Object self, System.Object clanlist)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, clanlist);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<clan_listC> __gen_ret = (System.Collections.Generic.List<clan_listC>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<clan_listC>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes self, the UInt32 cid, name through PushAny and the bool forced, and keeps no
        /// result.
        /// </summary>
        public void SystemVoid(System.Object self, System.UInt32 cid, System.Object name, System.Boolean forced)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, cid);
            translator.PushAny(L, name);
            LuaAPI.lua_pushboolean(L, forced);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Passes self and the Int64 time, and returns the result as a string.
        /// </summary>
        public System.String SystemString(System.Object self, System.Int64 time)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.lua_pushint64(L, time);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.String __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes self and a UInt32 cid, and converts the result to clan_plysC.
        /// </summary>
        public clan_plysC clan_plysC(System.Object self, System.UInt32 cid)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, cid);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            clan_plysC __gen_ret = (clan_plysC)translator.GetObject(L, errFunc + 1, typeof(clan_plysC));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Has no self, unlike most methods here, so tm_now is the first argument the Lua function
        /// receives. Passes three Int64 values around the tmchks object and reads the result back
        /// as an Int64.
        /// </summary>
        public System.Int64 SystemInt64(System.Int64 tm_now, System.Object tmchks, System.Int64 firstopentm, System.Int64 combracttm)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.lua_pushint64(L, tm_now);
            translator.PushAny(L, tmchks);
            LuaAPI.lua_pushint64(L, firstopentm);
            LuaAPI.lua_pushint64(L, combracttm);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            // lua_toint64 reads the result as a full 64-bit value, matching the lua_pushint64
            // calls used for the inputs.
            System.Int64 __gen_ret = LuaAPI.lua_toint64(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Takes the same four kinds of input as SystemInt64 above, with no self, but reads the
        /// result as an Int32 through xlua_tointeger.
        /// </summary>
        public System.Int32 SystemInt32(System.Int64 tm_now, System.Object tmchk, System.Int64 firstopentm, System.Int64 combracttm)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.lua_pushint64(L, tm_now);
            translator.PushAny(L, tmchk);
            LuaAPI.lua_pushint64(L, firstopentm);
            LuaAPI.lua_pushint64(L, combracttm);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Int32 __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Also has no self, but firstopentm and cbtm are Int32 here. They go through
        /// xlua_pushinteger, where the two methods above use lua_pushint64. The result is converted
        /// to Cross.Variant.
        /// </summary>
        public Cross.Variant CrossVariant(System.Int64 tm_now, System.Object tmchk, System.Int32 firstopentm, System.Int32 cbtm)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.lua_pushint64(L, tm_now);
            translator.PushAny(L, tmchk);
            LuaAPI.xlua_pushinteger(L, firstopentm);
            LuaAPI.xlua_pushinteger(L, cbtm);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            Cross.Variant __gen_ret = (Cross.Variant)translator.GetObject(L, errFunc + 1, typeof(Cross.Variant));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes only self and converts the result to team_teammate.
        /// </summary>
        public team_teammate team_teammate(System.Object self)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            team_teammate __gen_ret = (team_teammate)translator.GetObject(L, errFunc + 1, typeof(team_teammate));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes self, name and three UInt32 values (rank, score, camp), and keeps no result.
        /// </summary>
        public void SystemVoid(System.Object self, System.Object name, System.UInt32 rank, System.UInt32 score, System.UInt32 camp)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, name);
            LuaAPI.xlua_pushuint(L, rank);
            LuaAPI.xlua_pushuint(L, score);
            LuaAPI.xlua_pushuint(L, camp);
            
            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Passes self, EffectName through PushAny and two bools, and keeps no result.
        /// </summary>
        public void SystemVoid(System.Object self, System.Object EffectName, System.Boolean isSucc, System.Boolean IsEquip)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, EffectName);
            LuaAPI.lua_pushboolean(L, isSucc);
            LuaAPI.lua_pushboolean(L, IsEquip);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Has no self and no object arguments, so it never fetches the translator. The five values
        /// go straight through the Lua API, and no result is kept.
        /// </summary>
        public void SystemVoid(System.UInt32 ltpid, System.Int32 npcid, System.Int32 diff, System.Boolean buy_enter_lvl, System.Boolean isOffline)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushuint(L, ltpid);
            LuaAPI.xlua_pushinteger(L, npcid);
            LuaAPI.xlua_pushinteger(L, diff);
            LuaAPI.lua_pushboolean(L, buy_enter_lvl);
            LuaAPI.lua_pushboolean(L, isOffline);
            
            // 5 counts ltpid, npcid, diff, buy_enter_lvl and isOffline.
            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Calls the function with no arguments and converts its single result to LoginPanel.
        /// </summary>
        public LoginPanel LoginPanel()
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            
            // With nargs 0 only the function sits above the handler, so the result replaces it at
            // errFunc + 1.
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            LoginPanel __gen_ret = (LoginPanel)translator.GetObject(L, errFunc + 1, typeof(LoginPanel));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes self, the Int32 type and the objects data and b, and converts the result to
        /// Crypt.
        /// </summary>
        public Crypt Crypt(System.Object self, System.Int32 type, System.Object data, System.Object b)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, type);
            translator.PushAny(L, data);
            translator.PushAny(L, b);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            Crypt __gen_ret = (Crypt)translator.GetObject(L, errFunc + 1, typeof(Crypt));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes self and type, which is an object here and so goes through PushAny, and converts
        /// the result to SimpleJSON.JSONNode.
        /// </summary>
        public SimpleJSON.JSONNode SimpleJSONJSONNode(System.Object self, System.Object type)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, type);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            SimpleJSON.JSONNode __gen_ret = (SimpleJSON.JSONNode)translator.GetObject(L, errFunc + 1, typeof(SimpleJSON.JSONNode));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls with no arguments and converts the result to MiniMap. The body matches
        /// LoginPanel() apart from the target type.
        /// </summary>
        public MiniMap MiniMap()
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            MiniMap __gen_ret = (MiniMap)translator.GetObject(L, errFunc + 1, typeof(MiniMap));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes self, an Int32 id, an ObjectType value and a Vector3 position, and keeps no
        /// result.
        /// </summary>
        public void SystemVoid(System.Object self, System.Int32 id, ObjectType type, UnityEngine.Vector3 pos)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, id);
            // The enum value and the Vector3 use typed translator pushes chosen by their static
            // types; PushUnityEngineVector3 is the Vector3 path.
            translator.Push(L, type);
            translator.PushUnityEngineVector3(L, pos);
            
            // 4 counts self, id, type and pos.
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Passes self and list, and converts the result to shopItem.
        /// </summary>
        public shopItem shopItem(System.Object self, System.Object list)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, list);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            shopItem __gen_ret = (shopItem)translator.GetObject(L, errFunc + 1, typeof(shopItem));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// The third CrossVariant overload, told apart by its parameter types. Passes self, arr and
        /// the bool filter, and converts the result to Cross.Variant.
        /// </summary>
        public Cross.Variant CrossVariant(System.Object self, System.Object arr, System.Boolean filter)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, arr);
            LuaAPI.lua_pushboolean(L, filter);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            Cross.Variant __gen_ret = (Cross.Variant)translator.GetObject(L, errFunc + 1, typeof(Cross.Variant));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes self, items and the bool isHF, and converts the result to
        /// List&lt;ShopItmsInfo&gt;.
        /// </summary>
        public System.Collections.Generic.List<ShopItmsInfo> SystemCollectionsGenericList_1ShopItmsInfo(System.Object self, System.Object items, System.Boolean isHF)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, items);
            LuaAPI.lua_pushboolean(L, isHF);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<ShopItmsInfo> __gen_ret = (System.Collections.Generic.List<ShopItmsInfo>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<ShopItmsInfo>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Two-argument overload of the previous method: self and hotarr, with no bool, and the
        /// same result conversion.
        /// </summary>
        public System.Collections.Generic.List<ShopItmsInfo> SystemCollectionsGenericList_1ShopItmsInfo(System.Object self, System.Object hotarr)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, hotarr);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<ShopItmsInfo> __gen_ret = (System.Collections.Generic.List<ShopItmsInfo>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<ShopItmsInfo>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes self and a UInt32 itmid, and converts the result to a single ShopItmsInfo.
        /// </summary>
        public ShopItmsInfo ShopItmsInfo(System.Object self, System.UInt32 itmid)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, itmid);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            ShopItmsInfo __gen_ret = (ShopItmsInfo)translator.GetObject(L, errFunc + 1, typeof(ShopItmsInfo));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes only self and converts the result to GuiModelBag.
        /// </summary>
        public GuiModelBag GuiModelBag(System.Object self)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            GuiModelBag __gen_ret = (GuiModelBag)translator.GetObject(L, errFunc + 1, typeof(GuiModelBag));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Passes self, TempData and the bool nextLvl, and converts the result to CloakData.
        /// </summary>
        public CloakData CloakData(System.Object self, System.Object TempData, System.Boolean nextLvl)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, TempData);
            LuaAPI.lua_pushboolean(L, nextLvl);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            // Read at errFunc + 1 before the settop that follows, which returns the stack to its
            // entry height.
            CloakData __gen_ret = (CloakData)translator.GetObject(L, errFunc + 1, typeof(CloakData));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

    }
}

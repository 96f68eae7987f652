/*
 * Lets C# code call one Lua function, held by the bridge, through typed C# signatures, and hands
 * the Lua result back as a C# value. Every method runs the same steps: push the error handler
 * named by errorFuncRef, fetch the function stored under luaReference, push the arguments, run
 * lua_pcall with fixed argument and result counts, throw on a nonzero status, read the one result
 * at errFunc + 1, and set the stack top back to errFunc - 1. The methods share luaEnv, its Lua
 * state L, its translator, errorFuncRef and luaReference. The handler must be pushed before the
 * function, because lua_pcall is given the handler's stack index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the referenced Lua function with self as its only argument and returns its single
        /// result, converted by the translator to msg_data_lst. On success the Lua stack ends at
        /// the same height it had before the call.
        /// </summary>
        public msg_data_lst msg_data_lst(object self)
        {
			IntPtr L = luaEnv.L;
            // load_error_func pushes the handler registered under errorFuncRef and returns its
            // stack index. For example, with 3 values already on the stack the handler lands at 4,
            // so errFunc is 4 and every value this call adds sits above it.
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			// The Lua function goes right after the handler, at errFunc + 1. lua_pcall expects the
			// function directly below its arguments, so the pushes below must follow this line.
			LuaAPI.lua_getref(L, luaReference);
            // PushAny chooses the Lua form from the runtime type of self. The Lua function
            // receives self as its first argument.
            translator.PushAny(L, self);
            // The argument count 1 must equal the number of values pushed after the function. Any
            // other count would make lua_pcall treat the wrong stack slot as the function.
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            // A nonzero status means the Lua side raised an error. errFunc - 1, the stack height
            // before this call, is passed on so the error becomes a C# exception, and no result is
            // read on that path.
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // lua_pcall replaces the function and its arguments with the one requested result, so
            // the result always sits at errFunc + 1. In the example above that is index 5.
            msg_data_lst __gen_ret = (msg_data_lst)translator.GetObject(L, errFunc + 1, typeof(msg_data_lst));
            // Setting the top to errFunc - 1 pops both the result and the error handler, back to 3
            // in the example. Without this step each call would leave two values behind on the Lua
            // stack.
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Passes self, ltpid and diff to the Lua function and returns its result as an int.
        /// </summary>
        public int SystemInt32(object self, uint ltpid, int diff)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // Unsigned parameters go through xlua_pushuint and signed ones through
            // xlua_pushinteger, matching each parameter's C# type.
            LuaAPI.xlua_pushuint(L, ltpid);
            LuaAPI.xlua_pushinteger(L, diff);
            // Three arguments follow the function: self at errFunc + 2, ltpid at errFunc + 3 and
            // diff at errFunc + 4. With errFunc 4 those are slots 6, 7 and 8.
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // An integer result is read straight from the stack with xlua_tointeger, not through
            // the translator as object results are.
            int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Has the same one-argument shape as msg_data_lst. Only the target type given to GetObject
        /// and the cast differ.
        /// </summary>
        public item_can_buy item_can_buy(object self)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // The type passed to GetObject and the cast must name the same type, or the cast could
            // fail at run time.
            item_can_buy __gen_ret = (item_can_buy)translator.GetObject(L, errFunc + 1, typeof(item_can_buy));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Pushes monid as a second argument after self, so lua_pcall is told 2 arguments. The
        /// single result still replaces the function at errFunc + 1.
        /// </summary>
        public msg_k_boss msg_k_boss(object self, uint monid)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, monid);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            msg_k_boss __gen_ret = (msg_k_boss)translator.GetObject(L, errFunc + 1, typeof(msg_k_boss));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Returns the Lua result as a Dictionary keyed by uint. Building that generic collection
        /// from the Lua value is left wholly to the translator.
        /// </summary>
        public System.Collections.Generic.Dictionary<uint, msg_k_boss> SystemCollectionsGenericDictionary_2SystemUInt32msg_k_boss(object self)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // GetObject is given the full closed generic type so the translator knows which
            // dictionary type to produce.
            System.Collections.Generic.Dictionary<uint, msg_k_boss> __gen_ret = (System.Collections.Generic.Dictionary<uint, msg_k_boss>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<uint, msg_k_boss>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// One of several SystemVoid overloads in this class. C# picks among them by parameter
        /// list, and each calls the Lua function without asking for a result.
        /// </summary>
        public void SystemVoid(object self, uint tpid, uint cnt, object pkgs, object fun)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // tpid and cnt are both unsigned, so both go through xlua_pushuint, in parameter
            // order.
            LuaAPI.xlua_pushuint(L, tpid);
            LuaAPI.xlua_pushuint(L, cnt);
            // pkgs and fun are typed object and go through PushAny, so their Lua form depends on
            // what the caller passes at run time.
            translator.PushAny(L, pkgs);
            translator.PushAny(L, fun);
            // Five arguments and zero results: on success nothing is left above errFunc, so the
            // settop below removes only the error handler.
            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Passes self and the integer type, then returns the Lua number as a float.
        /// </summary>
        public float SystemSingle(object self, int type)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, type);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // lua_tonumber yields a double, which is narrowed to float here, so any precision
            // beyond float's is dropped.
            float __gen_ret = (float)LuaAPI.lua_tonumber(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Same one-argument shape as msg_data_lst, converting the result to curr_feed_back.
        /// </summary>
        public curr_feed_back curr_feed_back(object self)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            curr_feed_back __gen_ret = (curr_feed_back)translator.GetObject(L, errFunc + 1, typeof(curr_feed_back));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Returns the Lua result as the nested NetSocket.Request.s2c_get_rank_info_res type. The
        /// fully qualified name is used both for the cast and for GetObject.
        /// </summary>
        public NetSocket.Request.s2c_get_rank_info_res NetSocketRequests2c_get_rank_info_res(object self)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            NetSocket.Request.s2c_get_rank_info_res __gen_ret = (NetSocket.Request.s2c_get_rank_info_res)translator.GetObject(L, errFunc + 1, typeof(NetSocket.Request.s2c_get_rank_info_res));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Dictionary-returning form keyed by uint with skillbooks values. Only self is passed.
        /// </summary>
        public System.Collections.Generic.Dictionary<uint, skillbooks> SystemCollectionsGenericDictionary_2SystemUInt32skillbooks(object self)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.Dictionary<uint, skillbooks> __gen_ret = (System.Collections.Generic.Dictionary<uint, skillbooks>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<uint, skillbooks>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Same shape as the skillbooks dictionary method, with skillsInfo values.
        /// </summary>
        public System.Collections.Generic.Dictionary<uint, skillsInfo> SystemCollectionsGenericDictionary_2SystemUInt32skillsInfo(object self)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.Dictionary<uint, skillsInfo> __gen_ret = (System.Collections.Generic.Dictionary<uint, skillsInfo>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<uint, skillsInfo>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Same shape as the other dictionary methods, with eqp_add_skill_lvl values.
        /// </summary>
        public System.Collections.Generic.Dictionary<uint, eqp_add_skill_lvl> SystemCollectionsGenericDictionary_2SystemUInt32eqp_add_skill_lvl(object self)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.Dictionary<uint, eqp_add_skill_lvl> __gen_ret = (System.Collections.Generic.Dictionary<uint, eqp_add_skill_lvl>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<uint, eqp_add_skill_lvl>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Same shape as the other dictionary methods, with stone_add_skill_lvl values.
        /// </summary>
        public System.Collections.Generic.Dictionary<uint, stone_add_skill_lvl> SystemCollectionsGenericDictionary_2SystemUInt32stone_add_skill_lvl(object self)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.Dictionary<uint, stone_add_skill_lvl> __gen_ret = (System.Collections.Generic.Dictionary<uint, stone_add_skill_lvl>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<uint, stone_add_skill_lvl>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Same shape as the other dictionary methods, with baseSkillInfo values.
        /// </summary>
        public System.Collections.Generic.Dictionary<uint, baseSkillInfo> SystemCollectionsGenericDictionary_2SystemUInt32baseSkillInfo(object self)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.Dictionary<uint, baseSkillInfo> __gen_ret = (System.Collections.Generic.Dictionary<uint, baseSkillInfo>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<uint, baseSkillInfo>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Returns a List of skillsInfo instead of a dictionary. The conversion of the Lua value
        /// into the list is still done by GetObject.
        /// </summary>
        public System.Collections.Generic.List<skillsInfo> SystemCollectionsGenericList_1skillsInfo(object self)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<skillsInfo> __gen_ret = (System.Collections.Generic.List<skillsInfo>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<skillsInfo>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Passes skid as an unsigned second argument and returns a single skillsInfo.
        /// </summary>
        public skillsInfo skillsInfo(object self, uint skid)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, skid);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            skillsInfo __gen_ret = (skillsInfo)translator.GetObject(L, errFunc + 1, typeof(skillsInfo));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Passes bookid as an unsigned second argument and returns a single skillbooks.
        /// </summary>
        public skillbooks skillbooks(object self, uint bookid)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, bookid);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            skillbooks __gen_ret = (skillbooks)translator.GetObject(L, errFunc + 1, typeof(skillbooks));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// SystemVoid overload that passes two flags, two float values and an integer after self,
        /// and expects no result.
        /// </summary>
        public void SystemVoid(object self, bool musicFlag, bool soundFlag, float musicV, float soundV, int type)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // The two flags become Lua booleans, and the two floats are widened and pushed as Lua
            // numbers, in the order the Lua function receives them.
            LuaAPI.lua_pushboolean(L, musicFlag);
            LuaAPI.lua_pushboolean(L, soundFlag);
            LuaAPI.lua_pushnumber(L, musicV);
            LuaAPI.lua_pushnumber(L, soundV);
            LuaAPI.xlua_pushinteger(L, type);
            // Six arguments follow the function: self, the two flags, the two numbers and type.
            int __gen_error = LuaAPI.lua_pcall(L, 6, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Returns the Lua result as a List of team_teammate. Only self is passed.
        /// </summary>
        public System.Collections.Generic.List<team_teammate> SystemCollectionsGenericList_1team_teammate(object self)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<team_teammate> __gen_ret = (System.Collections.Generic.List<team_teammate>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<team_teammate>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Same list shape as team_teammate, with team_join_reqs elements.
        /// </summary>
        public System.Collections.Generic.List<team_join_reqs> SystemCollectionsGenericList_1team_join_reqs(object self)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<team_join_reqs> __gen_ret = (System.Collections.Generic.List<team_join_reqs>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<team_join_reqs>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Returns the Lua result as NetSocket.Request.s2c_room_operate_res.
        /// </summary>
        public NetSocket.Request.s2c_room_operate_res NetSocketRequests2c_room_operate_res(object self)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            NetSocket.Request.s2c_room_operate_res __gen_ret = (NetSocket.Request.s2c_room_operate_res)translator.GetObject(L, errFunc + 1, typeof(NetSocket.Request.s2c_room_operate_res));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Passes cid as a signed integer after self and returns a RoleInfo.
        /// </summary>
        public RoleInfo RoleInfo(object self, int cid)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // cid is a signed int, so it goes through xlua_pushinteger, not xlua_pushuint.
            LuaAPI.xlua_pushinteger(L, cid);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            RoleInfo __gen_ret = (RoleInfo)translator.GetObject(L, errFunc + 1, typeof(RoleInfo));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// SystemVoid overload that passes three unsigned values and teaminfo after self, and
        /// expects no result.
        /// </summary>
        public void SystemVoid(object self, uint pub, uint tpid, uint diff, object teaminfo)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, pub);
            LuaAPI.xlua_pushuint(L, tpid);
            LuaAPI.xlua_pushuint(L, diff);
            // teaminfo is typed object, so PushAny picks its Lua form at run time. It is pushed
            // last and arrives as the fifth argument.
            translator.PushAny(L, teaminfo);
            // Five arguments (self, pub, tpid, diff, teaminfo) and zero results.
            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Same one-argument shape, converting the result to trade_limit_info.
        /// </summary>
        public trade_limit_info trade_limit_info(object self)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            trade_limit_info __gen_ret = (trade_limit_info)translator.GetObject(L, errFunc + 1, typeof(trade_limit_info));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Same one-argument shape, converting the result to pvip_data.
        /// </summary>
        public pvip_data pvip_data(object self)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            pvip_data __gen_ret = (pvip_data)translator.GetObject(L, errFunc + 1, typeof(pvip_data));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Returns the Lua result as a List of boss_spawn.
        /// </summary>
        public System.Collections.Generic.List<boss_spawn> SystemCollectionsGenericList_1boss_spawn(object self)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<boss_spawn> __gen_ret = (System.Collections.Generic.List<boss_spawn>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<boss_spawn>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Passes mid as an unsigned second argument and returns one boss_spawn.
        /// </summary>
        public boss_spawn boss_spawn(object self, uint mid)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, mid);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            boss_spawn __gen_ret = (boss_spawn)translator.GetObject(L, errFunc + 1, typeof(boss_spawn));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Returns the Lua result as NetSocket.Request.s2c_line_info_res.
        /// </summary>
        public NetSocket.Request.s2c_line_info_res NetSocketRequests2c_line_info_res(object self)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            NetSocket.Request.s2c_line_info_res __gen_ret = (NetSocket.Request.s2c_line_info_res)translator.GetObject(L, errFunc + 1, typeof(NetSocket.Request.s2c_line_info_res));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Unlike the other overloads, no self parameter is passed: go is the first argument and
        /// sceneLayer the second, with no result expected.
        /// </summary>
        public void SystemVoid(object go, SceneLayer sceneLayer)
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, go);
            // sceneLayer goes through the typed Push overload instead of PushAny, because its C#
            // type is fixed by the signature.
            translator.Push(L, sceneLayer);
            // Two arguments and zero results, so on success only the handler remains above errFunc
            // - 1.
            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Zero-argument form: only the function sits above the handler, so lua_pcall gets 0
        /// arguments. The result still replaces the function at errFunc + 1 and is converted to
        /// GameManager.
        /// </summary>
        public GameManager GameManager()
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            // With no arguments, the function at errFunc + 1 is called directly. With errFunc 4,
            // slot 5 holds the function before the call and the result after it.
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            GameManager __gen_ret = (GameManager)translator.GetObject(L, errFunc + 1, typeof(GameManager));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Zero-argument form returning AssetBundles.AssetBundleManagerNew from the Lua function.
        /// </summary>
        public AssetBundles.AssetBundleManagerNew AssetBundlesAssetBundleManagerNew()
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            AssetBundles.AssetBundleManagerNew __gen_ret = (AssetBundles.AssetBundleManagerNew)translator.GetObject(L, errFunc + 1, typeof(AssetBundles.AssetBundleManagerNew));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Zero-argument form returning Audio.AudioManager.
        /// </summary>
        public Audio.AudioManager AudioAudioManager()
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            Audio.AudioManager __gen_ret = (Audio.AudioManager)translator.GetObject(L, errFunc + 1, typeof(Audio.AudioManager));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Zero-argument form returning ParticleManager.
        /// </summary>
        public ParticleManager ParticleManager()
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            ParticleManager __gen_ret = (ParticleManager)translator.GetObject(L, errFunc + 1, typeof(ParticleManager));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Zero-argument form returning ObjectCacheManager.
        /// </summary>
        public ObjectCacheManager ObjectCacheManager()
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            ObjectCacheManager __gen_ret = (ObjectCacheManager)translator.GetObject(L, errFunc + 1, typeof(ObjectCacheManager));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Zero-argument form returning CutSceneManager.
        /// </summary>
        public CutSceneManager CutSceneManager()
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            CutSceneManager __gen_ret = (CutSceneManager)translator.GetObject(L, errFunc + 1, typeof(CutSceneManager));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Zero-argument form returning LuaBindingManager.
        /// </summary>
        public LuaBindingManager LuaBindingManager()
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaBindingManager __gen_ret = (LuaBindingManager)translator.GetObject(L, errFunc + 1, typeof(LuaBindingManager));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Zero-argument form returning LuaMapMgr.
        /// </summary>
        public LuaMapMgr LuaMapMgr()
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaMapMgr __gen_ret = (LuaMapMgr)translator.GetObject(L, errFunc + 1, typeof(LuaMapMgr));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Zero-argument form returning TerrainWorldManager.
        /// </summary>
        public TerrainWorldManager TerrainWorldManager()
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            TerrainWorldManager __gen_ret = (TerrainWorldManager)translator.GetObject(L, errFunc + 1, typeof(TerrainWorldManager));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Zero-argument form returning MovieUgui. Like every method here, it restores the stack
        /// top to errFunc - 1 before returning.
        /// </summary>
        public MovieUgui MovieUgui()
        {
			IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            MovieUgui __gen_ret = (MovieUgui)translator.GetObject(L, errFunc + 1, typeof(MovieUgui));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
    }
}

/*
 * Lets C# code call one Lua function through typed methods. Each method loads the error handler,
 * pushes the Lua function stored under luaReference, and pushes its arguments in parameter order.
 * It then runs lua_pcall, converts the single result (if there is one) back to a C# type, and
 * resets the stack. Every method uses the same luaEnv, its state L and translator, and the two
 * references errorFuncRef and luaReference, so all of them reach the same Lua function whatever
 * their C# signature. Overloads differ only in parameter list, which sets how many values Lua
 * receives and how each one is marshaled.
 */
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua {
    public partial class DelegateBridge : DelegateBridgeBase {
        /// <summary>
        /// Calls the Lua function with five values and expects one result, a
        /// List&lt;first_mode&gt;. The values are self, ractid and rnkv as unsigned integers,
        /// awdFinState through the translator, and fget as a signed Lua integer.
        /// </summary>
        public System.Collections.Generic.List<first_mode> SystemCollectionsGenericList_1first_mode(object self, uint ractid, object awdFinState, uint rnkv, int fget) {
            // All the stack work below happens on this one Lua state, and every index worked out
            // from errFunc is a position on its stack.
            var L = luaEnv.L;
            // load_error_func puts the error handler on the stack and returns its index, and every
            // later position is counted from it. Example: with 3 values already on the stack,
            // errFunc is 4, the function goes to 5 and the five arguments to 6 through 10.
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            // The translator converts object arguments into Lua values and the Lua result back
            // into a C# object.
            var translator = luaEnv.translator;
            // Pushes the Lua function stored under luaReference. It must sit directly above the
            // handler so that its slot, errFunc + 1, holds the result after the call.
            LuaAPI.lua_getref(L, luaReference);
            // self is pushed first, so the Lua function receives it as its first argument, ahead
            // of every typed parameter.
            translator.PushAny(L, self);
            // Unsigned values go through xlua_pushuint, so the whole uint range, 0 to 4294967295,
            // reaches Lua without a signed conversion.
            LuaAPI.xlua_pushuint(L, ractid);
            // awdFinState is typed object, so its Lua form depends on how the translator handles
            // its runtime value, not on a declared type.
            translator.PushAny(L, awdFinState);
            LuaAPI.xlua_pushuint(L, rnkv);
            // fget is a signed int and uses the integer push, so a negative value such as -1
            // arrives in Lua as -1.
            LuaAPI.xlua_pushinteger(L, fget);
            // The argument count 5 must equal the number of pushes above: self plus four
            // parameters. If a push is added or removed without changing it, Lua takes the wrong
            // slots as the function and its arguments. With one result requested, Lua pads with
            // nil when the function returns nothing and drops any extra results.
            int __gen_error = LuaAPI.lua_pcall(L, 5, 1, errFunc);
            // A nonzero status means the Lua function raised an error and the handler at errFunc
            // has already run during pcall. errFunc - 1 is the stack height before this call
            // began, and it is passed to the environment with the error.
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // The result has replaced the function at errFunc + 1. A null from GetObject passes
            // the cast and is returned as null, but an object of any other type makes the cast
            // throw InvalidCastException.
            System.Collections.Generic.List<first_mode> __gen_ret = (System.Collections.Generic.List<first_mode>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<first_mode>));
            // Setting the top to errFunc - 1 removes both the result and the handler, leaving the
            // stack as the caller had it. In the example above it goes back to height 3, and the
            // value is already converted, so nothing is lost.
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Same target and result type as the overload above, but it sends four values: self,
        /// ractid and self_idx as unsigned integers, and gotawd as a Lua boolean.
        /// </summary>
        public System.Collections.Generic.List<first_mode> SystemCollectionsGenericList_1first_mode(object self, uint ractid, uint self_idx, bool gotawd) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, ractid);
            LuaAPI.xlua_pushuint(L, self_idx);
            // lua_pushboolean passes the bool as a Lua boolean, so the function sees true or
            // false, not a number.
            LuaAPI.lua_pushboolean(L, gotawd);
            // Four arguments here, matching the four pushes. Each overload has its own count,
            // which must stay in step with its own pushes.
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // Read from errFunc + 1 as in every method here with a result, because the Lua
            // function was pushed directly after the handler.
            System.Collections.Generic.List<first_mode> __gen_ret = (System.Collections.Generic.List<first_mode>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<first_mode>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Third overload with a List&lt;first_mode&gt; result. data and awdFinState go through
        /// PushAny and rnk as an unsigned integer, four values in all.
        /// </summary>
        public System.Collections.Generic.List<first_mode> SystemCollectionsGenericList_1first_mode(object self, object data, object awdFinState, uint rnk) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // data and awdFinState are both typed object, so their order here is the only thing
            // that tells the Lua side which is which.
            translator.PushAny(L, data);
            translator.PushAny(L, awdFinState);
            LuaAPI.xlua_pushuint(L, rnk);
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<first_mode> __gen_ret = (System.Collections.Generic.List<first_mode>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<first_mode>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Sends self, the unsigned actid and tarinfos, and converts the one result to awdacts.
        /// Naming a method after its return type is allowed in C#.
        /// </summary>
        public awdacts awdacts(object self, uint actid, object tarinfos) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, actid);
            translator.PushAny(L, tarinfos);
            // Three arguments: self plus the two parameters.
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // typeof(awdacts) tells the translator which C# type to build from the Lua value, and
            // the cast then checks the object it returns.
            awdacts __gen_ret = (awdacts)translator.GetObject(L, errFunc + 1, typeof(awdacts));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Passes four objects, self, act, actinfo and tarinfo, each through PushAny, and returns
        /// the single result as re_obj_class.
        /// </summary>
        public re_obj_class re_obj_class(object self, object act, object actinfo, object tarinfo) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, act);
            translator.PushAny(L, actinfo);
            translator.PushAny(L, tarinfo);
            // The order of the pushes above is the order of the Lua parameters, so swapping act
            // and actinfo would swap them in Lua too, with no compile-time error because both are
            // object.
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            re_obj_class __gen_ret = (re_obj_class)translator.GetObject(L, errFunc + 1, typeof(re_obj_class));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Returns nothing to C#. It pushes self, tp as a signed integer, and begin_idx and cnt as
        /// unsigned integers, then calls with zero results requested.
        /// </summary>
        public void SystemVoid(object self, int tp, uint begin_idx, uint cnt) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, tp);
            LuaAPI.xlua_pushuint(L, begin_idx);
            LuaAPI.xlua_pushuint(L, cnt);
            // With nresults 0, Lua discards whatever the function returns, so no value is read
            // back before the stack is reset.
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // Even without a result, the handler pushed by load_error_func is still on the stack;
            // this settop removes it, and skipping it would leave one extra slot after each call.
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Passes self and a 64-bit time value. lua_pushint64 is used because a long can hold
        /// values that the int parameter of xlua_pushinteger cannot.
        /// </summary>
        public void SystemVoid(object self, long tm) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.lua_pushint64(L, tm);
            // Two arguments and no results.
            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Sends self and the unsigned arenaid, and returns the Lua result converted to
        /// NetSocket.Request.s2c_arena.
        /// </summary>
        public NetSocket.Request.s2c_arena NetSocketRequests2c_arena(object self, uint arenaid) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, arenaid);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // A nested type such as NetSocket.Request.s2c_arena is converted the same way: its
            // Type object goes to GetObject, and a cast follows.
            NetSocket.Request.s2c_arena __gen_ret = (NetSocket.Request.s2c_arena)translator.GetObject(L, errFunc + 1, typeof(NetSocket.Request.s2c_arena));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// self is the only value sent, so the Lua function gets a single argument; the result is
        /// converted to NetSocket.Request.s2c_award_res.
        /// </summary>
        public NetSocket.Request.s2c_award_res NetSocketRequests2c_award_res(object self) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // An argument count of 1 covers self alone.
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            NetSocket.Request.s2c_award_res __gen_ret = (NetSocket.Request.s2c_award_res)translator.GetObject(L, errFunc + 1, typeof(NetSocket.Request.s2c_award_res));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Sends self and the online flag and reads the result as an int straight off the stack,
        /// without the translator.
        /// </summary>
        public int SystemInt32(object self, bool online) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.lua_pushboolean(L, online);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // xlua_tointeger reads the value at errFunc + 1 as a number; no Type object or cast is
            // involved, unlike the GetObject paths.
            int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Returns a List&lt;msg_buddy&gt;. Three overloads share this name and result type and
        /// differ only after self. A call with a uint such as 3u binds here, since uint matches
        /// exactly, while the object overload would need boxing.
        /// </summary>
        public System.Collections.Generic.List<msg_buddy> SystemCollectionsGenericList_1msg_buddy(object self, uint type) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, type);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<msg_buddy> __gen_ret = (System.Collections.Generic.List<msg_buddy>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<msg_buddy>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Takes no extra arguments: self is the only value pushed, and the List&lt;msg_buddy&gt;
        /// result comes back the same way as in the uint overload.
        /// </summary>
        public System.Collections.Generic.List<msg_buddy> SystemCollectionsGenericList_1msg_buddy(object self) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<msg_buddy> __gen_ret = (System.Collections.Generic.List<msg_buddy>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<msg_buddy>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Sends self, type as a signed integer and obj, and turns the single result into a bool
        /// using Lua's truth rules.
        /// </summary>
        public bool SystemBoolean(object self, int type, object obj) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, type);
            translator.PushAny(L, obj);
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // lua_toboolean follows Lua truthiness: nil and false give false, and any other value,
            // including the number 0, gives true.
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Overload taking arr as object. A caller holding a uint gets the uint overload instead,
        /// because an identity match beats boxing to object.
        /// </summary>
        public System.Collections.Generic.List<msg_buddy> SystemCollectionsGenericList_1msg_buddy(object self, object arr) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, arr);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<msg_buddy> __gen_ret = (System.Collections.Generic.List<msg_buddy>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<msg_buddy>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Sends only self and returns a List&lt;msg_tpawds&gt;.
        /// </summary>
        public System.Collections.Generic.List<msg_tpawds> SystemCollectionsGenericList_1msg_tpawds(object self) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<msg_tpawds> __gen_ret = (System.Collections.Generic.List<msg_tpawds>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<msg_tpawds>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Sends self and an unsigned tp and returns a single msg_tpawds, not a list.
        /// </summary>
        public msg_tpawds msg_tpawds(object self, uint tp) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, tp);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            msg_tpawds __gen_ret = (msg_tpawds)translator.GetObject(L, errFunc + 1, typeof(msg_tpawds));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Takes the same arguments as the method above, self and an unsigned tp, but converts the
        /// result to msg_cards.
        /// </summary>
        public msg_cards msg_cards(object self, uint tp) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, tp);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            msg_cards __gen_ret = (msg_cards)translator.GetObject(L, errFunc + 1, typeof(msg_cards));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Returns a List&lt;string&gt; that the translator builds from the Lua result; the
        /// arguments are self and the unsigned tp.
        /// </summary>
        public System.Collections.Generic.List<string> SystemCollectionsGenericList_1SystemString(object self, uint tp) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, tp);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<string> __gen_ret = (System.Collections.Generic.List<string>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<string>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Second SystemBoolean overload: here tp is unsigned and cardid is object, where the
        /// earlier overload took a signed int. A call with the literal 5 binds to the int overload
        /// because int matches exactly, and a uint variable binds here because uint does not
        /// convert implicitly to int.
        /// </summary>
        public bool SystemBoolean(object self, uint tp, object cardid) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, tp);
            translator.PushAny(L, cardid);
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // Same Lua truth rule as the other boolean method: only nil and false come back as
            // false.
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// msg_cards overload that takes an object data in place of an unsigned tp. A uint argument
        /// still binds to the tp overload, since it matches exactly.
        /// </summary>
        public msg_cards msg_cards(object self, object data) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, data);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            msg_cards __gen_ret = (msg_cards)translator.GetObject(L, errFunc + 1, typeof(msg_cards));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Passes self and data and returns a List&lt;msg_cards&gt;. It shares its name and result
        /// type with the overload that takes only self.
        /// </summary>
        public System.Collections.Generic.List<msg_cards> SystemCollectionsGenericList_1msg_cards(object self, object data) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, data);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<msg_cards> __gen_ret = (System.Collections.Generic.List<msg_cards>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<msg_cards>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Takes only self and returns the result converted to charge_first.
        /// </summary>
        public charge_first charge_first(object self) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            charge_first __gen_ret = (charge_first)translator.GetObject(L, errFunc + 1, typeof(charge_first));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Same one-argument shape, returning day_charge_cumulate.
        /// </summary>
        public day_charge_cumulate day_charge_cumulate(object self) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            day_charge_cumulate __gen_ret = (day_charge_cumulate)translator.GetObject(L, errFunc + 1, typeof(day_charge_cumulate));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Overload of the List&lt;msg_cards&gt; call that takes no data: self is the only value
        /// pushed.
        /// </summary>
        public System.Collections.Generic.List<msg_cards> SystemCollectionsGenericList_1msg_cards(object self) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<msg_cards> __gen_ret = (System.Collections.Generic.List<msg_cards>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<msg_cards>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Returns _kf_charge_cumulate after a call with self as the single argument.
        /// </summary>
        public _kf_charge_cumulate _kf_charge_cumulate(object self) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            _kf_charge_cumulate __gen_ret = (_kf_charge_cumulate)translator.GetObject(L, errFunc + 1, typeof(_kf_charge_cumulate));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// One argument, self; the result is converted to consume_cumulate.
        /// </summary>
        public consume_cumulate consume_cumulate(object self) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            consume_cumulate __gen_ret = (consume_cumulate)translator.GetObject(L, errFunc + 1, typeof(consume_cumulate));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Returns time_consume_cumulate, computed by the Lua function from self alone.
        /// </summary>
        public time_consume_cumulate time_consume_cumulate(object self) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            time_consume_cumulate __gen_ret = (time_consume_cumulate)translator.GetObject(L, errFunc + 1, typeof(time_consume_cumulate));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Returns day_consume_cumulate from a call with self as the only argument.
        /// </summary>
        public day_consume_cumulate day_consume_cumulate(object self) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            day_consume_cumulate __gen_ret = (day_consume_cumulate)translator.GetObject(L, errFunc + 1, typeof(day_consume_cumulate));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Pushes self and card and reads back a 64-bit integer.
        /// </summary>
        public long SystemInt64(object self, object card) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, card);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // lua_toint64 reads the result as a long, so values beyond the int range, such as
            // 3000000000, come back whole, unlike the int read in SystemInt32.
            long __gen_ret = LuaAPI.lua_toint64(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Sends self and the unsigned inverstNum and returns a List&lt;msg_noretbndyb&gt;.
        /// </summary>
        public System.Collections.Generic.List<msg_noretbndyb> SystemCollectionsGenericList_1msg_noretbndyb(object self, uint inverstNum) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, inverstNum);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<msg_noretbndyb> __gen_ret = (System.Collections.Generic.List<msg_noretbndyb>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<msg_noretbndyb>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Takes only self and returns a list of NetSocket.Request.s2c_chat_msg, converted by the
        /// translator like the other list results.
        /// </summary>
        public System.Collections.Generic.List<NetSocket.Request.s2c_chat_msg> SystemCollectionsGenericList_1NetSocketRequests2c_chat_msg(object self) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<NetSocket.Request.s2c_chat_msg> __gen_ret = (System.Collections.Generic.List<NetSocket.Request.s2c_chat_msg>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<NetSocket.Request.s2c_chat_msg>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Takes only self and returns a List&lt;RemberMessage&gt;.
        /// </summary>
        public System.Collections.Generic.List<RemberMessage> SystemCollectionsGenericList_1RemberMessage(object self) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<RemberMessage> __gen_ret = (System.Collections.Generic.List<RemberMessage>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<RemberMessage>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// The widest call here, with seven values: self, type, msg, cid, withtid, backshowtp and
        /// data. It mixes unsigned integers, a boolean and objects, and returns nothing.
        /// </summary>
        public void SystemVoid(object self, uint type, object msg, uint cid, bool withtid, uint backshowtp, object data) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, type);
            translator.PushAny(L, msg);
            LuaAPI.xlua_pushuint(L, cid);
            LuaAPI.lua_pushboolean(L, withtid);
            LuaAPI.xlua_pushuint(L, backshowtp);
            translator.PushAny(L, data);
            // 7 counts self plus the six parameters. The pushes above must stay in this exact
            // order because Lua binds the arguments by position.
            int __gen_error = LuaAPI.lua_pcall(L, 7, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Returns a List&lt;RoleInfo&gt; from a call with self alone.
        /// </summary>
        public System.Collections.Generic.List<RoleInfo> SystemCollectionsGenericList_1RoleInfo(object self) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<RoleInfo> __gen_ret = (System.Collections.Generic.List<RoleInfo>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<RoleInfo>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Pushes self and netdata and returns a List&lt;int&gt;; as with the other list results,
        /// the translator does the conversion.
        /// </summary>
        public System.Collections.Generic.List<int> SystemCollectionsGenericList_1SystemInt32(object self, object netdata) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, netdata);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<int> __gen_ret = (System.Collections.Generic.List<int>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<int>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Passes four values, self, lanOutStr, the unsigned clanid and clanInfo, and discards any
        /// result.
        /// </summary>
        public void SystemVoid(object self, object lanOutStr, uint clanid, object clanInfo) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, lanOutStr);
            LuaAPI.xlua_pushuint(L, clanid);
            translator.PushAny(L, clanInfo);
            // Zero results are requested, so the settop that follows only has the handler left to
            // remove.
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Same four-value shape as the overload above, but the unsigned value comes second: self,
        /// itmtpid, name and info. A call with a uint second argument and objects after it binds
        /// here. A call with an object second and a uint third binds to the lanOutStr overload,
        /// because neither can pass a non-number where the other expects a uint.
        /// </summary>
        public void SystemVoid(object self, uint itmtpid, object name, object info) {
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, itmtpid);
            translator.PushAny(L, name);
            translator.PushAny(L, info);
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
    }
}

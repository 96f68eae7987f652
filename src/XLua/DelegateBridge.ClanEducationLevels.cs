/*
 * Each public method here calls one Lua function, held by this bridge as a registry reference,
 * with typed C# arguments, and hands back its result as a typed C# value. Every method runs the
 * same sequence: load the error handler onto the Lua stack, push the function, push self and then
 * the other arguments in declaration order, run lua_pcall, throw on a nonzero status, read the
 * result if there is one, and finally trim the stack back to where it was. All of them share the
 * luaEnv state, its translator, luaReference and errorFuncRef. Each method is named after its C#
 * return type, so overloads such as SystemVoid differ only in their parameter lists.
 */
using System.Collections.Generic;
using System;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the referenced Lua function with self, begin_idx, end_idx, direct_join and flush,
        /// and drops any return value. Five values follow the function on the stack, so lua_pcall
        /// is given 5 arguments and 0 results.
        /// </summary>
        public void SystemVoid(object self, uint begin_idx, uint end_idx, uint direct_join, bool flush)
        {
    		    // L is the raw pointer to the Lua state, and every push, call and read in this
    		    // method goes through this one state.
    		    IntPtr L = luaEnv.L;
            // load_error_func pushes the handler stored under errorFuncRef and returns its stack
            // index, which lua_pcall later uses as the message handler. The rest of the method
            // measures from this index: errFunc - 1 is the stack top before this call, and errFunc
            // + 1 is the slot that holds the function and, after the call, its first result.
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            // The translator converts C# objects to Lua values and back. It is used here for
            // object-typed arguments and typed results, while primitives use the LuaAPI push calls
            // directly.
            ObjectTranslator translator = luaEnv.translator;
            
            // The function must be pushed before any argument, because lua_pcall takes the
            // function from just below the nargs values on top of the stack.
            LuaAPI.lua_getref(L, luaReference);
            // self is always the first Lua argument, so the Lua function receives it as its first
            // parameter. PushAny picks the Lua representation from the runtime type of the object,
            // not from its declared type.
            translator.PushAny(L, self);
            // uint parameters get their own push call, xlua_pushuint, instead of being cast to
            // int. This keeps their unsigned range.
            LuaAPI.xlua_pushuint(L, begin_idx);
            LuaAPI.xlua_pushuint(L, end_idx);
            LuaAPI.xlua_pushuint(L, direct_join);
            // bool parameters use lua_pushboolean, so the Lua side sees true or false rather than
            // a number.
            LuaAPI.lua_pushboolean(L, flush);
            // The handler sits at errFunc, below the function, so a Lua error reaches it and
            // lua_pcall returns a nonzero status instead of raising. With 0 results requested, Lua
            // discards whatever the function returns.
            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
            // Every nonzero status, whatever kind of error it is, becomes a C# exception built by
            // luaEnv. It is handed errFunc - 1, the same level the final settop uses. Because the
            // call throws, the code after this check runs only on success.
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            // Dropping the stack to errFunc - 1 removes the handler and anything left over from
            // the call, so the caller gets back the stack as it was. Without this step, each call
            // would leave at least the handler behind and the stack would grow with every call.
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Calls the Lua function with self, msg and the PopTipMsgType value tp, and expects no
        /// result.
        /// </summary>
        public void SystemVoid(object self, object msg, PopTipMsgType tp)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, msg);
            // tp has a declared type of its own, so it goes through translator.Push instead of
            // PushAny, which the object-typed parameters use.
            translator.Push(L, tp);
            
            // The three arguments are self, msg and tp. This count must match the pushes above, or
            // lua_pcall would treat the wrong slot as the function.
            int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Calls the Lua function with only self and converts its single return value to
        /// day_recordC.
        /// </summary>
        public day_recordC day_recordC(object self)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // One argument and one result. Lua pads with nil if the function returns nothing and
            // drops every value after the first.
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // After the call, the function and its argument have been popped and the result sits
            // where the function was, at errFunc + 1. GetObject converts that value to the
            // requested type, and the cast gives it its static C# type.
            day_recordC __gen_ret = (day_recordC)translator.GetObject(L, errFunc + 1, typeof(day_recordC));
            // The result is read before settop, because trimming to errFunc - 1 also removes the
            // result slot.
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Follows the same one-argument, one-result pattern, converting the result to
        /// self_clan_infoC.
        /// </summary>
        public self_clan_infoC self_clan_infoC(object self)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            self_clan_infoC __gen_ret = (self_clan_infoC)translator.GetObject(L, errFunc + 1, typeof(self_clan_infoC));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Takes only self and converts the Lua result to clan_base_info through the translator.
        /// </summary>
        public clan_base_info clan_base_info(object self)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            clan_base_info __gen_ret = (clan_base_info)translator.GetObject(L, errFunc + 1, typeof(clan_base_info));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Takes only self and converts the Lua result to the NetSocket.Request.s2c_dmis_res type.
        /// </summary>
        public NetSocket.Request.s2c_dmis_res NetSocketRequests2c_dmis_res(object self)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            NetSocket.Request.s2c_dmis_res __gen_ret = (NetSocket.Request.s2c_dmis_res)translator.GetObject(L, errFunc + 1, typeof(NetSocket.Request.s2c_dmis_res));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// The single Lua result must be something the translator can turn into a
        /// List&lt;education&gt;. GetObject is asked for that exact generic type.
        /// </summary>
        public System.Collections.Generic.List<education> SystemCollectionsGenericList_1education(object self)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<education> __gen_ret = (System.Collections.Generic.List<education>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<education>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Passes self and an int id, and converts the single result to education.
        /// </summary>
        public education education(object self, int id)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // int parameters use xlua_pushinteger, while uint parameters elsewhere use
            // xlua_pushuint. Which push call is used follows the C# parameter type, not the
            // parameter name.
            LuaAPI.xlua_pushinteger(L, id);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            education __gen_ret = (education)translator.GetObject(L, errFunc + 1, typeof(education));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Passes self with edu_type, id, line, line_level and is_active, and expects no result.
        /// </summary>
        public void SystemVoid(object self, uint edu_type, uint id, uint line, uint line_level, bool is_active)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, edu_type);
            LuaAPI.xlua_pushuint(L, id);
            LuaAPI.xlua_pushuint(L, line);
            LuaAPI.xlua_pushuint(L, line_level);
            LuaAPI.lua_pushboolean(L, is_active);
            
            // Self plus five parameters makes six pushes, so nargs is 6 and no result is kept.
            int __gen_error = LuaAPI.lua_pcall(L, 6, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Mixes object and uint arguments. Features and features2 go through PushAny, tp and tpid
        /// through xlua_pushuint, and on the stack they keep exactly the parameter order.
        /// </summary>
        public BagItem BagItem(object self, object Features, uint tp, object features2, uint tpid)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, Features);
            LuaAPI.xlua_pushuint(L, tp);
            translator.PushAny(L, features2);
            LuaAPI.xlua_pushuint(L, tpid);
            
            // Five arguments and one result, which is converted to BagItem at errFunc + 1.
            int __gen_error = LuaAPI.lua_pcall(L, 5, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            BagItem __gen_ret = (BagItem)translator.GetObject(L, errFunc + 1, typeof(BagItem));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Passes self, an int tpid and a uint id, and reads the Lua result as a bool.
        /// </summary>
        public bool SystemBoolean(object self, int tpid, uint id)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, tpid);
            LuaAPI.xlua_pushuint(L, id);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // lua_toboolean follows Lua truthiness: nil and false give false, and any other value,
            // including the number 0, gives true. A function that returns nothing is padded to
            // nil, so it reads as false.
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Passes self, itemid, item_conf and batch, and drops any return value. item_conf is an
        /// object, so PushAny decides its Lua form.
        /// </summary>
        public void SystemVoid(object self, uint itemid, object item_conf, int batch)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, itemid);
            translator.PushAny(L, item_conf);
            LuaAPI.xlua_pushinteger(L, batch);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Takes only self and converts the result to List&lt;dropItem&gt;.
        /// </summary>
        public System.Collections.Generic.List<dropItem> SystemCollectionsGenericList_1dropItem(object self)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<dropItem> __gen_ret = (System.Collections.Generic.List<dropItem>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<dropItem>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Has the same name as the previous method and differs only in its range, maxCnt and
        /// filter parameters, which is how C# tells the two overloads apart.
        /// </summary>
        public System.Collections.Generic.List<dropItem> SystemCollectionsGenericList_1dropItem(object self, uint range, int maxCnt, object filter)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, range);
            LuaAPI.xlua_pushinteger(L, maxCnt);
            translator.PushAny(L, filter);
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<dropItem> __gen_ret = (System.Collections.Generic.List<dropItem>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<dropItem>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Takes the same four arguments as the list overload above but converts the single result
        /// to one dropItem instead of a list.
        /// </summary>
        public dropItem dropItem(object self, uint range, int maxCnt, object filter)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, range);
            LuaAPI.xlua_pushinteger(L, maxCnt);
            translator.PushAny(L, filter);
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            dropItem __gen_ret = (dropItem)translator.GetObject(L, errFunc + 1, typeof(dropItem));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Passes self and a uint dpid, and converts the result to dropItem.
        /// </summary>
        public dropItem dropItem(object self, uint dpid)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, dpid);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            dropItem __gen_ret = (dropItem)translator.GetObject(L, errFunc + 1, typeof(dropItem));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Passes self, item_id, npcid, direct and repotp, and expects no result. Only repotp is an
        /// int; the other three are uint.
        /// </summary>
        public void SystemVoid(object self, uint item_id, uint npcid, uint direct, int repotp)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, item_id);
            LuaAPI.xlua_pushuint(L, npcid);
            LuaAPI.xlua_pushuint(L, direct);
            LuaAPI.xlua_pushinteger(L, repotp);
            
            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Takes only self and converts the result to List&lt;kf_info&gt;.
        /// </summary>
        public System.Collections.Generic.List<kf_info> SystemCollectionsGenericList_1kf_info(object self)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<kf_info> __gen_ret = (System.Collections.Generic.List<kf_info>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<kf_info>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Passes self, a uint timeStamp and the isNeedYear flag, and returns the Lua result read
        /// as a string.
        /// </summary>
        public string SystemString(object self, uint timeStamp, bool isNeedYear)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, timeStamp);
            LuaAPI.lua_pushboolean(L, isNeedYear);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // The string is read from errFunc + 1 while the result is still on the stack, before
            // settop removes it.
            string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Passes self and a uint tpid, and converts the result to msg_lvls_info.
        /// </summary>
        public msg_lvls_info msg_lvls_info(object self, uint tpid)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, tpid);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            msg_lvls_info __gen_ret = (msg_lvls_info)translator.GetObject(L, errFunc + 1, typeof(msg_lvls_info));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// The single Lua result must be convertible by the translator to a Dictionary&lt;int,
        /// msg_lvls_info&gt;, the exact type passed to GetObject.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, msg_lvls_info> SystemCollectionsGenericDictionary_2SystemInt32msg_lvls_info(object self)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.Dictionary<int, msg_lvls_info> __gen_ret = (System.Collections.Generic.Dictionary<int, msg_lvls_info>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<int, msg_lvls_info>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Unlike the first SystemVoid, where begin_idx and end_idx are uint, here they are int and
        /// go through xlua_pushinteger. fintp remains a uint.
        /// </summary>
        public System.Collections.Generic.List<Cross.Variant> SystemCollectionsGenericList_1CrossVariant(object self, uint fintp, int begin_idx, int end_idx)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, fintp);
            LuaAPI.xlua_pushinteger(L, begin_idx);
            LuaAPI.xlua_pushinteger(L, end_idx);
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<Cross.Variant> __gen_ret = (System.Collections.Generic.List<Cross.Variant>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<Cross.Variant>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Takes only self and converts the result to NetSocket.Request.s2c_get_lvlmis_res.
        /// </summary>
        public NetSocket.Request.s2c_get_lvlmis_res NetSocketRequests2c_get_lvlmis_res(object self)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            NetSocket.Request.s2c_get_lvlmis_res __gen_ret = (NetSocket.Request.s2c_get_lvlmis_res)translator.GetObject(L, errFunc + 1, typeof(NetSocket.Request.s2c_get_lvlmis_res));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Takes only self and converts the result to NetSocket.Request.s2c_enter_lvl_res.
        /// </summary>
        public NetSocket.Request.s2c_enter_lvl_res NetSocketRequests2c_enter_lvl_res(object self)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            NetSocket.Request.s2c_enter_lvl_res __gen_ret = (NetSocket.Request.s2c_enter_lvl_res)translator.GetObject(L, errFunc + 1, typeof(NetSocket.Request.s2c_enter_lvl_res));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Has the longest argument list in this class, eight values after self, and expects no
        /// result.
        /// </summary>
        public void SystemVoid(object self, uint ltpid, uint npcid, int diff, bool inroom, int cost_tp, bool buy_enter_lvl, int rank, uint mapid)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, ltpid);
            LuaAPI.xlua_pushuint(L, npcid);
            LuaAPI.xlua_pushinteger(L, diff);
            LuaAPI.lua_pushboolean(L, inroom);
            LuaAPI.xlua_pushinteger(L, cost_tp);
            LuaAPI.lua_pushboolean(L, buy_enter_lvl);
            LuaAPI.xlua_pushinteger(L, rank);
            LuaAPI.xlua_pushuint(L, mapid);
            
            // 9 is self plus the eight parameters. The pushes above interleave uint, int and bool
            // values in parameter order, and each push must stay in step with that order.
            int __gen_error = LuaAPI.lua_pcall(L, 9, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Here npcid and diff_lvl are int, while ltpid and cost_tp are uint. Self plus four values
        /// gives nargs 5.
        /// </summary>
        public void SystemVoid(object self, uint ltpid, int npcid, int diff_lvl, uint cost_tp)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, ltpid);
            LuaAPI.xlua_pushinteger(L, npcid);
            LuaAPI.xlua_pushinteger(L, diff_lvl);
            LuaAPI.xlua_pushuint(L, cost_tp);
            
            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Passes self, llid, diff_lvl, bslvl, cost_tp, buy_enter_lvl and mapid, and drops any
        /// return value.
        /// </summary>
        public void SystemVoid(object self, uint llid, uint diff_lvl, bool bslvl, uint cost_tp, bool buy_enter_lvl, uint mapid)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, llid);
            LuaAPI.xlua_pushuint(L, diff_lvl);
            LuaAPI.lua_pushboolean(L, bslvl);
            LuaAPI.xlua_pushuint(L, cost_tp);
            LuaAPI.lua_pushboolean(L, buy_enter_lvl);
            LuaAPI.xlua_pushuint(L, mapid);
            
            // Self plus six parameters gives seven pushes, so nargs is 7.
            int __gen_error = LuaAPI.lua_pcall(L, 7, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Passes self, a uint arenaid and two bool flags, chlvl and cancel, and expects no result.
        /// </summary>
        public void SystemVoid(object self, uint arenaid, bool chlvl, bool cancel)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, arenaid);
            LuaAPI.lua_pushboolean(L, chlvl);
            LuaAPI.lua_pushboolean(L, cancel);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Passes self, ltpid, diff_lvl, marrytp, cost_tp and buy_enter_lvl, and drops any return
        /// value. marrytp is the only int among them.
        /// </summary>
        public void SystemVoid(object self, uint ltpid, uint diff_lvl, int marrytp, uint cost_tp, bool buy_enter_lvl)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, ltpid);
            LuaAPI.xlua_pushuint(L, diff_lvl);
            LuaAPI.xlua_pushinteger(L, marrytp);
            LuaAPI.xlua_pushuint(L, cost_tp);
            LuaAPI.lua_pushboolean(L, buy_enter_lvl);
            
            int __gen_error = LuaAPI.lua_pcall(L, 6, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Passes self and a uint ltpid, and converts the result to msg_lvls.
        /// </summary>
        public msg_lvls msg_lvls(object self, uint ltpid)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, ltpid);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            msg_lvls __gen_ret = (msg_lvls)translator.GetObject(L, errFunc + 1, typeof(msg_lvls));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Passes a uint clteid and an int cid after self, and converts the result to
        /// msg_clanter_office_awd.
        /// </summary>
        public msg_clanter_office_awd msg_clanter_office_awd(object self, uint clteid, int cid)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, clteid);
            LuaAPI.xlua_pushinteger(L, cid);
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            msg_clanter_office_awd __gen_ret = (msg_clanter_office_awd)translator.GetObject(L, errFunc + 1, typeof(msg_clanter_office_awd));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Passes self and clteid, and converts the result to msg_buildhp.
        /// </summary>
        public msg_buildhp msg_buildhp(object self, uint clteid)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, clteid);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            msg_buildhp __gen_ret = (msg_buildhp)translator.GetObject(L, errFunc + 1, typeof(msg_buildhp));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Passes self and clteid, and converts the result to a List&lt;uint&gt; through the
        /// translator.
        /// </summary>
        public System.Collections.Generic.List<uint> SystemCollectionsGenericList_1SystemUInt32(object self, uint clteid)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, clteid);
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<uint> __gen_ret = (System.Collections.Generic.List<uint>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<uint>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Passes self, a uint clteid and an object onfin, and converts the result to
        /// NetSocket.Request.s2c_clanter_res.
        /// </summary>
        public NetSocket.Request.s2c_clanter_res NetSocketRequests2c_clanter_res(object self, uint clteid, object onfin)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, clteid);
            // onfin is typed object, so PushAny chooses its Lua form from its runtime value. It
            // still occupies one argument slot, which keeps the count at 3.
            translator.PushAny(L, onfin);
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            NetSocket.Request.s2c_clanter_res __gen_ret = (NetSocket.Request.s2c_clanter_res)translator.GetObject(L, errFunc + 1, typeof(NetSocket.Request.s2c_clanter_res));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Passes self, slvl_diff, diff_lvl, cost_tp, buy_enter_lvl and mapid, and expects no
        /// result.
        /// </summary>
        public void SystemVoid(object self, uint slvl_diff, uint diff_lvl, uint cost_tp, object buy_enter_lvl, uint mapid)
        {
    		    IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, slvl_diff);
            LuaAPI.xlua_pushuint(L, diff_lvl);
            LuaAPI.xlua_pushuint(L, cost_tp);
            // In this overload buy_enter_lvl is typed object, so it goes through PushAny and its
            // Lua form depends on the runtime value. Where it is a bool parameter elsewhere, it
            // goes through lua_pushboolean.
            translator.PushAny(L, buy_enter_lvl);
            LuaAPI.xlua_pushuint(L, mapid);
            
            // Six pushes (self, four uint values and one object) give nargs 6 and no result.
            int __gen_error = LuaAPI.lua_pcall(L, 6, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            // The stack is restored to the level it had before load_error_func, the same as in
            // every other method here.
            LuaAPI.lua_settop(L, errFunc - 1);
        }
    }
}

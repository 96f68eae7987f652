/*
 * Gives C# code typed entry points that each call one Lua function, the one stored under
 * luaReference, and pass C# values to it. Every method follows the same steps. It pushes the error
 * handler from errorFuncRef, then the function, then the arguments in parameter order, each with a
 * push that suits its type. It then runs lua_pcall, turns a nonzero status into an exception,
 * reads at most one result, and sets the stack back to its height before the call. Values of
 * primitive types use dedicated pushes, and everything else goes through the ObjectTranslator of
 * the shared luaEnv. The only state the methods share is luaEnv, errorFuncRef and luaReference,
 * and they differ only in parameter list, argument count and how the single result is converted.
 */
using System;
using RealStatePtr = System.IntPtr;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the Lua function with five arguments and drops any results. Stack trace for a
        /// caller whose stack height is 3: the handler lands at 4 (errFunc), the function at 5, the
        /// arguments at 6 through 10, and lua_pcall(L, 5, 0, errFunc) calls slot 5. Afterwards
        /// settop(3) restores the starting height. The count given to lua_pcall must equal the
        /// number of argument pushes, or Lua would treat an argument slot as the function.
        /// </summary>
        public void SystemVoid(object self, int skillid, object spriteName, object statename, object onclick)
        {
            RealStatePtr L = luaEnv.L;
            // load_error_func pushes the handler stored under errorFuncRef and returns its stack
            // index. That makes errFunc - 1 the height before this call, and errFunc + 1 the slot
            // that holds the function and, after the call, its first result.
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            // The function is pushed directly above the handler, so lua_pcall, which expects the
            // function just below its arguments, finds it at errFunc + 1.
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // The int uses a dedicated numeric push, so Lua receives a plain number rather than a
            // wrapped C# object.
            XLua.LuaDLL.Lua.xlua_pushinteger(L, skillid);
            translator.PushAny(L, spriteName);
            translator.PushAny(L, statename);
            translator.PushAny(L, onclick);
            // lua_pcall runs the function in protected mode with errFunc as the message handler,
            // so a Lua error comes back here as a nonzero status. Zero results are requested, so
            // any values the function returns are discarded.
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
            // On failure the error value is on the stack. The handler receives the height from
            // before the call, errFunc - 1, and if it throws, the settop below does not run on
            // this path.
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // Removes the handler and anything left over from the call, so repeated invocations do
            // not grow the Lua stack.
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Uses the same protocol with four arguments. The integer id is third, between two
        /// objects, and Lua receives arguments by position, so the push order must match the
        /// parameter order.
        /// </summary>
        public void SystemVoid(object self, object source, int id, object color)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, source);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, id);
            translator.PushAny(L, color);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Passes self and one del_education value as the function's two arguments.
        /// </summary>
        public void SystemVoid(object self, del_education data)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // The cast to object selects the translator's object overload of Push rather than
            // PushAny. If del_education is a value type, it is boxed here.
            translator.Push(L, (object)data);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Mixes four kinds of push in parameter order: object, int, uint, bool.
        /// </summary>
        public void SystemVoid(object self, int index, uint clothID, bool sex, object act)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, index);
            // The unsigned value uses its own push rather than the int one. Squeezing 3000000000u
            // through an int would yield -1294967296.
            XLua.LuaDLL.Lua.xlua_pushuint(L, clothID);
            // The bool arrives as a Lua boolean. That matters because Lua treats the number 0 as
            // true, so pushing false as 0 would flip the outcome of any test on it.
            XLua.LuaDLL.Lua.lua_pushboolean(L, sex);
            translator.PushAny(L, act);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// The first method here that returns a value. It asks lua_pcall for exactly one result,
        /// which replaces the function at errFunc + 1.
        /// </summary>
        public UnityEngine.GameObject UnityEngineGameObject(object self, object spriteName, object statename, object onclick)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, spriteName);
            translator.PushAny(L, statename);
            translator.PushAny(L, onclick);
            // With one result requested, Lua pads with nil when the function returns nothing and
            // drops any extras, so slot errFunc + 1 holds exactly one value.
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // GetObject converts the Lua value toward GameObject. The explicit cast passes null
            // through and throws InvalidCastException if the object is of another type. The read
            // must come before the settop below, which discards the slot.
            UnityEngine.GameObject result = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// Passes self as the only argument (one argument, one result) and converts the result to
        /// applyItem.
        /// </summary>
        public applyItem applyItem(object self)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // The cast is checked at run time, after the Lua function has finished, so an
            // unexpected type surfaces here rather than inside Lua.
            applyItem result = (applyItem)translator.GetObject(L, errFunc + 1, typeof(applyItem));
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// cnt and tpid use the int push and _id the unsigned one, so each keeps its own range. Lua
        /// sees self, cnt, _id and tpid as arguments 1 through 4.
        /// </summary>
        public void SystemVoid(object self, int cnt, uint _id, int tpid)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, cnt);
            XLua.LuaDLL.Lua.xlua_pushuint(L, _id);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, tpid);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// The only overload with no self and no object argument, so it never fetches the
        /// translator. The stack holds just the handler, the function and one number.
        /// </summary>
        public void SystemVoid(uint id)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            XLua.LuaDLL.Lua.xlua_pushuint(L, id);
            // One argument and no results. On success the stack is back at errFunc - 1 after the
            // settop.
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Six arguments, with a uint and a bool between object arguments. The count of 6 passed to
        /// lua_pcall includes self.
        /// </summary>
        public void SystemVoid(object self, object BtnName, object name, uint cid, bool IsShow, object OnClose)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, BtnName);
            translator.PushAny(L, name);
            // cid goes through the unsigned push, so values above int.MaxValue keep their sign in
            // Lua.
            XLua.LuaDLL.Lua.xlua_pushuint(L, cid);
            XLua.LuaDLL.Lua.lua_pushboolean(L, IsShow);
            translator.PushAny(L, OnClose);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 6, 0, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Seven arguments. isCancle is the fifth, and the objects on either side go through
        /// PushAny whatever their runtime type.
        /// </summary>
        public void SystemVoid(object self, object title, object sure, object cancel, bool isCancle, object surStr, object cacelStr)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, title);
            translator.PushAny(L, sure);
            translator.PushAny(L, cancel);
            XLua.LuaDLL.Lua.lua_pushboolean(L, isCancle);
            translator.PushAny(L, surStr);
            translator.PushAny(L, cacelStr);
            // The 7 must track the seven pushes above. Adding or removing a parameter means
            // changing this count too.
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 7, 0, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Same shape as applyItem: self in, one result converted to inviteItem.
        /// </summary>
        public inviteItem inviteItem(object self)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            inviteItem result = (inviteItem)translator.GetObject(L, errFunc + 1, typeof(inviteItem));
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// GetObject is asked for the exact generic list type. The cast accepts only a
        /// List&lt;clan_plysC&gt; or null, not some other list or sequence type.
        /// </summary>
        public System.Collections.Generic.List<clan_plysC> SystemCollectionsGenericList_1clan_plysC(object self)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<clan_plysC> result = (System.Collections.Generic.List<clan_plysC>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<clan_plysC>));
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// Seven arguments in the order self, int, object, object, bool, int, object. The two ints
        /// and the bool use dedicated pushes and the rest use PushAny.
        /// </summary>
        public void SystemVoid(object self, int index, object name, object info, bool isshow, int needlvl, object notopen)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, index);
            translator.PushAny(L, name);
            translator.PushAny(L, info);
            XLua.LuaDLL.Lua.lua_pushboolean(L, isshow);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, needlvl);
            translator.PushAny(L, notopen);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 7, 0, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Returns a string built from the single result. The middle argument, type, is a C# int
        /// here, unlike the object-typed type in the five-argument SystemString below.
        /// </summary>
        public string SystemString(object self, int type, object _selfStates)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, type);
            translator.PushAny(L, _selfStates);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // lua_tostring reads the result as text. A numeric result is converted the way Lua
            // converts numbers, so an integer 42 becomes "42". The read happens before settop
            // drops the slot.
            string result = XLua.LuaDLL.Lua.lua_tostring(L, errFunc + 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// Same single-argument pattern, converting the result to teamItem.
        /// </summary>
        public teamItem teamItem(object self)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            teamItem result = (teamItem)translator.GetObject(L, errFunc + 1, typeof(teamItem));
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// Five arguments ending in two bools, pushed in parameter order: isshow, then isbaglink.
        /// </summary>
        public void SystemVoid(object self, object name, object info, bool isshow, bool isbaglink)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, name);
            translator.PushAny(L, info);
            XLua.LuaDLL.Lua.lua_pushboolean(L, isshow);
            XLua.LuaDLL.Lua.lua_pushboolean(L, isbaglink);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Passes self and conf and converts the single result to EquipInfo.
        /// </summary>
        public EquipInfo EquipInfo(object self, object conf)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, conf);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            EquipInfo result = (EquipInfo)translator.GetObject(L, errFunc + 1, typeof(EquipInfo));
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// The four-argument form. A five-argument overload with the same name follows, and C#
        /// chooses between them by argument count. This one sends self, itemData, confData, bi.
        /// </summary>
        public System.Collections.Generic.List<Cross.Variant> SystemCollectionsGenericList_1CrossVariant(object self, object itemData, object confData, object bi)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, itemData);
            translator.PushAny(L, confData);
            translator.PushAny(L, bi);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<Cross.Variant> result = (System.Collections.Generic.List<Cross.Variant>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<Cross.Variant>));
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// Takes the same four arguments as the List&lt;Cross.Variant&gt; version, but the result
        /// must be a List&lt;object&gt;. A List&lt;Cross.Variant&gt; would fail this cast, because
        /// List&lt;T&gt; is not covariant.
        /// </summary>
        public System.Collections.Generic.List<object> SystemCollectionsGenericList_1SystemObject(object self, object itemData, object confData, object bi)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, itemData);
            translator.PushAny(L, confData);
            translator.PushAny(L, bi);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<object> result = (System.Collections.Generic.List<object>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<object>));
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// color is inserted fourth, which moves bi to fifth. A Lua function written for the
        /// four-argument form would read color where it expects bi.
        /// </summary>
        public System.Collections.Generic.List<Cross.Variant> SystemCollectionsGenericList_1CrossVariant(object self, object itemData, object confData, object color, object bi)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, itemData);
            translator.PushAny(L, confData);
            translator.PushAny(L, color);
            translator.PushAny(L, bi);
            // Five arguments and one result. The result is read from errFunc + 1, as in the other
            // single-result methods.
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 5, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<Cross.Variant> result = (System.Collections.Generic.List<Cross.Variant>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<Cross.Variant>));
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// The arguments go in the order itemData, bi, confData, which differs from the itemData,
        /// confData, bi order of the list-returning methods. Lua receives them in exactly this
        /// order.
        /// </summary>
        public Cross.Variant CrossVariant(object self, object itemData, object bi, object confData)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, itemData);
            translator.PushAny(L, bi);
            translator.PushAny(L, confData);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // The single result is converted to Cross.Variant through the translator, then cast.
            Cross.Variant result = (Cross.Variant)translator.GetObject(L, errFunc + 1, typeof(Cross.Variant));
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// All five arguments go through PushAny, including type, so the Lua side receives type in
        /// whatever form the translator gives that object.
        /// </summary>
        public string SystemString(object self, object type, object itemData, object confData, object bi)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, type);
            translator.PushAny(L, itemData);
            translator.PushAny(L, confData);
            translator.PushAny(L, bi);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 5, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // The string is copied out before settop, so it stays valid after the stack slot is
            // released.
            string result = XLua.LuaDLL.Lua.lua_tostring(L, errFunc + 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// Same five arguments as the SystemString overload above, but the result is read as an
        /// int.
        /// </summary>
        public int SystemInt32(object self, object type, object itemData, object confData, object bi)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, type);
            translator.PushAny(L, itemData);
            translator.PushAny(L, confData);
            translator.PushAny(L, bi);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 5, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // xlua_tointeger converts the Lua result to a C# int. The conversion is done by the
            // native helper, not by a C# cast.
            int result = XLua.LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// Eight arguments: four objects, then val, isexatt, isthousand and flvl. The 8 passed to
        /// lua_pcall counts all of them.
        /// </summary>
        public int SystemInt32(object self, object itemData, object confData, object name, int val, bool isexatt, bool isthousand, int flvl)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, itemData);
            translator.PushAny(L, confData);
            translator.PushAny(L, name);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, val);
            XLua.LuaDLL.Lua.lua_pushboolean(L, isexatt);
            XLua.LuaDLL.Lua.lua_pushboolean(L, isthousand);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, flvl);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 8, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            int result = XLua.LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// Overload of CrossVariant with ints in the last two positions. A call such as
        /// CrossVariant(s, k, 3, 1) binds here, because int to int is an identity conversion and
        /// beats int to object, which needs boxing.
        /// </summary>
        public Cross.Variant CrossVariant(object self, object key, int val, int index)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, key);
            // val and index use the int push, so Lua receives them as numbers.
            XLua.LuaDLL.Lua.xlua_pushinteger(L, val);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, index);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            Cross.Variant result = (Cross.Variant)translator.GetObject(L, errFunc + 1, typeof(Cross.Variant));
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// Has the same eight parameter types as the SystemInt32 overload below and differs only in
        /// the result conversion. The two need different names because C# cannot overload on return
        /// type alone.
        /// </summary>
        public string SystemString(object self, object itemData, object confData, object name, int val, int addval, bool isexatt, bool isthousand)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, itemData);
            translator.PushAny(L, confData);
            translator.PushAny(L, name);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, val);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, addval);
            XLua.LuaDLL.Lua.lua_pushboolean(L, isexatt);
            XLua.LuaDLL.Lua.lua_pushboolean(L, isthousand);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 8, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // The result is read as text and copied before the stack is reset.
            string result = XLua.LuaDLL.Lua.lua_tostring(L, errFunc + 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// Identical pushes to the SystemString overload above, with val then addval and isexatt
        /// then isthousand. Only the final read differs.
        /// </summary>
        public int SystemInt32(object self, object itemData, object confData, object name, int val, int addval, bool isexatt, bool isthousand)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, itemData);
            translator.PushAny(L, confData);
            translator.PushAny(L, name);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, val);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, addval);
            XLua.LuaDLL.Lua.lua_pushboolean(L, isexatt);
            XLua.LuaDLL.Lua.lua_pushboolean(L, isthousand);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 8, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // Reads the single result as an int before the stack is reset.
            int result = XLua.LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// Calls the function with no arguments. lua_pcall(L, 0, 1) runs the function alone at
        /// errFunc + 1, and its result replaces it in that slot.
        /// </summary>
        public UIToolTipManager UIToolTipManager()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // The converted result is cast to UIToolTipManager. A null passes through unchanged.
            UIToolTipManager result = (UIToolTipManager)translator.GetObject(L, errFunc + 1, typeof(UIToolTipManager));
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// Five arguments, where type is a PopTipMsgType that goes through the object Push
        /// overload.
        /// </summary>
        public void SystemVoid(object self, object msg, PopTipMsgType type, int TipsType, bool isMon)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, msg);
            // The cast to object boxes type if PopTipMsgType is a value type, and selects Push(L,
            // object) instead of a typed overload.
            translator.Push(L, (object)type);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, TipsType);
            XLua.LuaDLL.Lua.lua_pushboolean(L, isMon);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Six arguments, with the bool isFirsst last. The four objects before it go through
        /// PushAny in parameter order.
        /// </summary>
        public void SystemVoid(object self, object title, object titleBtn, object msg, object act, bool isFirsst)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, title);
            translator.PushAny(L, titleBtn);
            translator.PushAny(L, msg);
            translator.PushAny(L, act);
            XLua.LuaDLL.Lua.lua_pushboolean(L, isFirsst);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 6, 0, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Four arguments ending in the int itemid. This is the only four-argument void overload
        /// whose last parameter is an int.
        /// </summary>
        public void SystemVoid(object self, object conf, object itemName, int itemid)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, conf);
            translator.PushAny(L, itemName);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, itemid);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Passes self and ids, and expects exactly a List&lt;BagItem&gt; (or null) back from
        /// GetObject.
        /// </summary>
        public System.Collections.Generic.List<BagItem> SystemCollectionsGenericList_1BagItem(object self, object ids)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, ids);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            System.Collections.Generic.List<BagItem> result = (System.Collections.Generic.List<BagItem>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<BagItem>));
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return result;
        }

        /// <summary>
        /// Five arguments, the last a float time.
        /// </summary>
        public void SystemVoid(object self, object text, object sure, object cancel, float time)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, text);
            translator.PushAny(L, sure);
            translator.PushAny(L, cancel);
            // The float widens to double for lua_pushnumber, so 0.1f reaches Lua as
            // 0.10000000149011612, not 0.1.
            XLua.LuaDLL.Lua.lua_pushnumber(L, time);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Seven arguments. The two Vector3 values, the int and the float go between newTarget and
        /// doneaction.
        /// </summary>
        public void SystemVoid(object self, object newTarget, UnityEngine.Vector3 relatePos, UnityEngine.Vector3 angle, int fieldview, float lockstayTime, object doneaction)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, newTarget);
            // Vector3 has its own typed push, so the struct is passed as a Vector3 and not boxed
            // into object at the call site.
            translator.PushUnityEngineVector3(L, relatePos);
            translator.PushUnityEngineVector3(L, angle);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, fieldview);
            // lockstayTime widens from float to double on its way into Lua.
            XLua.LuaDLL.Lua.lua_pushnumber(L, lockstayTime);
            translator.PushAny(L, doneaction);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 7, 0, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// The five-argument sibling of the method above, without lockstayTime and doneaction. C#
        /// chooses between the two by argument count.
        /// </summary>
        public void SystemVoid(object self, object newTarget, UnityEngine.Vector3 relatePos, UnityEngine.Vector3 angle, int fieldview)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, newTarget);
            translator.PushUnityEngineVector3(L, relatePos);
            translator.PushUnityEngineVector3(L, angle);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, fieldview);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Differs from the next overload only in its third parameter, int here and float there. A
        /// call with 2 binds here, because int to int is an exact match, while 2f binds to the
        /// float version.
        /// </summary>
        public void SystemVoid(object self, uint mid, int type, object doneaction, bool showInfo)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            XLua.LuaDLL.Lua.xlua_pushuint(L, mid);
            XLua.LuaDLL.Lua.xlua_pushinteger(L, type);
            translator.PushAny(L, doneaction);
            XLua.LuaDLL.Lua.lua_pushboolean(L, showInfo);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Float version of the overload above. time reaches Lua through lua_pushnumber, so a
        /// fractional value such as 1.5f stays 1.5.
        /// </summary>
        public void SystemVoid(object self, uint mid, float time, object doneaction, bool showInfo)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = XLua.LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            XLua.LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            XLua.LuaDLL.Lua.xlua_pushuint(L, mid);
            // lua_pushnumber is used instead of the int push, so fractions are not lost.
            XLua.LuaDLL.Lua.lua_pushnumber(L, time);
            translator.PushAny(L, doneaction);
            XLua.LuaDLL.Lua.lua_pushboolean(L, showInfo);
            int error = XLua.LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
            if (error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
        }
    }
}

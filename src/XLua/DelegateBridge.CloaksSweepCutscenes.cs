/*
 * Each public method calls one Lua function, held by reference in luaReference, passing its C#
 * arguments and returning the Lua result converted to the declared C# type. Every method runs the
 * same sequence: push the error handler found through errorFuncRef, push the function, push the
 * arguments in parameter order, run lua_pcall, raise a C# exception through luaEnv on a nonzero
 * status, read any result just above the handler slot, then cut the stack back to its height
 * before the call. The Lua state and the translator both come from the shared luaEnv, so all
 * methods work on one Lua stack. Many methods share a name and differ only in their parameter
 * lists, so the static argument types decide which overload runs.
 */
using System;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Sends self and an integer to the Lua function and converts its single result to an
        /// AllCloakData through the translator.
        /// </summary>
        public AllCloakData AllCloakData(object self, int tp)
        {
            // The state and translator are read from luaEnv on every call, so each method uses the
            // environment this bridge belongs to at the time of the call.
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            // load_error_func pushes the handler and returns its stack index, and all other
            // positions are measured from it: the callee lands at errorFunc + 1, and errorFunc - 1
            // is the stack height before the call. For example, with 3 slots already in use, the
            // handler sits at 4, the function at 5 and the arguments at 6 and 7.
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            // The function has to be pushed before its arguments, because lua_pcall expects the
            // callee directly below the nargs values it is told to take.
            LuaAPI.lua_getref(L, luaReference);
            // PushAny chooses a Lua form from the runtime type of self, while tp goes in as a Lua
            // integer; Lua receives them as its first and second parameters.
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, tp);

            // Two tells lua_pcall to take self and tp as the arguments, and one asks for exactly
            // one result; if the count were smaller than the pushes, lua_pcall would treat an
            // argument as the function.
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
            // A nonzero status means the Lua function raised an error; errorFunc - 1, the height
            // from before this call, is handed to luaEnv so the error can be raised as an
            // exception.
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            // After a successful call, the one result replaces the function and its arguments, so
            // it sits at errorFunc + 1, which is slot 5 in the example above; the type given to
            // GetObject tells the translator which C# type to produce, and the cast fixes the
            // static type.
            AllCloakData __gen_ret = (AllCloakData)translator.GetObject(L, errorFunc + 1, typeof(AllCloakData));
            // This pops both the result and the error handler, returning the example stack to 3
            // slots; the value has already been converted into __gen_ret, so nothing needed is
            // lost.
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Four arguments reach Lua in this order: self, an integer and two booleans; the one
        /// result is read back as an int.
        /// </summary>
        public System.Int32 SystemInt32(object self, int tab, bool isgetid, bool isHave)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, tab);
            // lua_pushboolean gives Lua a real boolean, so the Lua side sees true or false, not 1
            // or 0.
            LuaAPI.lua_pushboolean(L, isgetid);
            LuaAPI.lua_pushboolean(L, isHave);

            // Four matches the four pushes after the function: self, tab, isgetid and isHave.
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            // The int result is read directly with xlua_tointeger, without the translator, from
            // the same errorFunc + 1 slot.
            System.Int32 __gen_ret = LuaAPI.xlua_tointeger(L, errorFunc + 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Passes self and an unsigned key and converts the one result to a Transform.
        /// </summary>
        public UnityEngine.Transform UnityEngineTransform(object self, uint key)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // The unsigned key uses its own push call, so a key above int.MaxValue, such as
            // 3000000000, is pushed as an unsigned value and not as a negative int.
            LuaAPI.xlua_pushuint(L, key);

            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            // typeof(UnityEngine.Transform) tells the translator what to produce, and the cast
            // expects the converted value to be a Transform.
            UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.Transform));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Same call shape as the Transform lookup, self plus an unsigned key, but the single
        /// result becomes a List&lt;CloakChildShop&gt;.
        /// </summary>
        public System.Collections.Generic.List<CloakChildShop> SystemCollectionsGenericList_1CloakChildShop(object self, uint key)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, key);

            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            // Passing the full generic list type tells the translator which list type the Lua
            // value must become before the cast.
            System.Collections.Generic.List<CloakChildShop> __gen_ret = (System.Collections.Generic.List<CloakChildShop>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.List<CloakChildShop>));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Sends self, an integer, a boolean and two objects, and asks for no return value.
        /// </summary>
        public void SystemVoid(object self, int idx, bool state, object leftCnt, object desc)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, idx);
            LuaAPI.lua_pushboolean(L, state);
            // leftCnt and desc are typed object, so PushAny picks their Lua form at run time; a C#
            // string and a boxed int here reach Lua as different Lua types.
            translator.PushAny(L, leftCnt);
            translator.PushAny(L, desc);

            // Zero results are requested, so nothing is read after the call, and settop only has
            // the error handler left to remove.
            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        
        /// <summary>
        /// Returns a string array from the Lua result; self and data travel through PushAny and num
        /// as a Lua integer.
        /// </summary>
        public System.String[] SystemString__(object self, object data, int num)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, data);
            LuaAPI.xlua_pushinteger(L, num);

            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            // String[] is requested from the translator, so the Lua value has to convert to an
            // array of strings for the cast to succeed.
            System.String[] __gen_ret = (System.String[])translator.GetObject(L, errorFunc + 1, typeof(System.String[]));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Differs from the overload above only in its last parameter, a uint pushed with
        /// xlua_pushuint; C# overload resolution picks between the two by the static type of that
        /// argument.
        /// </summary>
        public System.String[] SystemString__(object self, object lvldata, uint curlvl)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, lvldata);
            LuaAPI.xlua_pushuint(L, curlvl);

            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            System.String[] __gen_ret = (System.String[])translator.GetObject(L, errorFunc + 1, typeof(System.String[]));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Three arguments this time, self, data and diff_lvl, and again one int result read
        /// without the translator.
        /// </summary>
        public System.Int32 SystemInt32(object self, object data, int diff_lvl)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, data);
            LuaAPI.xlua_pushinteger(L, diff_lvl);

            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            // As in the other SystemInt32 overload, the result slot is errorFunc + 1, because
            // exactly one result was requested.
            System.Int32 __gen_ret = LuaAPI.xlua_tointeger(L, errorFunc + 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// After self, five objects and then three integers are pushed in declaration order; Lua
        /// receives them as parameters 1 to 9, so reordering the pushes would hand values to the
        /// wrong Lua parameters.
        /// </summary>
        public void SystemVoid(object self, object NameStr, object awardItem, object itemNum, object NeedItem, object YbStr, int freeCnt, int butCnt, int sweepCount)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, NameStr);
            translator.PushAny(L, awardItem);
            translator.PushAny(L, itemNum);
            translator.PushAny(L, NeedItem);
            translator.PushAny(L, YbStr);
            LuaAPI.xlua_pushinteger(L, freeCnt);
            LuaAPI.xlua_pushinteger(L, butCnt);
            LuaAPI.xlua_pushinteger(L, sweepCount);

            // Nine must equal the count of pushes after lua_getref, which is self plus the eight
            // parameters.
            int __gen_error = LuaAPI.lua_pcall(L, 9, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// Passes four integers after self and reads one result as a bool.
        /// </summary>
        public System.Boolean SystemBoolean(object self, int tpid, int freecnt, int buycnt, int diff)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, tpid);
            LuaAPI.xlua_pushinteger(L, freecnt);
            LuaAPI.xlua_pushinteger(L, buycnt);
            LuaAPI.xlua_pushinteger(L, diff);

            int __gen_error = LuaAPI.lua_pcall(L, 5, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            // lua_toboolean follows Lua truth rules: only nil and false give false, so a Lua
            // result of 0 comes back as true.
            System.Boolean __gen_ret = LuaAPI.lua_toboolean(L, errorFunc + 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Pushes a boolean, an object and an integer after self, with no result expected.
        /// </summary>
        public void SystemVoid(object self, bool isOpen, object text, int num)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.lua_pushboolean(L, isOpen);
            translator.PushAny(L, text);
            LuaAPI.xlua_pushinteger(L, num);

            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// One integer after self; the single result is converted to a List&lt;SweepPrefab&gt;.
        /// </summary>
        public System.Collections.Generic.List<SweepPrefab> SystemCollectionsGenericList_1SweepPrefab(object self, int number)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, number);

            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            System.Collections.Generic.List<SweepPrefab> __gen_ret = (System.Collections.Generic.List<SweepPrefab>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.List<SweepPrefab>));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// data goes through PushAny, while the three int parameters use xlua_pushinteger, making
        /// five arguments with self.
        /// </summary>
        public void SystemVoid(object self, object data, int index, int InitType, int num)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, data);
            LuaAPI.xlua_pushinteger(L, index);
            LuaAPI.xlua_pushinteger(L, InitType);
            LuaAPI.xlua_pushinteger(L, num);

            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// After self come an integer, five objects, an integer and a boolean; isFinish is an int,
        /// so Lua receives a number here and not a boolean.
        /// </summary>
        public void SystemVoid(object self, int starCount, object TexName, object textUp, object award1, object award2, object levelText, int isFinish, bool locked)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, starCount);
            translator.PushAny(L, TexName);
            translator.PushAny(L, textUp);
            translator.PushAny(L, award1);
            translator.PushAny(L, award2);
            translator.PushAny(L, levelText);
            LuaAPI.xlua_pushinteger(L, isFinish);
            LuaAPI.lua_pushboolean(L, locked);

            // Nine covers self plus the eight parameters, the same count as the other
            // nine-argument bridge but with a different mix of types.
            int __gen_error = LuaAPI.lua_pcall(L, 9, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// Sends self, an enum value and an object; nothing is returned.
        /// </summary>
        public void SystemVoid(object self, CutsTutType type, object tip)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // The enum goes through translator.Push instead of PushAny, so its Lua form is
            // whatever that method produces for a CutsTutType, and the Lua function has to expect
            // that form.
            translator.Push(L, type);
            translator.PushAny(L, tip);

            int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// Returns a Vector3 from Lua for one integer argument.
        /// </summary>
        public UnityEngine.Vector3 UnityEngineVector3(object self, int dir)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, dir);

            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            // Vector3 is a struct, so it is filled through translator.Get with an out parameter
            // instead of GetObject and a cast; the result slot is still errorFunc + 1.
            UnityEngine.Vector3 __gen_ret;translator.Get(L, errorFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Passes self and one enum value through the same translator.Push path as the
        /// three-argument enum bridge, expecting nothing back.
        /// </summary>
        public void SystemVoid(object self, CutsTutType cutsceneType)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.Push(L, cutsceneType);

            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// Sends a boolean, a float and an object after self, with no result.
        /// </summary>
        public void SystemVoid(object self, bool canskip, float showtm, object endAction)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.lua_pushboolean(L, canskip);
            // lua_pushnumber widens the float to a Lua number, so 0.1f arrives as about
            // 0.10000000149 and not exactly 0.1.
            LuaAPI.lua_pushnumber(L, showtm);
            translator.PushAny(L, endAction);

            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// Eight arguments after self mix three objects, two floats, an integer and two booleans;
        /// xpos and showTm are widened to Lua numbers, like showtm in the previous method.
        /// </summary>
        public void SystemVoid(object self, object content, float xpos, int npcid, bool isMirror, object audioname, bool canSkip, float showTm, object endAction)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, content);
            LuaAPI.lua_pushnumber(L, xpos);
            LuaAPI.xlua_pushinteger(L, npcid);
            LuaAPI.lua_pushboolean(L, isMirror);
            translator.PushAny(L, audioname);
            LuaAPI.lua_pushboolean(L, canSkip);
            LuaAPI.lua_pushnumber(L, showTm);
            translator.PushAny(L, endAction);

            // Nine again counts self plus the eight parameters, in the order they were pushed.
            int __gen_error = LuaAPI.lua_pcall(L, 9, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// Takes no parameters, so nothing is pushed after the function and lua_pcall is told zero
        /// arguments, but one result is still expected.
        /// </summary>
        public exit_control exit_control()
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);

            // With no arguments, the function sits at the top of the stack, and its one result
            // replaces it at errorFunc + 1.
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            exit_control __gen_ret = (exit_control)translator.GetObject(L, errorFunc + 1, typeof(exit_control));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// One boolean after self; one result converted to List&lt;EquipmentItem&gt;.
        /// </summary>
        public System.Collections.Generic.List<EquipmentItem> SystemCollectionsGenericList_1EquipmentItem(object self, bool iswh)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.lua_pushboolean(L, iswh);

            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            System.Collections.Generic.List<EquipmentItem> __gen_ret = (System.Collections.Generic.List<EquipmentItem>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.List<EquipmentItem>));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Same name and return type as the overload above, but the extra argument is an int pushed
        /// as a Lua integer; C# overload resolution chooses between them by that argument's static
        /// type.
        /// </summary>
        public System.Collections.Generic.List<EquipmentItem> SystemCollectionsGenericList_1EquipmentItem(object self, int tpid)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, tpid);

            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            System.Collections.Generic.List<EquipmentItem> __gen_ret = (System.Collections.Generic.List<EquipmentItem>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.List<EquipmentItem>));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Returns a Dictionary&lt;string, int&gt; converted from the Lua result; transferArr is
        /// typed object, so PushAny decides its Lua form.
        /// </summary>
        public System.Collections.Generic.Dictionary<System.String, System.Int32> SystemCollectionsGenericDictionary_2SystemStringSystemInt32(object self, object transferArr, int lvl)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, transferArr);
            LuaAPI.xlua_pushinteger(L, lvl);

            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            // The full generic type tells the translator what to produce, and the cast then gives
            // the caller the dictionary's static type.
            System.Collections.Generic.Dictionary<System.String, System.Int32> __gen_ret = (System.Collections.Generic.Dictionary<System.String, System.Int32>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.Dictionary<System.String, System.Int32>));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// An int, an object and a uint follow self; index and tpid use different push calls
        /// because one is signed and the other unsigned.
        /// </summary>
        public void SystemVoid(object self, int index, object text, uint tpid)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, index);
            translator.PushAny(L, text);
            LuaAPI.xlua_pushuint(L, tpid);

            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// Seven parameters follow self; x and y are unsigned and use xlua_pushuint, while index,
        /// itemId, mapid and level use xlua_pushinteger.
        /// </summary>
        public void SystemVoid(object self, int index, int itemId, int mapid, object mapName, uint x, uint y, int level)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, index);
            LuaAPI.xlua_pushinteger(L, itemId);
            LuaAPI.xlua_pushinteger(L, mapid);
            translator.PushAny(L, mapName);
            LuaAPI.xlua_pushuint(L, x);
            LuaAPI.xlua_pushuint(L, y);
            LuaAPI.xlua_pushinteger(L, level);

            // Eight counts self plus the seven parameters, matching the pushes above.
            int __gen_error = LuaAPI.lua_pcall(L, 8, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// Three objects and an integer follow self, and nothing is returned.
        /// </summary>
        public void SystemVoid(object self, object title, object content, object add, int taskId)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, title);
            translator.PushAny(L, content);
            translator.PushAny(L, add);
            LuaAPI.xlua_pushinteger(L, taskId);

            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// Sends self, conf, a boolean and an integer, and converts the one result to prog_ex
        /// through the translator.
        /// </summary>
        public prog_ex prog_ex(object self, object conf, bool isfin, int curCnt)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, conf);
            LuaAPI.lua_pushboolean(L, isfin);
            LuaAPI.xlua_pushinteger(L, curCnt);

            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            prog_ex __gen_ret = (prog_ex)translator.GetObject(L, errorFunc + 1, typeof(prog_ex));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// This boolean bridge passes an object and an integer; its result follows the same Lua
        /// truth rules as the other SystemBoolean overload.
        /// </summary>
        public System.Boolean SystemBoolean(object self, object arr, int id)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, arr);
            LuaAPI.xlua_pushinteger(L, id);

            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            System.Boolean __gen_ret = LuaAPI.lua_toboolean(L, errorFunc + 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Sends an integer and a Vector3 after self, with no result.
        /// </summary>
        public void SystemVoid(object self, int id, UnityEngine.Vector3 pos)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, id);
            // pos goes through PushUnityEngineVector3, a push specific to Vector3, instead of
            // PushAny.
            translator.PushUnityEngineVector3(L, pos);

            int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// Passes an object, an int percent and a bool after self; the one result is converted to
        /// Cross.Variant by the translator.
        /// </summary>
        public Cross.Variant CrossVariant(object self, object atts, int percent, bool toint)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, atts);
            LuaAPI.xlua_pushinteger(L, percent);
            LuaAPI.lua_pushboolean(L, toint);

            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            Cross.Variant __gen_ret = (Cross.Variant)translator.GetObject(L, errorFunc + 1, typeof(Cross.Variant));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Five arguments with self: two objects on either side of two integers, and no result.
        /// </summary>
        public void SystemVoid(object self, object att, int swpt, int combpt, object next)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, att);
            LuaAPI.xlua_pushinteger(L, swpt);
            LuaAPI.xlua_pushinteger(L, combpt);
            translator.PushAny(L, next);

            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// lvl is typed object, so it goes through PushAny and not xlua_pushinteger; only flag
        /// reaches Lua as a boolean.
        /// </summary>
        public void SystemVoid(object self, object item, object lvl, bool flag, object value)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, item);
            translator.PushAny(L, lvl);
            LuaAPI.lua_pushboolean(L, flag);
            translator.PushAny(L, value);

            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// Only self is passed, so lua_pcall is told one argument; the result becomes a list of
        /// Pad_NewServerActive.InvestMent.
        /// </summary>
        public System.Collections.Generic.List<Pad_NewServerActive.InvestMent> SystemCollectionsGenericList_1Pad_NewServerActiveInvestMent(object self)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);

            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            System.Collections.Generic.List<Pad_NewServerActive.InvestMent> __gen_ret = (System.Collections.Generic.List<Pad_NewServerActive.InvestMent>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.List<Pad_NewServerActive.InvestMent>));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Sends an integer, a boolean and another integer after self, with nothing returned.
        /// </summary>
        public void SystemVoid(object self, int index, bool right, int exp)
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, index);
            LuaAPI.lua_pushboolean(L, right);
            LuaAPI.xlua_pushinteger(L, exp);

            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// Parameterless like exit_control: zero arguments and one result, converted to
        /// AngrySKillInfo.
        /// </summary>
        public AngrySKillInfo AngrySKillInfo()
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);

            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            AngrySKillInfo __gen_ret = (AngrySKillInfo)translator.GetObject(L, errorFunc + 1, typeof(AngrySKillInfo));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Another zero-argument bridge, whose single result is converted to CloakTips.
        /// </summary>
        public CloakTips CloakTips()
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);

            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            CloakTips __gen_ret = (CloakTips)translator.GetObject(L, errorFunc + 1, typeof(CloakTips));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// A zero-argument bridge returning PlayerSkillInfo; as in the other zero-argument bridges,
        /// settop removes the result and the handler only after the value has been converted.
        /// </summary>
        public PlayerSkillInfo PlayerSkillInfo()
        {
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);

            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            PlayerSkillInfo __gen_ret = (PlayerSkillInfo)translator.GetObject(L, errorFunc + 1, typeof(PlayerSkillInfo));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
    }
}

/*
 * Lets C# code call one Lua function, held in the registry under luaReference, through typed
 * methods. Each method loads the error handler, pushes the function and then the arguments onto
 * luaEnv's Lua stack, and runs it under lua_pcall. It then turns the single result, if there is
 * one, into a C# value and resets the stack. All methods share luaEnv, its translator,
 * errorFuncRef and luaReference, and they use the same stack layout and cleanup, so one method's
 * pattern explains the rest. A Lua error becomes a C# exception through ThrowExceptionFromError
 * before any result is read.
 */
using System.Collections.Generic;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        
        /// <summary>
        /// Passes self and speakAudio through PushAny, so whatever C# objects are given reach Lua
        /// in their translated form, and reads the one result back as a TalkWordsConfig.
        /// </summary>
        public TalkWordsConfig TalkWordsConfig(object self, object speakAudio)
        {
            var L = luaEnv.L;
            // load_error_func pushes the error handler and returns its stack index, and every
            // later index in the method is counted from it. Example: if the stack height is 3 on
            // entry, errorFunc is 4, the function goes to 5, self to 6 and speakAudio to 7.
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            // The function must be pushed before its arguments, because lua_pcall expects the
            // function directly below the nargs values on top of the stack.
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, speakAudio);
            
            // With two arguments and one result, lua_pcall pops the function and both arguments
            // and leaves the result in the function's old slot, errorFunc + 1. A non-zero code
            // means the handler ran and its output is on the stack instead.
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
            // Passes the stack height from before the handler was pushed, the same base that the
            // success path restores with lua_settop.
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            // Reads from errorFunc + 1 because that is where the single result landed. With the
            // stack height 3 example, that is index 5.
            TalkWordsConfig __gen_ret = (TalkWordsConfig)translator.GetObject(L, errorFunc + 1, typeof(TalkWordsConfig));
            // Setting the top to errorFunc - 1 drops both the result and the handler, so the stack
            // returns to its height on entry. Without this, every call would leave two slots
            // behind.
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// id and index go through xlua_pushinteger, so Lua receives plain integers, while self
        /// still goes through the translator. Three arguments are passed in total.
        /// </summary>
        public OpenSystemPageData OpenSystemPageData(object self, int id, int index)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, id);
            LuaAPI.xlua_pushinteger(L, index);
            
            // nargs must equal the number of values pushed after the function, here self, id and
            // index. A wrong count makes lua_pcall treat a different slot as the function.
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            OpenSystemPageData __gen_ret = (OpenSystemPageData)translator.GetObject(L, errorFunc + 1, typeof(OpenSystemPageData));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Reads the result with typeof(NewServerActiveData[]), so turning the Lua value into an
        /// array is left to the translator.
        /// </summary>
        public NewServerActiveData[] NewServerActiveData__(object self, int type)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // type is pushed as an integer, so on the Lua side this parameter is a plain number.
            LuaAPI.xlua_pushinteger(L, type);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            NewServerActiveData[] __gen_ret = (NewServerActiveData[])translator.GetObject(L, errorFunc + 1, typeof(NewServerActiveData[]));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Has the same shape as NewServerActiveData__: self plus one integer, with an array result
        /// read through GetObject.
        /// </summary>
        public FestivalAcitveData[] FestivalAcitveData__(object self, int activeType)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, activeType);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            FestivalAcitveData[] __gen_ret = (FestivalAcitveData[])translator.GetObject(L, errorFunc + 1, typeof(FestivalAcitveData[]));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// upright reaches Lua as a real boolean through lua_pushboolean, and the result is read as
        /// an integer.
        /// </summary>
        public int SystemInt32(object self, object item, bool upright)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, item);
            LuaAPI.lua_pushboolean(L, upright);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            // xlua_tointeger reads the one result slot at errorFunc + 1 as an int.
            int __gen_ret = LuaAPI.xlua_tointeger(L, errorFunc + 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// The argument count here depends on the input. Each element of classifyTypes is pushed as
        /// its own argument, so Lua receives the values spread out rather than as one table.
        /// Example: an array of 3 elements gives 4 arguments, self first.
        /// </summary>
        public bool SystemBoolean(object self, eBagItemClassifyType[] classifyTypes)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // Each enum value is pushed with translator.Push. An empty array pushes nothing here
            // and leaves only self, so nargs becomes 1.
            for (int __gen_i = 0; __gen_i < classifyTypes.Length; __gen_i++) {
                translator.Push(L, classifyTypes[__gen_i]);
            }
            
            // 1 + classifyTypes.Length keeps nargs equal to self plus the values pushed by the
            // loop above.
            int __gen_error = LuaAPI.lua_pcall(L, 1 + classifyTypes.Length, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            // lua_toboolean follows Lua truth rules: only nil and false read as false. A Lua
            // function that returns 0 therefore produces true here.
            bool __gen_ret = LuaAPI.lua_toboolean(L, errorFunc + 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Passes no self and gets no translator, since an integer argument and a boolean result
        /// need no translation. Example: itemId 7 leaves the handler, then the function, then 7 on
        /// the stack, and the call uses nargs 1.
        /// </summary>
        public bool SystemBoolean(int itemId)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushinteger(L, itemId);
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            bool __gen_ret = LuaAPI.lua_toboolean(L, errorFunc + 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Reads the result through the Vector2 overload of translator.Get into an out variable,
        /// instead of the GetObject-and-cast path that the reference-typed methods use.
        /// </summary>
        public UnityEngine.Vector2 UnityEngineVector2(object self)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            // __gen_ret is declared without a value and is assigned only through the out parameter
            // of translator.Get.
            UnityEngine.Vector2 __gen_ret;translator.Get(L, errorFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Pushes self and four integers and expects no result.
        /// </summary>
        public void SystemVoid(object self, int state1, int state2, int state3, int stars)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, state1);
            LuaAPI.xlua_pushinteger(L, state2);
            LuaAPI.xlua_pushinteger(L, state3);
            LuaAPI.xlua_pushinteger(L, stars);
            
            // With nresults 0, lua_pcall discards whatever the Lua function returns, so on success
            // only the handler is left above the entry height.
            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            // Still needed even without a result, because it pops the error handler pushed at the
            // start.
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// type and param1 are pushed with translator.Push as their enum types, and param2 as an
        /// integer. Lua receives them in the push order: self, type, param1, param2.
        /// </summary>
        public void SystemVoid(object self, eAiConditionType type, eMonsterAiParam param1, int param2)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.Push(L, type);
            translator.Push(L, param1);
            LuaAPI.xlua_pushinteger(L, param2);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// Reads the Lua number as a double and narrows it to float. Example: a Lua value of 0.1
        /// becomes the nearest float, which is not exactly equal to the double.
        /// </summary>
        public float SystemSingle(object self)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            // Per the Lua C API, lua_tonumber gives 0 when the result is not a number or a numeric
            // string.
            float __gen_ret = (float)LuaAPI.lua_tonumber(L, errorFunc + 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Takes no arguments, so nargs is 0 and the function is the only value above the handler.
        /// The result still lands at errorFunc + 1, and the translator is needed only to read it.
        /// </summary>
        public SkillsData SkillsData()
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            SkillsData __gen_ret = (SkillsData)translator.GetObject(L, errorFunc + 1, typeof(SkillsData));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Passes self alone and reads the result as a StatesParticleInfo array through the
        /// translator.
        /// </summary>
        public StatesParticleInfo[] StatesParticleInfo__(object self)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            StatesParticleInfo[] __gen_ret = (StatesParticleInfo[])translator.GetObject(L, errorFunc + 1, typeof(StatesParticleInfo[]));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// The int[] result goes through GetObject, not xlua_tointeger, because the Lua value has
        /// to become a whole array.
        /// </summary>
        public int[] SystemInt32__(object self)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            int[] __gen_ret = (int[])translator.GetObject(L, errorFunc + 1, typeof(int[]));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Pushes five integers after self, in the order carr, oldexp, nowexp, oldlvl, nowlvl.
        /// </summary>
        public int SystemInt32(object self, int carr, int oldexp, int nowexp, int oldlvl, int nowlvl)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, carr);
            LuaAPI.xlua_pushinteger(L, oldexp);
            LuaAPI.xlua_pushinteger(L, nowexp);
            LuaAPI.xlua_pushinteger(L, oldlvl);
            LuaAPI.xlua_pushinteger(L, nowlvl);
            
            // 6 counts self plus the five integers pushed above.
            int __gen_error = LuaAPI.lua_pcall(L, 6, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            int __gen_ret = LuaAPI.xlua_tointeger(L, errorFunc + 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// lvl goes through xlua_pushuint, so the uint is not narrowed to int, and name goes
        /// through PushAny. The result is read back with xlua_touint.
        /// </summary>
        public uint SystemUInt32(object self, uint lvl, object name)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, lvl);
            translator.PushAny(L, name);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            uint __gen_ret = LuaAPI.xlua_touint(L, errorFunc + 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// type is an object and goes through PushAny, while id is pushed as an integer. The result
        /// is read as a Cross.Variant.
        /// </summary>
        public Cross.Variant CrossVariant(object self, object type, int id)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, type);
            LuaAPI.xlua_pushinteger(L, id);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            Cross.Variant __gen_ret = (Cross.Variant)translator.GetObject(L, errorFunc + 1, typeof(Cross.Variant));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// vip is pushed as a uint, and the list result is built from the Lua value by the
        /// translator.
        /// </summary>
        public System.Collections.Generic.List<Cross.Variant> SystemCollectionsGenericList_1CrossVariant(object self, uint vip)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, vip);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            System.Collections.Generic.List<Cross.Variant> __gen_ret = (System.Collections.Generic.List<Cross.Variant>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.List<Cross.Variant>));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// mapid goes in as a uint, but the result comes out through xlua_tointeger as a signed
        /// int.
        /// </summary>
        public int SystemInt32(object self, uint mapid)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, mapid);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            int __gen_ret = LuaAPI.xlua_tointeger(L, errorFunc + 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Shares its name and return type with the CrossVariant overload above. C# tells the two
        /// apart only by the static types of the arguments: (object, object, int) against (object,
        /// uint, object).
        /// </summary>
        public Cross.Variant CrossVariant(object self, uint lvl, object mount)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, lvl);
            translator.PushAny(L, mount);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            Cross.Variant __gen_ret = (Cross.Variant)translator.GetObject(L, errorFunc + 1, typeof(Cross.Variant));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// The whole nested structure, a list of string-keyed dictionaries, is built from the
        /// single Lua result by one GetObject call.
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> SystemCollectionsGenericList_1SystemCollectionsGenericDictionary_2SystemStringSystemObject(object self)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> __gen_ret = (System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Pushes four uints after self in the order ltpid, cnt, id, tp, and reads the one result
        /// as a uint.
        /// </summary>
        public uint SystemUInt32(object self, uint ltpid, uint cnt, uint id, uint tp)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, ltpid);
            LuaAPI.xlua_pushuint(L, cnt);
            LuaAPI.xlua_pushuint(L, id);
            LuaAPI.xlua_pushuint(L, tp);
            
            // 5 counts self plus the four uints.
            int __gen_error = LuaAPI.lua_pcall(L, 5, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            uint __gen_ret = LuaAPI.xlua_touint(L, errorFunc + 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// lvl and step are pushed as integers. The boolean result follows the Lua truth rules
        /// described for the bool overloads above.
        /// </summary>
        public bool SystemBoolean(object self, int lvl, int step)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, lvl);
            LuaAPI.xlua_pushinteger(L, step);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            bool __gen_ret = LuaAPI.lua_toboolean(L, errorFunc + 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Pushes three uints after self and reads the result as a Dictionary&lt;uint, uint&gt;
        /// through the translator.
        /// </summary>
        public System.Collections.Generic.Dictionary<uint, uint> SystemCollectionsGenericDictionary_2SystemUInt32SystemUInt32(object self, uint noblvl, uint carr, uint sublvl)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, noblvl);
            LuaAPI.xlua_pushuint(L, carr);
            LuaAPI.xlua_pushuint(L, sublvl);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            System.Collections.Generic.Dictionary<uint, uint> __gen_ret = (System.Collections.Generic.Dictionary<uint, uint>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.Dictionary<uint, uint>));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Has the same name and return type as the vip overload and is told apart by taking (int,
        /// int) instead of a single uint.
        /// </summary>
        public System.Collections.Generic.List<Cross.Variant> SystemCollectionsGenericList_1CrossVariant(object self, int pos, int lvl)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, pos);
            LuaAPI.xlua_pushinteger(L, lvl);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            System.Collections.Generic.List<Cross.Variant> __gen_ret = (System.Collections.Generic.List<Cross.Variant>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.List<Cross.Variant>));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// values is pushed as an integer and data through PushAny, in that order after self.
        /// </summary>
        public System.Collections.Generic.List<Cross.Variant> SystemCollectionsGenericList_1CrossVariant(object self, int values, object data)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, values);
            translator.PushAny(L, data);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            System.Collections.Generic.List<Cross.Variant> __gen_ret = (System.Collections.Generic.List<Cross.Variant>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.List<Cross.Variant>));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Pushes ltpid and diff as uints and reads a List&lt;uint&gt; back.
        /// </summary>
        public System.Collections.Generic.List<uint> SystemCollectionsGenericList_1SystemUInt32(object self, uint ltpid, uint diff)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, ltpid);
            LuaAPI.xlua_pushuint(L, diff);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            System.Collections.Generic.List<uint> __gen_ret = (System.Collections.Generic.List<uint>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.List<uint>));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Returns as soon as the Lua function returns. Any iteration of the returned enumerator
        /// happens later, outside this call and its stack handling.
        /// </summary>
        public System.Collections.IEnumerator SystemCollectionsIEnumerator(object self, uint mapid)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, mapid);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.IEnumerator));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Pushes mapid as a uint and reads the result as a mapInfo.
        /// </summary>
        public mapInfo mapInfo(object self, uint mapid)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, mapid);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            mapInfo __gen_ret = (mapInfo)translator.GetObject(L, errorFunc + 1, typeof(mapInfo));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// npc_id is pushed as a uint, and the result is read as an NpcsInfo.
        /// </summary>
        public NpcsInfo NpcsInfo(object self, uint npc_id)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, npc_id);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            NpcsInfo __gen_ret = (NpcsInfo)translator.GetObject(L, errorFunc + 1, typeof(NpcsInfo));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Takes the same arguments as the mapInfo method, but converts the result to mapsInfo.
        /// </summary>
        public mapsInfo mapsInfo(object self, uint mapid)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, mapid);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            mapsInfo __gen_ret = (mapsInfo)translator.GetObject(L, errorFunc + 1, typeof(mapsInfo));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// carr_lvl is pushed before carr_id, so Lua receives them in that order after self.
        /// </summary>
        public System.Collections.Generic.List<skillsInfo> SystemCollectionsGenericList_1skillsInfo(object self, int carr_lvl, int carr_id)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, carr_lvl);
            LuaAPI.xlua_pushinteger(L, carr_id);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            System.Collections.Generic.List<skillsInfo> __gen_ret = (System.Collections.Generic.List<skillsInfo>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.List<skillsInfo>));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Passes two values through PushAny and then two integers, and expects no result.
        /// </summary>
        public void SystemVoid(object self, object cur_lv_conf, object lvconf, int cur_lv_dist, int lv_dist)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, cur_lv_conf);
            translator.PushAny(L, lvconf);
            LuaAPI.xlua_pushinteger(L, cur_lv_dist);
            LuaAPI.xlua_pushinteger(L, lv_dist);
            
            // nresults 0 discards any Lua return values, so only the handler remains to be popped.
            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// Passes root and then targetName, with no self argument, and reads the result as a
        /// GameObject.
        /// </summary>
        public UnityEngine.GameObject UnityEngineGameObject(object root, object targetName)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, root);
            translator.PushAny(L, targetName);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.GameObject));
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Works as a ref parameter across the Lua boundary: the current isReturn is sent as the
        /// third argument, and the Lua function's single return value is written back to it.
        /// </summary>
        public void SystemVoid(object root, object func, ref bool isReturn)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, root);
            translator.PushAny(L, func);
            LuaAPI.lua_pushboolean(L, isReturn);
            
            // Asks for one result even though the method is void, because the result feeds the ref
            // parameter.
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            // isReturn is assigned only after a successful call, so an error leaves the caller's
            // value unchanged. If Lua returns nothing, lua_pcall supplies nil for the one
            // requested result, and isReturn becomes false.
            isReturn = LuaAPI.lua_toboolean(L, errorFunc + 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
        }
        
        /// <summary>
        /// Passes widGet alone and fills a Rect through the struct overload of translator.Get.
        /// </summary>
        public UnityEngine.Rect UnityEngineRect(object widGet)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, widGet);
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            UnityEngine.Rect __gen_ret;translator.Get(L, errorFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Reads the result the same way as SystemSingle, but keeps the full double returned by
        /// lua_tonumber without narrowing it to float.
        /// </summary>
        public double SystemDouble(object self)
        {
            var L = luaEnv.L;
            var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
            var translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errorFunc - 1);
            
            double __gen_ret = LuaAPI.lua_tonumber(L, errorFunc + 1);
            LuaAPI.lua_settop(L, errorFunc - 1);
            return __gen_ret;
        }
        
    }
}

/*
 * Calls one Lua function, held by luaReference, from typed C# methods. Each method pushes the Lua
 * error handler from errorFuncRef, pushes the function, and pushes its C# arguments in declaration
 * order. It then runs the function with lua_pcall, converts at most one result back to C#, and
 * trims the Lua stack to the height it had on entry. errFunc is the pivot index: the handler sits
 * at errFunc, the function and later its single result sit at errFunc + 1, and errFunc - 1 is the
 * height to restore. A Lua error is raised as a C# exception before any result is read. Overloads
 * that share a name, such as SystemVoid, differ only in parameter types, so the caller's argument
 * types pick which one runs.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using System;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        
        /// <summary>
        /// Passes self and behaviorName and returns the single result as a UnityEngine.Object.
        /// Trace with a stack of height 3 on entry: the handler goes to slot 4 (errFunc = 4) and
        /// the function to 5. The two arguments go to 6 and 7. lua_pcall pops the function and
        /// arguments and leaves one result at 5, which is errFunc + 1. lua_settop(3) then removes
        /// the handler and the result.
        /// </summary>
        public UnityEngine.Object UnityEngineObject (object self, object behaviorName)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            // The handler is pushed before the function so it lies below it. lua_pcall needs its
            // index, and the slot just under it marks the height to restore afterwards.
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            // PushAny receives only object, so the Lua form is chosen from the value it is given,
            // not from the parameter's static type.
            translator.PushAny(L, self);
            
            translator.PushAny(L, behaviorName);
            
            
            // Two arguments and one requested result. Lua pads with nil or drops extra returns, so
            // exactly one value lands at errFunc + 1 on success.
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            // On failure no result has been produced, so the exception is raised before GetObject
            // could read that slot. errFunc - 1, the stack height on entry, is handed over.
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            // The result must be read while still on the stack; the lua_settop below discards it.
            UnityEngine.Object __gen_ret = (UnityEngine.Object)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Object));
            // Restores the entry height by removing both the handler and the result. Without it,
            // every call would leave two slots behind on the shared Lua stack.
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Zero-argument form: only the function sits above the handler, so lua_pcall gets 0
        /// arguments, and the result still lands at errFunc + 1.
        /// </summary>
        public SystemClass SystemClass ()
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            SystemClass __gen_ret = (SystemClass)translator.GetObject(L, errFunc + 1, typeof(SystemClass));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// No translator is fetched here because the integer result is read straight from its stack
        /// slot with xlua_tointeger rather than through object conversion.
        /// </summary>
        public int SystemInt32 ()
        {
            
            var L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            // Reads the result from errFunc + 1, the slot the function occupied before the call.
            int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Same zero-argument path as SystemClass, but the result is converted with GetObject for
        /// typeof(DataBase) and then cast.
        /// </summary>
        public DataBase DataBase ()
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            DataBase __gen_ret = (DataBase)translator.GetObject(L, errFunc + 1, typeof(DataBase));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Pushes self, list and reference in that order. The Lua function receives them as its
        /// first to third parameters, so this order must match its parameter list.
        /// </summary>
        public System.Collections.ArrayList SystemCollectionsArrayList (object self, object list, object reference)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            translator.PushAny(L, list);
            translator.PushAny(L, reference);
            
            
            // nargs is 3 because three values follow the function. A count that disagreed with the
            // pushes would make lua_pcall treat a different slot as the function.
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            System.Collections.ArrayList __gen_ret = (System.Collections.ArrayList)translator.GetObject(L, errFunc + 1, typeof(System.Collections.ArrayList));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// price is pushed as a Lua integer and the other three values through PushAny. No result
        /// is requested.
        /// </summary>
        public void SystemVoid (object self, int price, object billNo, object title)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.xlua_pushinteger(L, price);
            translator.PushAny(L, billNo);
            translator.PushAny(L, title);
            
            
            // With nresults 0 nothing remains above the handler after success, and lua_settop
            // still removes the handler itself.
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Shares its name with the overload above but takes int, int and bool, so C# overload
        /// resolution selects it by argument types. step and max go as integers and hideshow as a
        /// Lua boolean.
        /// </summary>
        public void SystemVoid (object self, int step, int max, bool hideshow)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.xlua_pushinteger(L, step);
            LuaAPI.xlua_pushinteger(L, max);
            LuaAPI.lua_pushboolean(L, hideshow);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// The bool result comes from lua_toboolean. Lua treats only nil and false as false, so a
        /// returned 0 or empty string reads as true, and a function returning nothing (padded to
        /// nil) reads as false.
        /// </summary>
        public bool SystemBoolean (object self, bool b)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.lua_pushboolean(L, b);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            // The result slot is read with lua_toboolean, so no GetObject call or cast is
            // involved.
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Both i and bits are uint and go through xlua_pushuint, the unsigned counterpart of the
        /// xlua_pushinteger used for the int i in the next overload.
        /// </summary>
        public void SystemVoid (object self, uint i, uint bits)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.xlua_pushuint(L, i);
            LuaAPI.xlua_pushuint(L, bits);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Differs from the previous overload only in i being int, which is pushed with
        /// xlua_pushinteger while bits keeps the unsigned push.
        /// </summary>
        public void SystemVoid (object self, int i, uint bits)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.xlua_pushinteger(L, i);
            LuaAPI.xlua_pushuint(L, bits);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// f is a double and goes to Lua through lua_pushnumber without narrowing, so fractional
        /// values keep full double precision.
        /// </summary>
        public void SystemVoid (object self, double f, uint bits)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.lua_pushnumber(L, f);
            LuaAPI.xlua_pushuint(L, bits);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Returns lua_tonumber of the single result. Standard Lua yields 0 when that value is
        /// neither a number nor a numeric string, for example nil.
        /// </summary>
        public double SystemDouble (object self, uint bits)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.xlua_pushuint(L, bits);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            // The double is returned as read; no narrowing happens, unlike the float overload
            // further down.
            double __gen_ret = LuaAPI.lua_tonumber(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Four arguments and one boolean result. type goes as an integer, while data and b go
        /// through PushAny.
        /// </summary>
        public bool SystemBoolean (object self, int type, object data, object b)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.xlua_pushinteger(L, type);
            translator.PushAny(L, data);
            translator.PushAny(L, b);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// seed is pushed unsigned and data through PushAny. The single result is returned as a
        /// byte array read by lua_tobytes rather than through the translator.
        /// </summary>
        public byte[] SystemByte__ (object self, uint seed, object data)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.xlua_pushuint(L, seed);
            translator.PushAny(L, data);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            byte[] __gen_ret = LuaAPI.lua_tobytes(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// The ushort widens implicitly to int for xlua_pushinteger, so the largest value, 65535,
        /// arrives in Lua unchanged.
        /// </summary>
        public void SystemVoid (object self, ushort type)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.xlua_pushinteger(L, type);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// data is both input and output. It is pushed with lua_pushstring and, on success,
        /// replaced by the function's single result. If the Lua call fails, the exception is thrown
        /// before the assignment, so the caller's reference is left as it was.
        /// </summary>
        public void SystemVoid (object self, ref byte[] data, uint seed)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.lua_pushstring(L, data);
            LuaAPI.xlua_pushuint(L, seed);
            
            
            // One result is requested even though the method returns void, because that result
            // becomes the new value of data.
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
                
            // Assigns to the ref parameter, so the caller's variable now points at the returned
            // array. Any other variable still holding the old array does not see the change.
            data = LuaAPI.lua_tobytes(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return ;
        }
        
        /// <summary>
        /// Has no self parameter. Ten values are pushed in declaration order, and the count 10
        /// passed to lua_pcall must equal them. pos uses the dedicated Vector3 push instead of
        /// PushAny.
        /// </summary>
        public CustomPopupList CustomPopupList (object atlas, object backgroundSpriteName, int depth, object font, int fontSize, object items, object parent, UnityEngine.Vector3 pos, object onItemSelect, object customParameter)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, atlas);
            translator.PushAny(L, backgroundSpriteName);
            LuaAPI.xlua_pushinteger(L, depth);
            translator.PushAny(L, font);
            LuaAPI.xlua_pushinteger(L, fontSize);
            translator.PushAny(L, items);
            translator.PushAny(L, parent);
            // pos is a struct, so it goes through the type-specific PushUnityEngineVector3 rather
            // than being passed as object.
            translator.PushUnityEngineVector3(L, pos);
            translator.PushAny(L, onItemSelect);
            translator.PushAny(L, customParameter);
            
            
            // 10 arguments and 1 result; the returned value is converted to CustomPopupList below.
            int __gen_error = LuaAPI.lua_pcall(L, 10, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            CustomPopupList __gen_ret = (CustomPopupList)translator.GetObject(L, errFunc + 1, typeof(CustomPopupList));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Five arguments after self, with _pos again pushed through PushUnityEngineVector3. No
        /// result is requested.
        /// </summary>
        public void SystemVoid (object self, object _items, UnityEngine.Vector3 _pos, object _onItemSelect, object _customParameter)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            translator.PushAny(L, _items);
            translator.PushUnityEngineVector3(L, _pos);
            translator.PushAny(L, _onItemSelect);
            translator.PushAny(L, _customParameter);
            
            
            // nargs 5 counts self plus the four parameters.
            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// _useGradient is pushed as a Lua boolean and the other two values through PushAny. No
        /// result is requested.
        /// </summary>
        public void SystemVoid (object self, bool _useGradient, object _itemsColorTop, object _itemsColorBottom)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.lua_pushboolean(L, _useGradient);
            translator.PushAny(L, _itemsColorTop);
            translator.PushAny(L, _itemsColorBottom);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// bottom is a float widened to double for lua_pushnumber, so 0.1f arrives in Lua as about
        /// 0.100000001490116 rather than 0.1.
        /// </summary>
        public void SystemVoid (object self, object widget, bool placeAbove, float bottom)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            translator.PushAny(L, widget);
            LuaAPI.lua_pushboolean(L, placeAbove);
            LuaAPI.lua_pushnumber(L, bottom);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// delayTime is widened to double the same way as bottom above. The Lua function's result
        /// is returned as an IEnumerator via GetObject and a cast.
        /// </summary>
        public System.Collections.IEnumerator SystemCollectionsIEnumerator (object self, float delayTime)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.lua_pushnumber(L, delayTime);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// index is passed unchanged as a Lua integer. Any conversion between zero-based and
        /// one-based indexing is left to the Lua function.
        /// </summary>
        public UnityEngine.GameObject UnityEngineGameObject (object self, int index)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.xlua_pushinteger(L, index);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Single-argument form: only self is pushed, so lua_pcall receives 1 argument and 1
        /// result.
        /// </summary>
        public System.Collections.IEnumerator SystemCollectionsIEnumerator (object self)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Zero-argument call converting its result to PadBase. Its shape is the same as
        /// SystemClass and DataBase.
        /// </summary>
        public PadBase PadBase ()
        {
            
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            PadBase __gen_ret = (PadBase)translator.GetObject(L, errFunc + 1, typeof(PadBase));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Takes the same parameters as the IEnumerator method below but requests no result. C#
        /// cannot overload on return type alone, which is why the two carry different names.
        /// </summary>
        public void SystemVoid (object self, object yieldDelay, object inTimeAction, object onTimeAction)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            translator.PushAny(L, yieldDelay);
            translator.PushAny(L, inTimeAction);
            translator.PushAny(L, onTimeAction);
            
            
            // nresults is 0 here, while the otherwise identical method below asks for 1.
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Same four pushes as the SystemVoid above, but one result is requested and converted to
        /// IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator SystemCollectionsIEnumerator (object self, object yieldDelay, object inTimeAction, object onTimeAction)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            translator.PushAny(L, yieldDelay);
            translator.PushAny(L, inTimeAction);
            translator.PushAny(L, onTimeAction);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// framTimes is pushed as an integer between self and action, so the Lua function receives
        /// them in that order.
        /// </summary>
        public System.Collections.IEnumerator SystemCollectionsIEnumerator (object self, int framTimes, object action)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.xlua_pushinteger(L, framTimes);
            translator.PushAny(L, action);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Spreads pads into separate Lua arguments instead of one value. For three pads, the stack
        /// above the function holds self and the three elements, and lua_pcall gets 1 + 3 = 4
        /// arguments. An empty array calls the function with self only. pads must be non-null
        /// because its Length is read.
        /// </summary>
        public void SystemVoid (object self, PadBase[] pads)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
                for(int __gen_i = 0; __gen_i < pads.Length; __gen_i++)
                {
                    // Each element goes through Push with its static type PadBase rather than
                    // PushAny.
                    translator.Push(L, pads[__gen_i]);
                }
                
            
            // The argument count is derived from the array length so it equals exactly what the
            // loop pushed plus self.
            int __gen_error = LuaAPI.lua_pcall(L, 1 + pads.Length, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        public void SystemVoid (object self, UnityEngine.Rect value)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            // The Rect struct goes through translator.Push rather than PushAny.
            translator.Push(L, value);
                
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// isShow is pushed as a Lua boolean and type as an integer. No result is requested.
        /// </summary>
        public void SystemVoid (object self, bool isShow, int type)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.lua_pushboolean(L, isShow);
            LuaAPI.xlua_pushinteger(L, type);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// The whole key/value pair is pushed as a single Lua argument with translator.Push. The
        /// result follows Lua truthiness as described for the bool overload above.
        /// </summary>
        public bool SystemBoolean (System.Collections.Generic.KeyValuePair<PadBase, int> formInstance)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.Push(L, formInstance);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// lua_tonumber yields a double, which the cast narrows to float. A Lua value of 0.1 comes
        /// back as the nearest float, about 0.1000000015.
        /// </summary>
        public float SystemSingle (System.Collections.Generic.KeyValuePair<PadBase, int> formInstance)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.Push(L, formInstance);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            // The narrowing cast is where precision is lost; values beyond float range become
            // infinity under C# conversion rules.
            float __gen_ret = (float)LuaAPI.lua_tonumber(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// One pair in and a PadBase out. The result is converted with GetObject and cast the same
        /// way as the zero-argument PadBase method.
        /// </summary>
        public PadBase PadBase (System.Collections.Generic.KeyValuePair<PadBase, int> dic)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.Push(L, dic);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            PadBase __gen_ret = (PadBase)translator.GetObject(L, errFunc + 1, typeof(PadBase));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// One pair in and an int out, read with xlua_tointeger.
        /// </summary>
        public int SystemInt32 (System.Collections.Generic.KeyValuePair<PadBase, int> dic)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.Push(L, dic);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// modelId is pushed as an integer, followed by the two flags as Lua booleans. The Lua
        /// function sees disableInst before isPublicObj.
        /// </summary>
        public ABInfo ABInfo (object self, int modelId, bool disableInst, bool isPublicObj)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.xlua_pushinteger(L, modelId);
            LuaAPI.lua_pushboolean(L, disableInst);
            LuaAPI.lua_pushboolean(L, isPublicObj);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            ABInfo __gen_ret = (ABInfo)translator.GetObject(L, errFunc + 1, typeof(ABInfo));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Takes a name instead of a numeric id and no flags; both values go through PushAny.
        /// </summary>
        public ABInfo ABInfo (object self, object name)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            translator.PushAny(L, name);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            ABInfo __gen_ret = (ABInfo)translator.GetObject(L, errFunc + 1, typeof(ABInfo));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Adds isPublicObj after name, giving three arguments. It is told apart from the
        /// four-argument overload below by parameter count.
        /// </summary>
        public ABInfo ABInfo (object self, object name, bool isPublicObj)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            translator.PushAny(L, name);
            LuaAPI.lua_pushboolean(L, isPublicObj);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            ABInfo __gen_ret = (ABInfo)translator.GetObject(L, errFunc + 1, typeof(ABInfo));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        
        
        /// <summary>
        /// No self parameter: resourceName is the only argument, so the function sits alone above
        /// the handler before it is pushed.
        /// </summary>
        public UnityEngine.WWW UnityEngineWWW (object resourceName)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, resourceName);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            UnityEngine.WWW __gen_ret = (UnityEngine.WWW)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.WWW));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Name-based counterpart of the modelId overload: name goes through PushAny, followed by
        /// disableInst and isPublicObj in that order, for four arguments.
        /// </summary>
        public ABInfo ABInfo (object self, object name, bool disableInst, bool isPublicObj)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            translator.PushAny(L, name);
            LuaAPI.lua_pushboolean(L, disableInst);
            LuaAPI.lua_pushboolean(L, isPublicObj);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            ABInfo __gen_ret = (ABInfo)translator.GetObject(L, errFunc + 1, typeof(ABInfo));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Shares its name with the other IEnumerator overloads and is chosen by its (object, int)
        /// signature. modelId goes as an integer and one result is returned as IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator SystemCollectionsIEnumerator (object self, int modelId)
        {
            
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            LuaAPI.xlua_pushinteger(L, modelId);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                
            System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
    }
}

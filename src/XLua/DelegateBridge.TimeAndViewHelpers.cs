/*
 * Lets C# call the one Lua function this bridge refers to through typed overloads, one per
 * parameter list and return type, and also silences obsolete-member warnings (CS0618) for the
 * file. Every overload follows the same sequence on the shared Lua stack. It pushes the error
 * handler and then the referenced function, pushes the arguments left to right with a converter
 * chosen by their C# type, and runs lua_pcall with that handler. A failure goes to
 * luaEnv.ThrowExceptionFromError; on success the results are read from just above the handler.
 * Finally the stack top is reset to where it was before the handler was pushed. Because every
 * index is relative to the handler slot, the push order and the read-before-reset order must be
 * kept.
 */
#pragma warning disable 618
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using RealStatePtrRef = System.IntPtr;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {

            
        
        /// <summary>
        /// Calls the Lua function with self and ownerType and returns its first result as a string;
        /// the stack layout described here applies to every overload below.
        /// </summary>
        public string SystemString(object self, int ownerType)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            // errFunc is the stack index of the freshly pushed handler, and every later index is
            // computed from it. Example: with 3 values already on the stack, the handler lands at
            // 4 (errFunc = 4), the function at 5, and the arguments at 6 and 7; the single result
            // later replaces the function at 5.
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            // The function has to sit below its arguments, because lua_pcall takes the callee from
            // directly beneath the nargs values pushed after it.
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, ownerType);
            
            // Two arguments and one result requested; Lua pads a missing result with nil and drops
            // any extras, so after success exactly one value sits at errFunc + 1.
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            // On failure the stack height from before the handler was pushed (errFunc - 1) is
            // handed to the error path rather than the current top.
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            // The result occupies the slot the function was in. Per the Lua C API, a number result
            // is converted to its string form here, while other non-string values have no string
            // form.
            string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
            // Resetting to errFunc - 1 removes both the result and the handler; without it every
            // call would leave two extra slots on the stack. It must follow the read, because the
            // slot is gone afterwards.
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Calls the Lua function with self, a Vector3 and a flag, discarding anything it returns.
        /// A Vector3 argument binds here rather than to the object overload below, because C#
        /// prefers the exact match over boxing.
        /// </summary>
        public void SystemVoid(object self, UnityEngine.Vector3 pos, bool canshow)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, self);
            // Vector3 goes through the translator's dedicated Vector3 pusher instead of PushAny.
            translator.PushUnityEngineVector3(L, pos);
            LuaAPI.lua_pushboolean(L, canshow);
            
            // nresults is 0, so any values the Lua function returns are dropped and only the
            // handler remains above the original top.
            int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            
            // With no results kept, this only pops the handler.
            LuaAPI.lua_settop(L, errFunc - 1);
            
        }
        
            
        
        /// <summary>
        /// Same three-argument void call, but the second argument is any object pushed with
        /// PushAny.
        /// </summary>
        public void SystemVoid(object self, object elf, bool CanSpeak)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, self);
            translator.PushAny(L, elf);
            LuaAPI.lua_pushboolean(L, CanSpeak);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            
            LuaAPI.lua_settop(L, errFunc - 1);
            
        }
        
            
        
        /// <summary>
        /// Calls the Lua function with self, two objects and a float duration; no result is kept.
        /// </summary>
        public void SystemVoid(object self, object bc, object words, float staytime)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, self);
            translator.PushAny(L, bc);
            translator.PushAny(L, words);
            // The float is widened to double and pushed as a Lua number.
            LuaAPI.lua_pushnumber(L, staytime);
            
            // Four arguments must match the four pushes above; a mismatch would shift the function
            // index and corrupt the call.
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            
            LuaAPI.lua_settop(L, errFunc - 1);
            
        }
        
            
        
        /// <summary>
        /// An int second argument selects this overload over the object one above, since the
        /// identity conversion beats boxing in C# overload resolution.
        /// </summary>
        public void SystemVoid(object self, int headindex, object words, float staytime)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, self);
            // Pushed as an integer rather than as a floating-point number.
            LuaAPI.xlua_pushinteger(L, headindex);
            translator.PushAny(L, words);
            LuaAPI.lua_pushnumber(L, staytime);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            
            LuaAPI.lua_settop(L, errFunc - 1);
            
        }
        
            
        
        /// <summary>
        /// Passes two objects and returns the first result as a string, using the same read and
        /// reset as the first overload.
        /// </summary>
        public string SystemString(object username, object password)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, username);
            translator.PushAny(L, password);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Zero-argument call. No translator is fetched because nothing needs conversion; the
        /// result still lands at errFunc + 1.
        /// </summary>
        public string SystemString()
        {
        
            var L = luaEnv.L;
            
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            
            
            // nargs 0 means the function sits directly on top when lua_pcall runs.
            int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes self and reads a single result as a 64-bit integer.
        /// </summary>
        public long SystemInt64(object self)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, self);
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            // Reads with the 64-bit conversion rather than xlua_tointeger, so the result is not
            // narrowed to int.
            long __gen_ret = LuaAPI.lua_toint64(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes an unsigned value and a flag, and returns the first result as a string.
        /// </summary>
        public string SystemString(uint sec, bool symbol)
        {
        
            var L = luaEnv.L;
            
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            // The uint uses its own pusher, so values above int.MaxValue are not passed through an
            // int.
            LuaAPI.xlua_pushuint(L, sec);
            LuaAPI.lua_pushboolean(L, symbol);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes self, an int, an object and a flag; the result comes back as a plain object.
        /// </summary>
        public object SystemObject(object self, int delay, object method, bool cover)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, delay);
            translator.PushAny(L, method);
            LuaAPI.lua_pushboolean(L, cover);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            // Requesting typeof(object) lets GetObject return whatever C# value the Lua result
            // maps to, without a cast.
            object __gen_ret = translator.GetObject(L, errFunc + 1, typeof(object));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Six-argument variant with two leading flags; the nargs of 6 must stay in step with the
        /// six pushes.
        /// </summary>
        public object SystemObject(object self, bool useFrame, bool repeat, int delay, object method, bool cover)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            // Argument order is positional on the Lua side: self, useFrame, repeat, delay, method,
            // cover.
            translator.PushAny(L, self);
            LuaAPI.lua_pushboolean(L, useFrame);
            LuaAPI.lua_pushboolean(L, repeat);
            LuaAPI.xlua_pushinteger(L, delay);
            translator.PushAny(L, method);
            LuaAPI.lua_pushboolean(L, cover);
            
            int __gen_error = LuaAPI.lua_pcall(L, 6, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            object __gen_ret = translator.GetObject(L, errFunc + 1, typeof(object));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes a DateTime and returns the first result as a double.
        /// </summary>
        public double SystemDouble(System.DateTime time)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            // DateTime is a struct, so it goes through translator.Push rather than PushAny or a
            // primitive pusher.
            translator.Push(L, time);
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            // Per the Lua C API, a result that is not a number or numeric string reads as 0 rather
            // than raising an error.
            double __gen_ret = LuaAPI.lua_tonumber(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes self plus seven ints and returns an int. nargs 8 counts self, so adding a
        /// parameter means updating both the pushes and this count.
        /// </summary>
        public int SystemInt32(object self, int y, int m, int d, int h, int min, int s, int ms)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, y);
            LuaAPI.xlua_pushinteger(L, m);
            LuaAPI.xlua_pushinteger(L, d);
            LuaAPI.xlua_pushinteger(L, h);
            LuaAPI.xlua_pushinteger(L, min);
            LuaAPI.xlua_pushinteger(L, s);
            LuaAPI.xlua_pushinteger(L, ms);
            
            int __gen_error = LuaAPI.lua_pcall(L, 8, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            // Reads the single result with the integer conversion.
            int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes self and a double and returns the result as a DateTime.
        /// </summary>
        public System.DateTime SystemDateTime(object self, double d)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, self);
            LuaAPI.lua_pushnumber(L, d);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            // The struct result is filled through an out parameter by the translator rather than
            // cast from GetObject.
            System.DateTime __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes an unsigned id and returns the result's truthiness.
        /// </summary>
        public bool SystemBoolean(uint tpid)
        {
        
            var L = luaEnv.L;
            
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.xlua_pushuint(L, tpid);
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            // Lua truthiness applies: only nil and false give false, so a Lua result of 0 or an
            // empty string yields true.
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes an object, two floats and a Vector3, and returns the result's truthiness.
        /// </summary>
        public bool SystemBoolean(object transform, float width, float height, UnityEngine.Vector3 targetPos)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, transform);
            LuaAPI.lua_pushnumber(L, width);
            LuaAPI.lua_pushnumber(L, height);
            // The Vector3 is pushed last, matching its position as the fourth Lua argument.
            translator.PushUnityEngineVector3(L, targetPos);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes an object, two floats and a LayerMask, and returns the result as a Transform.
        /// </summary>
        public UnityEngine.Transform UnityEngineTransform(object transform, float fieldOfViewAngle, float viewDistance, UnityEngine.LayerMask objectLayerMask)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, transform);
            LuaAPI.lua_pushnumber(L, fieldOfViewAngle);
            LuaAPI.lua_pushnumber(L, viewDistance);
            // LayerMask is a struct and goes through translator.Push rather than PushAny.
            translator.Push(L, objectLayerMask);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            // GetObject is asked for a Transform and its result is then cast; a nil result gives
            // null when no exception is raised.
            UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Transform));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Same as the overload above, but the fourth argument is any object pushed with PushAny.
        /// </summary>
        public UnityEngine.Transform UnityEngineTransform(object transform, float fieldOfViewAngle, float viewDistance, object targetObject)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, transform);
            LuaAPI.lua_pushnumber(L, fieldOfViewAngle);
            LuaAPI.lua_pushnumber(L, viewDistance);
            translator.PushAny(L, targetObject);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Transform));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Like the overload above, but also returns a second Lua result through angle.
        /// </summary>
        public UnityEngine.Transform UnityEngineTransform(object transform, float fieldOfViewAngle, float viewDistance, object targetObject, out float angle)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, transform);
            LuaAPI.lua_pushnumber(L, fieldOfViewAngle);
            LuaAPI.lua_pushnumber(L, viewDistance);
            translator.PushAny(L, targetObject);
            
            // Two results are requested: the Transform at errFunc + 1 and the angle at errFunc +
            // 2. If Lua returns only one, the second slot is padded with nil.
            int __gen_error = LuaAPI.lua_pcall(L, 4, 2, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            // Both reads must happen before the reset. A nil second result reads as 0, so angle
            // becomes 0f; if the call throws, control never reaches this assignment.
            angle = (float)LuaAPI.lua_tonumber(L, errFunc + 2);
            UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Transform));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Two-object variant returning the first result as a Transform.
        /// </summary>
        public UnityEngine.Transform UnityEngineTransform(object transform, object targetObject)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, transform);
            translator.PushAny(L, targetObject);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Transform));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes an object, a float and an object, and returns the first result as a Transform.
        /// </summary>
        public UnityEngine.Transform UnityEngineTransform(object transform, float linearAudibilityThreshold, object targetObject)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, transform);
            LuaAPI.lua_pushnumber(L, linearAudibilityThreshold);
            translator.PushAny(L, targetObject);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Transform));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Variant whose ref float is sent as the fourth argument and overwritten with the second
        /// Lua result.
        /// </summary>
        public UnityEngine.Transform UnityEngineTransform(object transform, float linearAudibilityThreshold, object targetObject, ref float audibility)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, transform);
            LuaAPI.lua_pushnumber(L, linearAudibilityThreshold);
            translator.PushAny(L, targetObject);
            // The current audibility value is passed in, so the Lua side can read it as well as
            // replace it.
            LuaAPI.lua_pushnumber(L, audibility);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 2, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            // The second result replaces the caller's value; if Lua returns only one value, the
            // padded nil makes audibility 0f rather than leaving it unchanged.
            audibility = (float)LuaAPI.lua_tonumber(L, errFunc + 2);
            UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Transform));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes an object and two floats and discards any result; only the handler is popped
        /// afterwards.
        /// </summary>
        public void SystemVoid(object transform, float fieldOfViewAngle, float viewDistance)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, transform);
            LuaAPI.lua_pushnumber(L, fieldOfViewAngle);
            LuaAPI.lua_pushnumber(L, viewDistance);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            
            LuaAPI.lua_settop(L, errFunc - 1);
            
        }
        
            
        
        /// <summary>
        /// Passes an object and a Vector3 and returns the result as a Vector3.
        /// </summary>
        public UnityEngine.Vector3 UnityEngineVector3(object transform, UnityEngine.Vector3 point)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushAny(L, transform);
            translator.PushUnityEngineVector3(L, point);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            // The struct result is filled through the translator's out overload, as with DateTime
            // above.
            UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes one float and returns the result's Lua truthiness.
        /// </summary>
        public bool SystemBoolean(float f)
        {
        
            var L = luaEnv.L;
            
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.lua_pushnumber(L, f);
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes a Vector3 and a float and returns a Vector3.
        /// </summary>
        public UnityEngine.Vector3 UnityEngineVector3(UnityEngine.Vector3 v, float length)
        {
        
            var L = luaEnv.L;
            var translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            translator.PushUnityEngineVector3(L, v);
            LuaAPI.lua_pushnumber(L, length);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes two floats and returns the first result narrowed to float.
        /// </summary>
        public float SystemSingle(float x, float period)
        {
        
            var L = luaEnv.L;
            
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.lua_pushnumber(L, x);
            LuaAPI.lua_pushnumber(L, period);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            // The double is cast to float, so precision is lost and values beyond float range
            // become infinity.
            float __gen_ret = (float)LuaAPI.lua_tonumber(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Single-float variant with the same narrowing of the result.
        /// </summary>
        public float SystemSingle(float x)
        {
        
            var L = luaEnv.L;
            
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.lua_pushnumber(L, x);
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            float __gen_ret = (float)LuaAPI.lua_tonumber(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes one int and returns the result as an int.
        /// </summary>
        public int SystemInt32(int x)
        {
        
            var L = luaEnv.L;
            
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.xlua_pushinteger(L, x);
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes three floats and a flag, in the order high, low, period, skipWrap, and returns a
        /// float.
        /// </summary>
        public float SystemSingle(float high, float low, float period, bool skipWrap)
        {
        
            var L = luaEnv.L;
            
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.lua_pushnumber(L, high);
            LuaAPI.lua_pushnumber(L, low);
            LuaAPI.lua_pushnumber(L, period);
            LuaAPI.lua_pushboolean(L, skipWrap);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            float __gen_ret = (float)LuaAPI.lua_tonumber(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Integer counterpart of the overload above; the distinct method name keeps int and float
        /// callers from colliding.
        /// </summary>
        public int SystemInt32(int high, int low, int period, bool skipWrap)
        {
        
            var L = luaEnv.L;
            
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.xlua_pushinteger(L, high);
            LuaAPI.xlua_pushinteger(L, low);
            LuaAPI.xlua_pushinteger(L, period);
            LuaAPI.lua_pushboolean(L, skipWrap);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            // Read with the integer conversion rather than lua_tonumber.
            int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Three-float variant without the flag, returning a float.
        /// </summary>
        public float SystemSingle(float high, float low, float period)
        {
        
            var L = luaEnv.L;
            
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.lua_pushnumber(L, high);
            LuaAPI.lua_pushnumber(L, low);
            LuaAPI.lua_pushnumber(L, period);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            float __gen_ret = (float)LuaAPI.lua_tonumber(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Three-int variant without the flag, returning an int.
        /// </summary>
        public int SystemInt32(int high, int low, int period)
        {
        
            var L = luaEnv.L;
            
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.xlua_pushinteger(L, high);
            LuaAPI.xlua_pushinteger(L, low);
            LuaAPI.xlua_pushinteger(L, period);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes four floats and returns a truthiness result; an all-int call binds to the int
        /// overload below instead, because int to float is a worse conversion.
        /// </summary>
        public bool SystemBoolean(float compared, float comparedTo, float reference, float period)
        {
        
            var L = luaEnv.L;
            
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.lua_pushnumber(L, compared);
            LuaAPI.lua_pushnumber(L, comparedTo);
            LuaAPI.lua_pushnumber(L, reference);
            LuaAPI.lua_pushnumber(L, period);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Int counterpart of the four-float overload, pushing each value with the integer pusher.
        /// </summary>
        public bool SystemBoolean(int compared, int comparedTo, int reference, int period)
        {
        
            var L = luaEnv.L;
            
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.xlua_pushinteger(L, compared);
            LuaAPI.xlua_pushinteger(L, comparedTo);
            LuaAPI.xlua_pushinteger(L, reference);
            LuaAPI.xlua_pushinteger(L, period);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Three-float variant returning truthiness.
        /// </summary>
        public bool SystemBoolean(float compared, float comparedTo, float reference)
        {
        
            var L = luaEnv.L;
            
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.lua_pushnumber(L, compared);
            LuaAPI.lua_pushnumber(L, comparedTo);
            LuaAPI.lua_pushnumber(L, reference);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Three-int variant returning truthiness.
        /// </summary>
        public bool SystemBoolean(int compared, int comparedTo, int reference)
        {
        
            var L = luaEnv.L;
            
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.xlua_pushinteger(L, compared);
            LuaAPI.xlua_pushinteger(L, comparedTo);
            LuaAPI.xlua_pushinteger(L, reference);
            
            int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
            
        
        /// <summary>
        /// Passes four floats (a, b, t, period) and returns the first result narrowed to float. Its
        /// shape matches the four-float boolean overload above, but the method names differ, so
        /// there is no ambiguity.
        /// </summary>
        public float SystemSingle(float a, float b, float t, float period)
        {
        
            var L = luaEnv.L;
            
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.lua_pushnumber(L, a);
            LuaAPI.lua_pushnumber(L, b);
            LuaAPI.lua_pushnumber(L, t);
            LuaAPI.lua_pushnumber(L, period);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                    
            
            // Same float narrowing as the other SystemSingle overloads; the reset after it leaves
            // the stack as it was before the call.
            float __gen_ret = (float)LuaAPI.lua_tonumber(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        
        
    }

}

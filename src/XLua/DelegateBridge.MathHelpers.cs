#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using System;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        public UnityEngine.Vector3 UnityEngineVector3(UnityEngine.Vector3 v, UnityEngine.Vector3 normal)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushUnityEngineVector3(L, v);
    translator.PushUnityEngineVector3(L, normal);
                
    int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public UnityEngine.Vector3 UnityEngineVector3(UnityEngine.Vector3 originalVector, UnityEngine.Vector3 referenceHeightVector, UnityEngine.Vector3 upVector)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushUnityEngineVector3(L, originalVector);
    translator.PushUnityEngineVector3(L, referenceHeightVector);
    translator.PushUnityEngineVector3(L, upVector);
                
    int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public UnityEngine.Matrix4x4 UnityEngineMatrix4x4(object t, object relativeTo)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushAny(L, t);
    translator.PushAny(L, relativeTo);
                
    int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Matrix4x4 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public UnityEngine.Vector3 UnityEngineVector3(UnityEngine.Matrix4x4 m, UnityEngine.Vector3 v)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.Push(L, m);
    translator.PushUnityEngineVector3(L, v);
                
    int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public void SystemVoid(UnityEngine.Matrix4x4 matrix, object trans)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.Push(L, matrix);
    translator.PushAny(L, trans);
                
    int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
    LuaAPI.lua_settop(L, errFunc - 1);

        }
        
        public UnityEngine.Quaternion UnityEngineQuaternion(UnityEngine.Matrix4x4 m)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.Push(L, m);
                
    int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Quaternion __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public UnityEngine.Matrix4x4 UnityEngineMatrix4x4(UnityEngine.Quaternion q)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushUnityEngineQuaternion(L, q);
                
    int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Matrix4x4 __gen_ret;translator.Get<UnityEngine.Matrix4x4>(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public UnityEngine.Matrix4x4 UnityEngineMatrix4x4(UnityEngine.Quaternion q, UnityEngine.Vector3 p)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushUnityEngineQuaternion(L, q);
    translator.PushUnityEngineVector3(L, p);
                
    int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Matrix4x4 __gen_ret;translator.Get<UnityEngine.Matrix4x4>(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public UnityEngine.Matrix4x4 UnityEngineMatrix4x4(UnityEngine.Matrix4x4 a, UnityEngine.Matrix4x4 b, float t)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.Push(L, a);
    translator.Push(L, b);
    LuaAPI.lua_pushnumber(L, t);
                
    int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Matrix4x4 __gen_ret;translator.Get<UnityEngine.Matrix4x4>(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public UnityEngine.Matrix4x4 UnityEngineMatrix4x4(UnityEngine.Vector3 right, UnityEngine.Vector3 up, UnityEngine.Vector3 forward, UnityEngine.Vector3 position)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushUnityEngineVector3(L, right);
    translator.PushUnityEngineVector3(L, up);
    translator.PushUnityEngineVector3(L, forward);
    translator.PushUnityEngineVector3(L, position);
                
    int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Matrix4x4 __gen_ret;translator.Get<UnityEngine.Matrix4x4>(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public UnityEngine.Matrix4x4 UnityEngineMatrix4x4(UnityEngine.Vector3 position)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushUnityEngineVector3(L, position);
                
    int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Matrix4x4 __gen_ret;translator.Get<UnityEngine.Matrix4x4>(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public void SystemVoid(ref UnityEngine.Matrix4x4 m, UnityEngine.Vector3 position)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.Push(L, m);
    translator.PushUnityEngineVector3(L, position);
                
    int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            translator.Get(L, errFunc + 1, out m);
    LuaAPI.lua_settop(L, errFunc - 1);

        }
        
        public UnityEngine.Vector3 UnityEngineVector3(UnityEngine.Vector3 from, UnityEngine.Vector3 to, float angle)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushUnityEngineVector3(L, from);
    translator.PushUnityEngineVector3(L, to);
    LuaAPI.lua_pushnumber(L, angle);
                
    int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        
        public UnityEngine.Quaternion UnityEngineQuaternion(UnityEngine.Quaternion from, UnityEngine.Quaternion to, float angle)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushUnityEngineQuaternion(L, from);
    translator.PushUnityEngineQuaternion(L, to);
    LuaAPI.lua_pushnumber(L, angle);
                
    int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Quaternion __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public UnityEngine.Vector3 UnityEngineVector3(UnityEngine.Vector3 a, UnityEngine.Vector3 b, UnityEngine.Vector3 c, UnityEngine.Vector3 d, float t)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushUnityEngineVector3(L, a);
    translator.PushUnityEngineVector3(L, b);
    translator.PushUnityEngineVector3(L, c);
    translator.PushUnityEngineVector3(L, d);
    LuaAPI.lua_pushnumber(L, t);
                
    int __gen_error = LuaAPI.lua_pcall(L, 5, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        
        public UnityEngine.GameObject UnityEngineGameObject(object font, object text, UnityEngine.Vector3 position, float size, UnityEngine.Color color)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushAny(L, font);
    translator.PushAny(L, text);
    translator.PushUnityEngineVector3(L, position);
    LuaAPI.lua_pushnumber(L, size);
    translator.PushUnityEngineColor(L, color);
                
    int __gen_error = LuaAPI.lua_pcall(L, 5, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public float[] SystemSingle__(UnityEngine.Vector3 lineStart, UnityEngine.Vector3 lineDir, UnityEngine.Vector3 sphereCenter, float sphereRadius)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushUnityEngineVector3(L, lineStart);
    translator.PushUnityEngineVector3(L, lineDir);
    translator.PushUnityEngineVector3(L, sphereCenter);
    LuaAPI.lua_pushnumber(L, sphereRadius);
                
    int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            float[] __gen_ret = (float[])translator.GetObject(L, errFunc + 1, typeof(float[]));
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public float SystemSingle(UnityEngine.Vector3 pos1, UnityEngine.Vector3 pos2)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushUnityEngineVector3(L, pos1);
    translator.PushUnityEngineVector3(L, pos2);
                
    int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            float __gen_ret = (float)LuaAPI.lua_tonumber(L, errFunc + 1);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public UnityEngine.Vector3 UnityEngineVector3(float dis)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    LuaAPI.lua_pushnumber(L, dis);
                
    int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public void SystemVoid(object self, UnityEngine.Vector3 a, UnityEngine.Vector3 b, UnityEngine.Color c)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushAny(L, self);
    translator.PushUnityEngineVector3(L, a);
    translator.PushUnityEngineVector3(L, b);
    translator.PushUnityEngineColor(L, c);
                
    int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
    LuaAPI.lua_settop(L, errFunc - 1);

        }
        
        public void SystemVoid(object self, UnityEngine.Vector3 corner, UnityEngine.Vector3 dirA, UnityEngine.Vector3 dirB, UnityEngine.Color c)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushAny(L, self);
    translator.PushUnityEngineVector3(L, corner);
    translator.PushUnityEngineVector3(L, dirA);
    translator.PushUnityEngineVector3(L, dirB);
    translator.PushUnityEngineColor(L, c);
                
    int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
    LuaAPI.lua_settop(L, errFunc - 1);

        }
        
        public void SystemVoid(object self, UnityEngine.Vector3 corner, UnityEngine.Vector3 dirA, UnityEngine.Vector3 dirB, UnityEngine.Vector3 dirC, UnityEngine.Color c)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushAny(L, self);
    translator.PushUnityEngineVector3(L, corner);
    translator.PushUnityEngineVector3(L, dirA);
    translator.PushUnityEngineVector3(L, dirB);
    translator.PushUnityEngineVector3(L, dirC);
    translator.PushUnityEngineColor(L, c);
                
    int __gen_error = LuaAPI.lua_pcall(L, 6, 0, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
    LuaAPI.lua_settop(L, errFunc - 1);

        }
        
        public bool SystemBoolean(object self, UnityEngine.Vector2 point, object polygonVertices)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushAny(L, self);
    translator.PushUnityEngineVector2(L, point);
    translator.PushAny(L, polygonVertices);
                
    int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public void SystemVoid(object self, UnityEngine.Vector3 min, UnityEngine.Vector3 max)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushAny(L, self);
    translator.PushUnityEngineVector3(L, min);
    translator.PushUnityEngineVector3(L, max);
                
    int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
    LuaAPI.lua_settop(L, errFunc - 1);

        }
        
        public void SystemVoid(object self, UnityEngine.Vector3 min, UnityEngine.Vector3 max, UnityEngine.Matrix4x4 matrix)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushAny(L, self);
    translator.PushUnityEngineVector3(L, min);
    translator.PushUnityEngineVector3(L, max);
    translator.Push(L, matrix);
                
    int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
    LuaAPI.lua_settop(L, errFunc - 1);

        }
        
        public UnityEngine.Vector3 UnityEngineVector3(object self, UnityEngine.Vector3 targetPositionNew, float deltaTime)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushAny(L, self);
    translator.PushUnityEngineVector3(L, targetPositionNew);
    LuaAPI.lua_pushnumber(L, deltaTime);
                
    int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public UnityEngine.Vector3 UnityEngineVector3(object self, UnityEngine.Vector3 targetPositionNew, float deltaTime, bool reset)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushAny(L, self);
    translator.PushUnityEngineVector3(L, targetPositionNew);
    LuaAPI.lua_pushnumber(L, deltaTime);
                LuaAPI.lua_pushboolean(L, reset);
    int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public UnityEngine.Vector3 UnityEngineVector3(object self)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushAny(L, self);
                
    int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public void SystemVoid(object self, float smoothingTime)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushAny(L, self);
    LuaAPI.lua_pushnumber(L, smoothingTime);
                
    int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
    LuaAPI.lua_settop(L, errFunc - 1);

        }
        
        public string[] SystemString__(object bytes)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushAny(L, bytes);
                
    int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            string[] __gen_ret = (string[])translator.GetObject(L, errFunc + 1, typeof(string[]));
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public int SystemInt32(eEntityType entType)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.Push(L, entType);
                
    int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public int SystemInt32(eEntityType src, eEntityType tar)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.Push(L, src);
    translator.Push(L, tar);
                
    int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public string SystemString(bool isSmall)
        {
            var L = luaEnv.L;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    LuaAPI.lua_pushboolean(L, isSmall);
                
    int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public bool SystemBoolean()
        {
            var L = luaEnv.L;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
                
    int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public eDeviceQualityLevel eDeviceQualityLevel()
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
                
    int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            global::eDeviceQualityLevel __gen_ret;translator.Get<global::eDeviceQualityLevel>(L, errFunc + 1, out __gen_ret);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public bool SystemBoolean(UnityEngine.Vector3 start, UnityEngine.Vector3 end, bool isFirstTime)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushUnityEngineVector3(L, start);
    translator.PushUnityEngineVector3(L, end);
    LuaAPI.lua_pushboolean(L, isFirstTime);
                
    int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        public int SystemInt32(object a, object b)
        {
            var L = luaEnv.L;
    var translator = luaEnv.translator;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    translator.PushAny(L, a);
    translator.PushAny(L, b);
                
    int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
        
        public string SystemString(int timesecond)
        {
            var L = luaEnv.L;
    int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
    LuaAPI.lua_getref(L, luaReference);
    LuaAPI.xlua_pushinteger(L, timesecond);
                
    int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
    if(__gen_error != 0)
        luaEnv.ThrowExceptionFromError(errFunc - 1);
            string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
    LuaAPI.lua_settop(L, errFunc - 1);
    return __gen_ret;

        }
        
    }
}

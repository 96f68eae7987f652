/*
 * Forwards C# calls into one Lua function that a DelegateBridge instance holds by registry
 * reference, and converts arguments and results between the two runtimes. Every method runs the
 * same sequence on the shared Lua stack of luaEnv. It pushes the error handler, then the
 * referenced function, then each argument in declaration order, and makes a protected call. A Lua
 * error is turned into a C# exception, the single result is read if the method returns one, and
 * the stack is cut back to the height it had on entry. The overloads differ only in parameter
 * lists and return types, so the C# signature the caller binds to decides which one runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        
        /// <summary>
        /// Calls the Lua function with seven arguments, self first, and expects one result, which
        /// is converted to IEnumerator. The integer and the two booleans go through the raw push
        /// functions, while the four object arguments go through the translator's PushAny.
        /// </summary>
        public System.Collections.IEnumerator SystemCollectionsIEnumerator(System.Object self, System.Int32 modelId, System.Object parent, System.Boolean isNgui, System.Object action, System.Boolean byLight, System.Object bindPoint)
        {
            
                  // The raw state pointer is taken from luaEnv on every call, so all methods of
                  // this class work on that environment's one stack.
                  IntPtr L = luaEnv.L;
                  // load_error_func pushes the error handler kept under errorFuncRef and returns
                  // its stack index, and every later position is counted from here. Example: with
                  // 3 values already on the stack, errFunc is 4, the Lua function lands at 5 and
                  // the seven arguments at 6 to 12.
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  // Pushes the Lua function itself, directly above the error handler; lua_pcall
                  // needs the function below its arguments.
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  // self is pushed first, so the Lua function receives this object as its first
                  // parameter; every method with a self parameter keeps this order.
                  translator.PushAny(L, self);
                  // modelId is a signed 32-bit value pushed with xlua_pushinteger; the booleans
                  // after it use lua_pushboolean and arrive in Lua as true or false.
                  LuaDLL.Lua.xlua_pushinteger(L, modelId);
                  translator.PushAny(L, parent);
                  LuaDLL.Lua.lua_pushboolean(L, isNgui);
                  translator.PushAny(L, action);
                  LuaDLL.Lua.lua_pushboolean(L, byLight);
                  translator.PushAny(L, bindPoint);
                  
                  // The 7 must equal the number of values pushed after the function, and 1 is the
                  // number of results kept. Changing an argument list without updating this count
                  // shifts or drops values on the Lua side. Passing errFunc makes Lua run the
                  // handler on a runtime error before the stack unwinds.
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 7, 1, errFunc);
                  // A non-zero status means the call failed and the handler's output sits on top
                  // of the stack. errFunc - 1, the height before this method pushed anything, is
                  // then handed to ThrowExceptionFromError.
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  // After a successful pcall, the function and its seven arguments are replaced by
                  // the one requested result, so it sits at errFunc + 1 just above the handler,
                  // index 5 in the example above. GetObject converts it to the requested type, and
                  // the cast fixes the static type.
                  System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                  // Setting the top to errFunc - 1 drops both the result and the error handler and
                  // restores the height seen on entry, 3 in the example. The value is read before
                  // this pop, because a read after it would look at a slot no longer on the stack.
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Passes seven arguments and asks for no results, so lua_pcall discards any values the Lua
        /// function returns. The two Vector3 arguments go through PushUnityEngineVector3 rather
        /// than PushAny and are pushed last, after the boolean and the parent object.
        /// </summary>
        public void SystemVoid(System.Object self, System.Object partname, System.Object goname, System.Boolean isDestroy, System.Object targetParent, UnityEngine.Vector3 targetPos, UnityEngine.Vector3 angle)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  translator.PushAny(L, partname);
                  translator.PushAny(L, goname);
                  LuaDLL.Lua.lua_pushboolean(L, isDestroy);
                  translator.PushAny(L, targetParent);
                  translator.PushUnityEngineVector3(L, targetPos);
                  translator.PushUnityEngineVector3(L, angle);
                  
                  // With 0 requested results, a successful call leaves only the error handler
                  // above the entry height, so the settop below pops just that one slot.
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 7, 0, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
              }
        /// <summary>
        /// Calls the Lua function with no arguments at all, not even self, and converts its single
        /// result to DropItemManager. With nothing pushed after it, the function sits at errFunc +
        /// 1, and that same slot holds the result after the call.
        /// </summary>
        public DropItemManager DropItemManager()
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  
                  // Zero arguments and one result, so the result replaces the function in place.
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  // The conversion happens before settop, while the value is still on the stack at
                  // errFunc + 1.
                  DropItemManager __gen_ret = (DropItemManager)translator.GetObject(L, errFunc + 1, typeof(DropItemManager));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Follows the same steps as the seven-argument enumerator overload but with six arguments:
        /// self, three objects, a Vector3 and another object, in that order. It shares the name
        /// SystemCollectionsIEnumerator with other overloads, so callers tell them apart only by
        /// parameter types and count.
        /// </summary>
        public System.Collections.IEnumerator SystemCollectionsIEnumerator(System.Object self, System.Object item, System.Object path, System.Object objname, UnityEngine.Vector3 pos, System.Object parent)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  translator.PushAny(L, item);
                  translator.PushAny(L, path);
                  translator.PushAny(L, objname);
                  // pos is a Vector3 and uses the dedicated push; it is fifth of the six
                  // arguments.
                  translator.PushUnityEngineVector3(L, pos);
                  translator.PushAny(L, parent);
                  
                  // Six values were pushed after the function (self, item, path, objname, pos,
                  // parent), and the 6 counts them.
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 6, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Parameterless call whose single Lua result is read back as MonsterManager; the steps
        /// match the DropItemManager method line for line, and only the target type differs.
        /// </summary>
        public MonsterManager MonsterManager()
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  MonsterManager __gen_ret = (MonsterManager)translator.GetObject(L, errFunc + 1, typeof(MonsterManager));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Pushes self and mid, calls with two arguments and converts the one result to
        /// BaseController. mid is an unsigned 32-bit value and goes through xlua_pushuint, while
        /// signed integers elsewhere in this class go through xlua_pushinteger.
        /// </summary>
        public BaseController BaseController(System.Object self, System.UInt32 mid)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushuint(L, mid);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  BaseController __gen_ret = (BaseController)translator.GetObject(L, errFunc + 1, typeof(BaseController));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Returns SpecialNameColorType. This is the only method here that reads its result through
        /// the out overload translator.Get instead of GetObject with a cast.
        /// </summary>
        public SpecialNameColorType SpecialNameColorType(System.Object self, System.Int32 mid)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushinteger(L, mid);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  // The variable is declared and then filled through out, reading from the same
                  // slot, errFunc + 1, that the other methods use.
                  SpecialNameColorType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Returns a float read straight from the stack with lua_tonumber instead of through the
        /// translator. lua_tonumber yields a double, and the cast narrows it, so 0.1 comes back as
        /// the nearest float, about 0.100000001.
        /// </summary>
        public System.Single SystemSingle(System.Object self, System.UInt32 mid)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushuint(L, mid);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  // In standard Lua, lua_tonumber gives 0 when the value is neither a number nor a
                  // numeric string, so a nil result would become 0f here rather than raising an
                  // error.
                  System.Single __gen_ret = (System.Single)LuaDLL.Lua.lua_tonumber(L, errFunc + 1);
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Parameterless call returning NpcManager, in the same pattern as the other manager
        /// getters: nothing is pushed after the function, and one result is read from errFunc + 1.
        /// </summary>
        public NpcManager NpcManager()
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  NpcManager __gen_ret = (NpcManager)translator.GetObject(L, errFunc + 1, typeof(NpcManager));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Two-argument call, self and then npicid as an unsigned value, returning an NPCController
        /// converted by GetObject.
        /// </summary>
        public NPCController NPCController(System.Object self, System.UInt32 npicid)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushuint(L, npicid);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  NPCController __gen_ret = (NPCController)translator.GetObject(L, errFunc + 1, typeof(NPCController));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Parameterless call returning PlayerManager through the same zero-argument, one-result
        /// sequence.
        /// </summary>
        public PlayerManager PlayerManager()
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  PlayerManager __gen_ret = (PlayerManager)translator.GetObject(L, errFunc + 1, typeof(PlayerManager));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Four arguments and no result: self, two unsigned ids and a boolean. Because the method
        /// is void, lua_pcall is asked for 0 results, and only the error handler remains to be
        /// popped afterwards.
        /// </summary>
        public void SystemVoid(System.Object self, System.UInt32 iid, System.UInt32 npcid, System.Boolean ishug)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushuint(L, iid);
                  LuaDLL.Lua.xlua_pushuint(L, npcid);
                  LuaDLL.Lua.lua_pushboolean(L, ishug);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
              }
        /// <summary>
        /// SystemVoid overload taking self, a uint, a boolean and an object. It has the same
        /// argument count as the previous overload, so the C# parameter types alone decide which
        /// one is bound.
        /// </summary>
        public void SystemVoid(System.Object self, System.UInt32 iid, System.Boolean onlyNameMode, System.Object name)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushuint(L, iid);
                  LuaDLL.Lua.lua_pushboolean(L, onlyNameMode);
                  translator.PushAny(L, name);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
              }
        /// <summary>
        /// Six arguments and no result. level and camp are signed here and go through
        /// xlua_pushinteger, unlike the next overload, which takes the same names as uint and
        /// pushes them with xlua_pushuint.
        /// </summary>
        public void SystemVoid(System.Object self, System.Object bc, System.Int32 level, System.Int32 camp, System.Boolean show, System.Boolean ismon)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  translator.PushAny(L, bc);
                  LuaDLL.Lua.xlua_pushinteger(L, level);
                  LuaDLL.Lua.xlua_pushinteger(L, camp);
                  LuaDLL.Lua.lua_pushboolean(L, show);
                  LuaDLL.Lua.lua_pushboolean(L, ismon);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 6, 0, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
              }
        /// <summary>
        /// Four-argument counterpart of the previous method, with unsigned level and camp and
        /// without the two booleans; the pcall count drops from 6 to 4 to match.
        /// </summary>
        public void SystemVoid(System.Object self, System.Object bc, System.UInt32 level, System.UInt32 camp)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  translator.PushAny(L, bc);
                  LuaDLL.Lua.xlua_pushuint(L, level);
                  LuaDLL.Lua.xlua_pushuint(L, camp);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
              }
        /// <summary>
        /// Three arguments (self, an object and a signed int) and one result converted to
        /// IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator SystemCollectionsIEnumerator(System.Object self, System.Object name, System.Int32 kind)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  translator.PushAny(L, name);
                  LuaDLL.Lua.xlua_pushinteger(L, kind);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Takes self and an unsigned cid and returns one result as BaseAttrInfo.
        /// </summary>
        public BaseAttrInfo BaseAttrInfo(System.Object self, System.UInt32 cid)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushuint(L, cid);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  BaseAttrInfo __gen_ret = (BaseAttrInfo)translator.GetObject(L, errFunc + 1, typeof(BaseAttrInfo));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Takes self, two signed integers and an object, and returns nothing. Lua receives the
        /// arguments in the order of the push calls below, which matches the parameter order.
        /// </summary>
        public void SystemVoid(System.Object self, System.Int32 type, System.Int32 iid, System.Object cross)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushinteger(L, type);
                  LuaDLL.Lua.xlua_pushinteger(L, iid);
                  translator.PushAny(L, cross);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
              }
        /// <summary>
        /// Five arguments and no result: self, two uints, a boolean and a signed int, so the pcall
        /// count is 5.
        /// </summary>
        public void SystemVoid(System.Object self, System.UInt32 iid, System.UInt32 buffid, System.Boolean isAdd, System.Int32 _noblevel)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushuint(L, iid);
                  LuaDLL.Lua.xlua_pushuint(L, buffid);
                  LuaDLL.Lua.lua_pushboolean(L, isAdd);
                  LuaDLL.Lua.xlua_pushinteger(L, _noblevel);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
              }
        /// <summary>
        /// Takes self, a uint, a boolean and another uint, and returns nothing; four values are
        /// pushed after the function.
        /// </summary>
        public void SystemVoid(System.Object self, System.UInt32 iid, System.Boolean isUp, System.UInt32 avatarid)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushuint(L, iid);
                  LuaDLL.Lua.lua_pushboolean(L, isUp);
                  LuaDLL.Lua.xlua_pushuint(L, avatarid);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
              }
        /// <summary>
        /// Takes self, an object, a uint and a signed int, and returns nothing.
        /// </summary>
        public void SystemVoid(System.Object self, System.Object msg, System.UInt32 type, System.Int32 skillpos)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  translator.PushAny(L, msg);
                  LuaDLL.Lua.xlua_pushuint(L, type);
                  LuaDLL.Lua.xlua_pushinteger(L, skillpos);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
              }
        /// <summary>
        /// Takes self and a uint; the single result is converted to List&lt;skillsInfo&gt;.
        /// GetObject is given the constructed generic type, so the conversion targets that exact
        /// list type.
        /// </summary>
        public System.Collections.Generic.List<skillsInfo> SystemCollectionsGenericList_1skillsInfo(System.Object self, System.UInt32 type)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushuint(L, type);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  System.Collections.Generic.List<skillsInfo> __gen_ret = (System.Collections.Generic.List<skillsInfo>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<skillsInfo>));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Two object arguments and one result read as List&lt;uint&gt;. The header writes the
        /// element type as uint while the body spells it System.UInt32, which is the same type in
        /// C#.
        /// </summary>
        public System.Collections.Generic.List<uint> SystemCollectionsGenericList_1SystemUInt32(System.Object self, System.Object target)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  translator.PushAny(L, target);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  System.Collections.Generic.List<System.UInt32> __gen_ret = (System.Collections.Generic.List<System.UInt32>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<System.UInt32>));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Parameterless call returning RemotePlayerManager.
        /// </summary>
        public RemotePlayerManager RemotePlayerManager()
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  RemotePlayerManager __gen_ret = (RemotePlayerManager)translator.GetObject(L, errFunc + 1, typeof(RemotePlayerManager));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Takes self and a uint and returns RemotePlayerInfo.
        /// </summary>
        public RemotePlayerInfo RemotePlayerInfo(System.Object self, System.UInt32 iid)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushuint(L, iid);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  RemotePlayerInfo __gen_ret = (RemotePlayerInfo)translator.GetObject(L, errFunc + 1, typeof(RemotePlayerInfo));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Takes self and a uint and returns RemotePlayerEnter.
        /// </summary>
        public RemotePlayerEnter RemotePlayerEnter(System.Object self, System.UInt32 cid)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushuint(L, cid);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  RemotePlayerEnter __gen_ret = (RemotePlayerEnter)translator.GetObject(L, errFunc + 1, typeof(RemotePlayerEnter));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Five arguments and no result: self, an unsigned cid, a signed tp and two booleans.
        /// </summary>
        public void SystemVoid(System.Object self, System.UInt32 cid, System.Int32 tp, System.Boolean bslvl, System.Boolean needdb)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushuint(L, cid);
                  LuaDLL.Lua.xlua_pushinteger(L, tp);
                  LuaDLL.Lua.lua_pushboolean(L, bslvl);
                  LuaDLL.Lua.lua_pushboolean(L, needdb);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
              }
        /// <summary>
        /// Same as the previous overload with an extra object pushed between cid and tp, which
        /// raises the argument count from 5 to 6. The position of the extra value matters, because
        /// Lua receives arguments by position only.
        /// </summary>
        public void SystemVoid(System.Object self, System.UInt32 cid, System.Object act, System.Int32 tp, System.Boolean bslvl, System.Boolean needdb)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushuint(L, cid);
                  translator.PushAny(L, act);
                  LuaDLL.Lua.xlua_pushinteger(L, tp);
                  LuaDLL.Lua.lua_pushboolean(L, bslvl);
                  LuaDLL.Lua.lua_pushboolean(L, needdb);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 6, 0, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
              }
        /// <summary>
        /// Parameterless call returning PlayerSkillUseController.
        /// </summary>
        public PlayerSkillUseController PlayerSkillUseController()
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  PlayerSkillUseController __gen_ret = (PlayerSkillUseController)translator.GetObject(L, errFunc + 1, typeof(PlayerSkillUseController));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Takes self and a signed index and returns SkillBtnContainer.
        /// </summary>
        public SkillBtnContainer SkillBtnContainer(System.Object self, System.Int32 index)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushinteger(L, index);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  SkillBtnContainer __gen_ret = (SkillBtnContainer)translator.GetObject(L, errFunc + 1, typeof(SkillBtnContainer));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Pushes only self and asks for one result, converted to List&lt;msg_quickbar&gt;; the 1,
        /// 1 in the pcall means one argument and one result.
        /// </summary>
        public System.Collections.Generic.List<msg_quickbar> SystemCollectionsGenericList_1msg_quickbar(System.Object self)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  System.Collections.Generic.List<msg_quickbar> __gen_ret = (System.Collections.Generic.List<msg_quickbar>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<msg_quickbar>));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Returns an unsigned integer read with xlua_touint instead of through the translator. The
        /// arguments are self, a signed carr and an unsigned camp.
        /// </summary>
        public System.UInt32 SystemUInt32(System.Object self, System.Int32 carr, System.UInt32 camp)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushinteger(L, carr);
                  LuaDLL.Lua.xlua_pushuint(L, camp);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  // xlua_touint reads the slot at errFunc + 1 directly and bypasses
                  // ObjectTranslator, as the float method does with lua_tonumber.
                  System.UInt32 __gen_ret = LuaDLL.Lua.xlua_touint(L, errFunc + 1);
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Two object arguments and one result converted to skillsInfo. The method shares its name
        /// with the skillsInfo type, so inside this class the return type and the method name read
        /// the same.
        /// </summary>
        public skillsInfo skillsInfo(System.Object self, System.Object skill)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  translator.PushAny(L, skill);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  skillsInfo __gen_ret = (skillsInfo)translator.GetObject(L, errFunc + 1, typeof(skillsInfo));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Takes self, an object, a signed int and a boolean, and returns nothing.
        /// </summary>
        public void SystemVoid(System.Object self, System.Object skillcontainer, System.Int32 skillid, System.Boolean isfromadd)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  translator.PushAny(L, skillcontainer);
                  LuaDLL.Lua.xlua_pushinteger(L, skillid);
                  LuaDLL.Lua.lua_pushboolean(L, isfromadd);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
              }
        /// <summary>
        /// Parameterless call returning SkillCdController.
        /// </summary>
        public SkillCdController SkillCdController()
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  SkillCdController __gen_ret = (SkillCdController)translator.GetObject(L, errFunc + 1, typeof(SkillCdController));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Takes self, a signed index and a float, and returns nothing. The float goes through
        /// lua_pushnumber, which widens it to a double without loss, so 1.5f arrives in Lua as 1.5.
        /// </summary>
        public void SystemVoid(System.Object self, System.Int32 index, System.Single CoolTime)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushinteger(L, index);
                  // CoolTime is widened to double here, so the Lua side sees a plain number.
                  LuaDLL.Lua.lua_pushnumber(L, CoolTime);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
              }
        /// <summary>
        /// Takes the same three arguments as the previous method but asks for one result, read as
        /// IEnumerator; the float is pushed the same way.
        /// </summary>
        public System.Collections.IEnumerator SystemCollectionsIEnumerator(System.Object self, System.Int32 index, System.Single cdTime)
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  translator.PushAny(L, self);
                  LuaDLL.Lua.xlua_pushinteger(L, index);
                  LuaDLL.Lua.lua_pushnumber(L, cdTime);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
        /// <summary>
        /// Parameterless call returning SkillChangeController, the last of the zero-argument
        /// getters, with the same push, call, read and pop sequence.
        /// </summary>
        public SkillChangeController SkillChangeController()
        {
            
                  IntPtr L = luaEnv.L;
                  int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                  
                  ObjectTranslator translator = luaEnv.translator;
                  LuaDLL.Lua.lua_getref(L, luaReference);
                  
                  int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                  if (__gen_error != 0)
                      luaEnv.ThrowExceptionFromError(errFunc - 1);
                  SkillChangeController __gen_ret = (SkillChangeController)translator.GetObject(L, errFunc + 1, typeof(SkillChangeController));
                  LuaDLL.Lua.lua_settop(L, errFunc - 1);
                  return __gen_ret;
              }
    }
}

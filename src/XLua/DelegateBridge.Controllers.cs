/*
 * Bridges C# calls into one referenced Lua function. Each method pushes the error handler, the
 * function and its arguments onto the Lua stack of luaEnv, then runs lua_pcall. It converts at
 * most one result back to a C# value and pops everything, so the stack returns to the height it
 * had on entry. The methods differ only in argument list, argument count and result type, and the
 * C# overload chosen by the caller's argument types decides which marshalling runs. All of them
 * read luaEnv, errorFuncRef and luaReference and change no other field of the instance. A Lua
 * error reaches C# through luaEnv.ThrowExceptionFromError, which is given the entry height.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the Lua function with self and two values, expecting nothing back. The stack
        /// layout traced here holds for every method below: if the stack top is 5 on entry, the
        /// handler lands at 6 (errFunc), the function at 7 and the three arguments at 8 to 10.
        /// </summary>
        public void SystemVoid(object self, FlyActionType ActionType, FlyActionSpecType SpecaialType)
        {
            // Every method uses the one state luaEnv.L, so a call made while other values are on
            // that stack pushes above them and leaves them in place.
            IntPtr L = luaEnv.L;
            // load_error_func pushes the handler stored under errorFuncRef and returns its index;
            // lua_pcall needs that index to route errors, and errFunc - 1 is the entry height used
            // for cleanup.
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            // Pushes the Lua function held under luaReference just above the handler, so lua_pcall
            // finds it below its arguments.
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // These two values go through translator.Push overloads rather than PushAny, so they
            // reach Lua in the form the translator uses for their declared types.
            translator.Push(L, ActionType);
            translator.Push(L, SpecaialType);

            // The count 3 must equal the number of values pushed after the function; a mismatch
            // would make Lua treat the function or handler as an argument. Zero results are
            // requested, so on success the top falls back to errFunc.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
            // On failure the handler's output sits above errFunc; ThrowExceptionFromError receives
            // the entry height so the stack can be reset, and if it throws, the settop below is
            // skipped.
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);

            // Pops the handler; in the example, settop(5) leaves the caller's stack exactly as it
            // was.
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Calls the Lua function with three objects and returns one value converted to
        /// FlyStateBase. With one result requested, lua_pcall replaces the function and arguments
        /// with that result at errFunc + 1; if Lua returns nothing, Lua pads the slot with nil.
        /// </summary>
        public FlyStateBase FlyStateBase(object self, object _jumpAction, object _controller)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, _jumpAction);
            translator.PushAny(L, _controller);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            // The result is read before settop, because settop(errFunc - 1) discards it along with
            // the handler.
            FlyStateBase __gen_ret = (FlyStateBase)translator.GetObject(L, errFunc + 1, typeof(FlyStateBase));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with four arguments (self, a point, a controller and a callback
        /// object) and asks for no result. The point goes through the translator's Vector3-specific
        /// push instead of PushAny.
        /// </summary>
        public void SystemVoid(object self, Vector3 _point, object _controller, object _onStateTypeChangeAction)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushUnityEngineVector3(L, _point);
            translator.PushAny(L, _controller);
            translator.PushAny(L, _onStateTypeChangeAction);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Calls the Lua function with self, a target Vector3 and two floats, with no result.
        /// lua_pushnumber takes a double, so each float is widened: 0.1f arrives as
        /// 0.100000001490116..., not as 0.1.
        /// </summary>
        public void SystemVoid(object self, Vector3 targetPos, float speed, float StopDis)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushUnityEngineVector3(L, targetPos);
            LuaAPI.lua_pushnumber(L, speed);
            LuaAPI.lua_pushnumber(L, StopDis);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Calls the Lua function with no arguments, so nargs is 0 and only the function sits above
        /// the handler; the single result is converted to MonsterController.
        /// </summary>
        public MonsterController MonsterController()
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            MonsterController __gen_ret = (MonsterController)translator.GetObject(L, errFunc + 1, typeof(MonsterController));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with self, master and an int, and returns the result at errFunc +
        /// 1 read with xlua_touint.
        /// </summary>
        public uint SystemUInt32(object self, object master, int modelID)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, master);
            LuaAPI.xlua_pushinteger(L, modelID);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            uint __gen_ret = LuaAPI.xlua_touint(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with nine arguments: self, a JumpingState, three floats, three
        /// Vector2 values and a final float. The push order is the order in which the Lua function
        /// receives its parameters, so adding or reordering a push must be mirrored in the count 9
        /// and on the Lua side.
        /// </summary>
        public void SystemVoid(object self, JumpingState state, float _starttime, float _totalTime, float _midtime, Vector2 _startPos, Vector2 _endPos, Vector2 _movevec, float _verticlespeed)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.Push(L, state);
            LuaAPI.lua_pushnumber(L, _starttime);
            LuaAPI.lua_pushnumber(L, _totalTime);
            LuaAPI.lua_pushnumber(L, _midtime);
            translator.PushUnityEngineVector2(L, _startPos);
            translator.PushUnityEngineVector2(L, _endPos);
            translator.PushUnityEngineVector2(L, _movevec);
            LuaAPI.lua_pushnumber(L, _verticlespeed);

            // The count 9 covers every push from self through _verticlespeed; the four floats are
            // widened to double as in the float overload above.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 9, 0, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Calls the Lua function with two arguments, self and one JumpActionType, with no result;
        /// it is the two-argument counterpart of the first overload.
        /// </summary>
        public void SystemVoid(object self, JumpActionType ActionType)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.Push(L, ActionType);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Has the same shape as the MonsterController method: no arguments and one result, here
        /// converted to NPCController.
        /// </summary>
        public NPCController NPCController()
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            NPCController __gen_ret = (NPCController)translator.GetObject(L, errFunc + 1, typeof(NPCController));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with self alone and converts its single result to NpcData.
        /// </summary>
        public NpcData NpcData(object self)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            NpcData __gen_ret = (NpcData)translator.GetObject(L, errFunc + 1, typeof(NpcData));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with self, info, doneaction and a bool, and returns the result
        /// converted to System.Collections.IEnumerator; this method only hands the object back and
        /// does not advance it.
        /// </summary>
        public System.Collections.IEnumerator SystemCollectionsIEnumerator(object self, object info, object doneaction, bool isfake)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, info);
            translator.PushAny(L, doneaction);
            // lua_pushboolean pushes a real Lua boolean, so the Lua side sees true or false rather
            // than a number.
            LuaAPI.lua_pushboolean(L, isfake);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Takes no arguments and converts its one result to PlayController, following the stack
        /// pattern traced at the top.
        /// </summary>
        public PlayController PlayController()
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            PlayController __gen_ret = (PlayController)translator.GetObject(L, errFunc + 1, typeof(PlayController));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with five arguments (self, a target Vector3 and three bools) and
        /// returns a bool.
        /// </summary>
        public bool SystemBoolean(object self, Vector3 targetPos, bool isRocker, bool endMove, bool isSkillMove)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushUnityEngineVector3(L, targetPos);
            LuaAPI.lua_pushboolean(L, isRocker);
            LuaAPI.lua_pushboolean(L, endMove);
            LuaAPI.lua_pushboolean(L, isSkillMove);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            // lua_toboolean follows Lua truth rules: only nil and false give false. A function
            // that returns nothing, padded to nil, therefore yields false, while 0 or an empty
            // string yields true.
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with ten arguments (self, three uints, an int, three objects and
        /// two more uints) and expects no result.
        /// </summary>
        public void SystemVoid(object self, uint frm_iid, uint to_iid, uint skillid, int hp, object jump, object fly, object telep, uint targetx, uint targety)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            // Unsigned values go through xlua_pushuint and the signed hp through xlua_pushinteger;
            // each push must keep its slot, because Lua binds parameters by position only.
            LuaAPI.xlua_pushuint(L, frm_iid);
            LuaAPI.xlua_pushuint(L, to_iid);
            LuaAPI.xlua_pushuint(L, skillid);
            LuaAPI.xlua_pushinteger(L, hp);
            translator.PushAny(L, jump);
            translator.PushAny(L, fly);
            translator.PushAny(L, telep);
            LuaAPI.xlua_pushuint(L, targetx);
            LuaAPI.xlua_pushuint(L, targety);

            // The count 10 must match the ten pushes above; counting from the function at errFunc
            // + 1, targetx sits at errFunc + 10 and targety at errFunc + 11.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 10, 0, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Calls the Lua function with five arguments, self and four uints, with no result.
        /// </summary>
        public void SystemVoid(object self, uint iid, uint to_x, uint to_y, uint face)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, iid);
            LuaAPI.xlua_pushuint(L, to_x);
            LuaAPI.xlua_pushuint(L, to_y);
            LuaAPI.xlua_pushuint(L, face);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Calls the Lua function with self and converts its result to BaseAttrInfo.
        /// </summary>
        public BaseAttrInfo BaseAttrInfo(object self)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            BaseAttrInfo __gen_ret = (BaseAttrInfo)translator.GetObject(L, errFunc + 1, typeof(BaseAttrInfo));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with self and converts its result to Dictionary&lt;string,
        /// uint&gt; through GetObject; how a Lua value maps onto the dictionary is left to the
        /// translator.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, uint> SystemCollectionsGenericDictionary_2SystemStringSystemUInt32(object self)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            System.Collections.Generic.Dictionary<string, uint> __gen_ret = (System.Collections.Generic.Dictionary<string, uint>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<string, uint>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with self and three uints and returns its result read with
        /// lua_tostring.
        /// </summary>
        public string SystemString(object self, uint _camp, uint _carr, uint _carrlvl)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushuint(L, _camp);
            LuaAPI.xlua_pushuint(L, _carr);
            LuaAPI.xlua_pushuint(L, _carrlvl);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            // Lua's string conversion also accepts a number and turns it into its string form, so
            // a numeric result still yields a string here.
            string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with self and converts its result to List&lt;EquipInfo&gt;.
        /// </summary>
        public System.Collections.Generic.List<EquipInfo> SystemCollectionsGenericList_1EquipInfo(object self)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            System.Collections.Generic.List<EquipInfo> __gen_ret = (System.Collections.Generic.List<EquipInfo>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<EquipInfo>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with three arguments (self, a Vector3 and an int) and returns a
        /// bool by the same truth rule as the five-argument bool overload.
        /// </summary>
        public bool SystemBoolean(object self, Vector3 targetPos, int range)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushUnityEngineVector3(L, targetPos);
            LuaAPI.xlua_pushinteger(L, range);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with self and converts its result to msg_state_par.
        /// </summary>
        public msg_state_par msg_state_par(object self)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            msg_state_par __gen_ret = (msg_state_par)translator.GetObject(L, errFunc + 1, typeof(msg_state_par));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Works like the method above, but converts the result to List&lt;msg_state_par&gt;.
        /// </summary>
        public System.Collections.Generic.List<msg_state_par> SystemCollectionsGenericList_1msg_state_par(object self)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            System.Collections.Generic.List<msg_state_par> __gen_ret = (System.Collections.Generic.List<msg_state_par>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<msg_state_par>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with self and converts its result to EquipInfo.
        /// </summary>
        public EquipInfo EquipInfo(object self)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            EquipInfo __gen_ret = (EquipInfo)translator.GetObject(L, errFunc + 1, typeof(EquipInfo));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function without a self argument, passing three Int64 values around one
        /// object (four arguments), and returns a bool.
        /// </summary>
        public bool SystemBoolean(Int64 tm_now, object tmchk, Int64 firstopentm, Int64 cbtm)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            // lua_pushint64 keeps the 64-bit value exact instead of passing a double, which cannot
            // represent every integer above 2^53 (9007199254740992).
            LuaAPI.lua_pushint64(L, tm_now);
            translator.PushAny(L, tmchk);
            LuaAPI.lua_pushint64(L, firstopentm);
            LuaAPI.lua_pushint64(L, cbtm);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with self, prop and two uints, and returns a bool.
        /// </summary>
        public bool SystemBoolean(object self, object prop, uint value, uint cnt)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, prop);
            LuaAPI.xlua_pushuint(L, value);
            LuaAPI.xlua_pushuint(L, cnt);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with three objects and a bool, none of them named self, and
        /// returns a bool. Overload resolution among the four-argument SystemBoolean methods rests
        /// on parameter types, so a caller passing three objects and a bool reaches this one.
        /// </summary>
        public bool SystemBoolean(object attchk, object atts, object meri, bool isclcak)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, attchk);
            translator.PushAny(L, atts);
            translator.PushAny(L, meri);
            LuaAPI.lua_pushboolean(L, isclcak);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with a uint and an object and returns a bool. SystemInt32 below
        /// takes the same arguments and differs only in reading the result as an int.
        /// </summary>
        public bool SystemBoolean(uint carr, object atts)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushuint(L, carr);
            translator.PushAny(L, atts);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Takes the same two arguments as the bool overload above and reads the result with
        /// xlua_tointeger.
        /// </summary>
        public int SystemInt32(uint carr, object atts)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushuint(L, carr);
            translator.PushAny(L, atts);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Takes no arguments and converts its one result to BossGraveManager.
        /// </summary>
        public BossGraveManager BossGraveManager()
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            BossGraveManager __gen_ret = (BossGraveManager)translator.GetObject(L, errFunc + 1, typeof(BossGraveManager));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with self and bossArr and converts its result to
        /// List&lt;boss_spawn&gt;.
        /// </summary>
        public System.Collections.Generic.List<boss_spawn> SystemCollectionsGenericList_1boss_spawn(object self, object bossArr)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, bossArr);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            System.Collections.Generic.List<boss_spawn> __gen_ret = (System.Collections.Generic.List<boss_spawn>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<boss_spawn>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with five arguments (self, two ints and two bools) and returns
        /// the result read with xlua_tointeger.
        /// </summary>
        public int SystemInt32(object self,int job, int sex, bool isNGUI, bool isMajor)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, job);
            LuaAPI.xlua_pushinteger(L, sex);
            LuaAPI.lua_pushboolean(L, isNGUI);
            LuaAPI.lua_pushboolean(L, isMajor);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with self, an int and two bools, with no result. The IEnumerator
        /// method below pushes the same four values and differs only in asking lua_pcall for one
        /// result.
        /// </summary>
        public void SystemVoid(object self, int modelid, bool isNGUI, bool isMajor)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, modelid);
            LuaAPI.lua_pushboolean(L, isNGUI);
            LuaAPI.lua_pushboolean(L, isMajor);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Takes the same four arguments as the void overload above, but requests one result and
        /// converts it to IEnumerator, which is returned without being advanced.
        /// </summary>
        public System.Collections.IEnumerator SystemCollectionsIEnumerator(object self, int modelid, bool isNGUI, bool isMajor)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, modelid);
            LuaAPI.lua_pushboolean(L, isNGUI);
            LuaAPI.lua_pushboolean(L, isMajor);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with self and converts its result to
        /// UnityEngine.SkinnedMeshRenderer.
        /// </summary>
        public UnityEngine.SkinnedMeshRenderer UnityEngineSkinnedMeshRenderer(object self)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            UnityEngine.SkinnedMeshRenderer __gen_ret = (UnityEngine.SkinnedMeshRenderer)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.SkinnedMeshRenderer));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with three arguments (self, an int and a bool) and asks for no
        /// result.
        /// </summary>
        public void SystemVoid(object self, int clothid, bool isNgui)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, clothid);
            LuaAPI.lua_pushboolean(L, isNgui);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Takes the same three arguments as the void overload above, with one result converted to
        /// IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator SystemCollectionsIEnumerator(object self, int clothid, bool isNgui)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, clothid);
            LuaAPI.lua_pushboolean(L, isNgui);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
            
            
            System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }

        /// <summary>
        /// Calls the Lua function with five arguments (self, an int, a bool, an action object and
        /// another bool) and asks for no result.
        /// </summary>
        public void SystemVoid(object self, int modelId, bool isNgui, object action, bool byLight)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator; 
            LuaAPI.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            LuaAPI.xlua_pushinteger(L, modelId);
            LuaAPI.lua_pushboolean(L, isNgui);
            // The action object goes through PushAny between the two bool pushes; its slot matters
            // because the Lua function reads arguments by position.
            translator.PushAny(L, action);
            LuaAPI.lua_pushboolean(L, byLight);

            int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
            if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaAPI.lua_settop(L, errFunc - 1);
        }
    }
}

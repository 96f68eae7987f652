/*
 * These methods let C# code call one Lua function held by this bridge and get a typed value back.
 * Each method pushes the error handler, the referenced Lua function, self and its own arguments
 * onto the Lua stack of luaEnv. It then runs a protected call that expects exactly one result and
 * converts that result to the declared return type. A Lua error becomes a C# exception through the
 * environment; on success the stack is cut back to its height on entry, so calls can nest and
 * leave nothing behind. The methods share only luaEnv, luaReference and errorFuncRef, and differ
 * in their parameter lists, how each argument is pushed and how the result is read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using XLua;
using XLua.LuaDLL;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the Lua function with self and mapid and reads back a List&lt;float&gt;. Worked
        /// stack trace from an empty stack: load_error_func puts the handler at 1, so errFunc = 1
        /// and oldTop = 0. The function lands at 2, self at 3 and mapid at 4. lua_pcall(L, 2, 1,
        /// errFunc) consumes the function and both arguments and leaves one result at 2, which is
        /// errFunc + 1.
        /// </summary>
        public System.Collections.Generic.List<float> SystemCollectionsGenericList_1SystemSingle(object self,uint mapid)
        {
            // Every push, call and read below uses this one state, which other users of luaEnv
            // share, so the stack must be back at its entry height when the method returns.
            System.IntPtr L = luaEnv.L;
            // The error handler is pushed first so it sits below the function and its arguments.
            // lua_pcall removes those but keeps the handler, so its index stays a fixed anchor for
            // the result slot.
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            // The handler was pushed on top of whatever the caller had, so one below it is the
            // caller's original stack height; both the error path and lua_settop restore this
            // height.
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			// Pushes the Lua function this bridge wraps, found by its registry reference. It must
			// come after the handler and before any argument, because lua_pcall expects the
			// function directly below its arguments.
			Lua.lua_getref(L, luaReference);
            // self goes first so the Lua function receives it as its first parameter; PushAny
            // picks how to push it from its runtime type.
            translator.PushAny(L, self);
            Lua.xlua_pushuint(L, (uint)mapid);
            
            // nargs must equal the number of values pushed after the function, here self and
            // mapid. An nresults of 1 makes Lua pad a missing return with nil and drop extra ones,
            // so exactly one value sits at errFunc + 1 afterwards.
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            // A nonzero status means the Lua code raised an error. The environment turns it into a
            // C# exception and receives oldTop, the height to restore, so the result read below is
            // never reached.
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            // The translator converts the single result slot to the requested list type before the
            // cast.
            System.Collections.Generic.List<float> __gen_ret = (System.Collections.Generic.List<float>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<float>));
            // Drops both the result and the error handler in one step; the value was read into
            // __gen_ret before its slot is removed.
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Same call sequence with three arguments: self, then misID pushed unsigned and crossid
        /// pushed signed, so lua_pcall is told 3.
        /// </summary>
        public System.Boolean SystemBoolean(object self,uint misID,System.Int32 crossid)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushuint(L, (uint)misID);
            Lua.xlua_pushinteger(L, crossid);
            
            int __gen_error = Lua.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            // lua_toboolean follows Lua truthiness, where only nil and false give false. A Lua
            // function returning 0 yields true, and one returning nothing yields false because the
            // single result slot is padded with nil.
            System.Boolean __gen_ret = Lua.lua_toboolean(L, errFunc + 1);
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Overload chosen when an int and a uint follow self. opid is pushed signed and carr
        /// unsigned, and the reply is converted to Cross.Variant through the translator.
        /// </summary>
        public Cross.Variant CrossVariant(object self,System.Int32 opid,uint carr)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, opid);
            Lua.xlua_pushuint(L, (uint)carr);
            
            int __gen_error = Lua.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            Cross.Variant __gen_ret = (Cross.Variant)translator.GetObject(L, errFunc + 1, typeof(Cross.Variant));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Four arguments after the function: type is an object, so it goes through PushAny like
        /// self, while id and camp use the integer pushes.
        /// </summary>
        public Cross.Variant CrossVariant(object self,System.Object type,uint id,System.Int32 camp)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, type);
            Lua.xlua_pushuint(L, (uint)id);
            Lua.xlua_pushinteger(L, camp);
            
            // Stack trace from a caller at height 5: handler at 6, function 7, self 8, type 9, id
            // 10, camp 11. After the call the result is at 7, errFunc + 1, and lua_settop(L, 5)
            // removes slots 6 and 7.
            int __gen_error = Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            Cross.Variant __gen_ret = (Cross.Variant)translator.GetObject(L, errFunc + 1, typeof(Cross.Variant));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Only self is pushed, so nargs is 1. The single result is read as an unsigned integer
        /// straight from the stack, not through the translator.
        /// </summary>
        public uint SystemUInt32(object self)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            // With self as the only argument, the function sits at errFunc + 1 and self at errFunc
            // + 2 until lua_pcall replaces both with the result.
            translator.PushAny(L, self);
            
            int __gen_error = Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            uint __gen_ret = (uint)Lua.xlua_touint(L, errFunc + 1);
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Pushes self, camp, carr and sex in that order, with unsigned and signed pushes matching
        /// each parameter's type; four values after the function give nargs 4.
        /// </summary>
        public System.Collections.Generic.List<Cross.Variant> SystemCollectionsGenericList_1CrossVariant(object self,uint camp,System.Int32 carr,uint sex)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushuint(L, (uint)camp);
            Lua.xlua_pushinteger(L, carr);
            Lua.xlua_pushuint(L, (uint)sex);
            
            int __gen_error = Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            System.Collections.Generic.List<Cross.Variant> __gen_ret = (System.Collections.Generic.List<Cross.Variant>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<Cross.Variant>));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Takes only self and asks the translator for a Dictionary&lt;int, int&gt; built from the
        /// one returned value.
        /// </summary>
        public System.Collections.Generic.Dictionary<System.Int32, System.Int32> SystemCollectionsGenericDictionary_2SystemInt32SystemInt32(object self)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            int __gen_error = Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            System.Collections.Generic.Dictionary<System.Int32, System.Int32> __gen_ret = (System.Collections.Generic.Dictionary<System.Int32, System.Int32>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<System.Int32, System.Int32>));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Single-argument call whose Lua result is converted to List&lt;string&gt;.
        /// </summary>
        public System.Collections.Generic.List<string> SystemCollectionsGenericList_1SystemString(object self)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            int __gen_error = Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            System.Collections.Generic.List<string> __gen_ret = (System.Collections.Generic.List<string>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<string>));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Same shape as the string-list call, with the result converted to List&lt;uint&gt;.
        /// </summary>
        public System.Collections.Generic.List<uint> SystemCollectionsGenericList_1SystemUInt32(object self)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            
            int __gen_error = Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            System.Collections.Generic.List<uint> __gen_ret = (System.Collections.Generic.List<uint>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<uint>));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Overload of the one-argument uint call, picked when id and line are also passed. Both
        /// are pushed unsigned, so nargs becomes 3 and the result is still read with xlua_touint.
        /// </summary>
        public uint SystemUInt32(object self,uint id,uint line)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushuint(L, (uint)id);
            Lua.xlua_pushuint(L, (uint)line);
            
            int __gen_error = Lua.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            uint __gen_ret = (uint)Lua.xlua_touint(L, errFunc + 1);
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Three signed integers follow self. A call passing three int values binds here rather
        /// than to the overload whose second parameter is object, because int matches int better
        /// than a boxing conversion.
        /// </summary>
        public Cross.Variant CrossVariant(object self,System.Int32 carr,System.Int32 camp,System.Int32 sex)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, carr);
            Lua.xlua_pushinteger(L, camp);
            Lua.xlua_pushinteger(L, sex);
            
            int __gen_error = Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            Cross.Variant __gen_ret = (Cross.Variant)translator.GetObject(L, errFunc + 1, typeof(Cross.Variant));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// One signed type value after self; the returned value is converted to NpcData.
        /// </summary>
        public NpcData NpcData(object self,System.Int32 type)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, type);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            NpcData __gen_ret = (NpcData)translator.GetObject(L, errFunc + 1, typeof(NpcData));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// modelId is the only argument besides self, pushed signed; the result is converted to
        /// BaseModelTemplate.
        /// </summary>
        public BaseModelTemplate BaseModelTemplate(object self,System.Int32 modelId)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, modelId);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            BaseModelTemplate __gen_ret = (BaseModelTemplate)translator.GetObject(L, errFunc + 1, typeof(BaseModelTemplate));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Same as the previous method except for the target type, PlayerAndEquipModel; both pass
        /// modelId as a signed integer.
        /// </summary>
        public PlayerAndEquipModel PlayerAndEquipModel(object self,System.Int32 modelId)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, modelId);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            PlayerAndEquipModel __gen_ret = (PlayerAndEquipModel)translator.GetObject(L, errFunc + 1, typeof(PlayerAndEquipModel));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// textAsset is typed object, so it is pushed with PushAny rather than an integer push, and
        /// the result is read as raw bytes.
        /// </summary>
        public System.Byte[] SystemByte__(object self,object textAsset)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, textAsset);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            // lua_tobytes reads the result slot directly as a byte array instead of going through
            // GetObject.
            System.Byte[] __gen_ret = Lua.lua_tobytes(L, errFunc + 1);
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// name arrives as object and goes through PushAny, so the value reaches Lua according to
        /// its runtime type; the reply becomes ArtRes.
        /// </summary>
        public ArtRes ArtRes(object self,object name)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, name);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            ArtRes __gen_ret = (ArtRes)translator.GetObject(L, errFunc + 1, typeof(ArtRes));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Signed id after self; the result is converted to SkillTemplate.
        /// </summary>
        public SkillTemplate SkillTemplate(object self,System.Int32 id)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, id);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            SkillTemplate __gen_ret = (SkillTemplate)translator.GetObject(L, errFunc + 1, typeof(SkillTemplate));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Same argument layout as the SkillTemplate call with Skill as the target type; one
        /// argument besides self, so nargs is 2.
        /// </summary>
        public Skill Skill(object self,System.Int32 id)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, id);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            Skill __gen_ret = (Skill)translator.GetObject(L, errFunc + 1, typeof(Skill));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// skid is pushed as a signed integer, and the reply is read as SkillDamageShowConfig.
        /// </summary>
        public SkillDamageShowConfig SkillDamageShowConfig(object self,System.Int32 skid)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, skid);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            SkillDamageShowConfig __gen_ret = (SkillDamageShowConfig)translator.GetObject(L, errFunc + 1, typeof(SkillDamageShowConfig));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Keyed by a signed id. The handler stays at errFunc throughout, so the result index
        /// errFunc + 1 holds however deep the caller's stack was.
        /// </summary>
        public MapInfoConfig MapInfoConfig(object self,System.Int32 id)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, id);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            MapInfoConfig __gen_ret = (MapInfoConfig)translator.GetObject(L, errFunc + 1, typeof(MapInfoConfig));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Same one-key lookup shape, returning ShakeParamConfig.
        /// </summary>
        public ShakeParamConfig ShakeParamConfig(object self,System.Int32 id)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, id);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            ShakeParamConfig __gen_ret = (ShakeParamConfig)translator.GetObject(L, errFunc + 1, typeof(ShakeParamConfig));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Overload taking an int id, pushed as an integer. An argument whose static type is int
        /// binds here, not to the object overload below.
        /// </summary>
        public Rechargeinfo Rechargeinfo(object self,System.Int32 id)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, id);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            Rechargeinfo __gen_ret = (Rechargeinfo)translator.GetObject(L, errFunc + 1, typeof(Rechargeinfo));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Overload for any other argument, pushed with PushAny. A boxed int held in an object
        /// variable also lands here, since C# chooses overloads by static type.
        /// </summary>
        public Rechargeinfo Rechargeinfo(object self,object tag)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, tag);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            Rechargeinfo __gen_ret = (Rechargeinfo)translator.GetObject(L, errFunc + 1, typeof(Rechargeinfo));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// One signed id; the result is converted to CameraViewParamConfig.
        /// </summary>
        public CameraViewParamConfig CameraViewParamConfig(object self,System.Int32 id)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, id);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            CameraViewParamConfig __gen_ret = (CameraViewParamConfig)translator.GetObject(L, errFunc + 1, typeof(CameraViewParamConfig));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// atlasName is an object and is pushed with PushAny; the reply becomes AtlasCtrlConfig.
        /// </summary>
        public AtlasCtrlConfig AtlasCtrlConfig(object self,object atlasName)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            translator.PushAny(L, atlasName);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            AtlasCtrlConfig __gen_ret = (AtlasCtrlConfig)translator.GetObject(L, errFunc + 1, typeof(AtlasCtrlConfig));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Two signed keys, job then colorid, follow self; nargs is 3 to match, and swapping the
        /// pushes would swap the Lua parameters.
        /// </summary>
        public HeadColorConifg HeadColorConifg(object self,System.Int32 job,System.Int32 colorid)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, job);
            Lua.xlua_pushinteger(L, colorid);
            
            int __gen_error = Lua.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            HeadColorConifg __gen_ret = (HeadColorConifg)translator.GetObject(L, errFunc + 1, typeof(HeadColorConifg));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Single signed id; the result is converted to Monster.
        /// </summary>
        public Monster Monster(object self,System.Int32 id)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, id);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            Monster __gen_ret = (Monster)translator.GetObject(L, errFunc + 1, typeof(Monster));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Here mapid is a signed int pushed with xlua_pushinteger, unlike the List&lt;float&gt;
        /// call, which takes it as uint and pushes it unsigned.
        /// </summary>
        public System.Collections.Generic.List<MapCacheConfig> SystemCollectionsGenericList_1MapCacheConfig(object self,System.Int32 mapid)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, mapid);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            System.Collections.Generic.List<MapCacheConfig> __gen_ret = (System.Collections.Generic.List<MapCacheConfig>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<MapCacheConfig>));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// The widest call, with five arguments after self. The four ints are pushed in parameter
        /// order, and randomIds, typed object, goes last through PushAny; reordering the pushes
        /// changes which Lua parameter receives each value.
        /// </summary>
        public JumpActionConfig JumpActionConfig(object self,System.Int32 carr,System.Int32 type,System.Int32 specType,System.Int32 id,object randomIds)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, carr);
            Lua.xlua_pushinteger(L, type);
            Lua.xlua_pushinteger(L, specType);
            Lua.xlua_pushinteger(L, id);
            translator.PushAny(L, randomIds);
            
            // The 6 counts self plus the five parameters, and it must change with any change to
            // the pushes above, or Lua reads the wrong slots as arguments.
            int __gen_error = Lua.lua_pcall(L, 6, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            JumpActionConfig __gen_ret = (JumpActionConfig)translator.GetObject(L, errFunc + 1, typeof(JumpActionConfig));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// One signed id; the result is converted to CameraCurve.
        /// </summary>
        public CameraCurve CameraCurve(object self,System.Int32 id)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, id);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            CameraCurve __gen_ret = (CameraCurve)translator.GetObject(L, errFunc + 1, typeof(CameraCurve));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Signed mapid; the returned value is converted to a list of UnityEngine.Vector2.
        /// </summary>
        public System.Collections.Generic.List<UnityEngine.Vector2> SystemCollectionsGenericList_1UnityEngineVector2(object self,System.Int32 mapid)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, mapid);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            System.Collections.Generic.List<UnityEngine.Vector2> __gen_ret = (System.Collections.Generic.List<UnityEngine.Vector2>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<UnityEngine.Vector2>));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// type and id are pushed in that order, both signed, giving nargs 3.
        /// </summary>
        public StateConfig StateConfig(object self,System.Int32 type,System.Int32 id)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, type);
            Lua.xlua_pushinteger(L, id);
            
            int __gen_error = Lua.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            StateConfig __gen_ret = (StateConfig)translator.GetObject(L, errFunc + 1, typeof(StateConfig));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// One signed type value; the result is converted to LockBossCameraConfig.
        /// </summary>
        public LockBossCameraConfig LockBossCameraConfig(object self,System.Int32 type)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, type);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            LockBossCameraConfig __gen_ret = (LockBossCameraConfig)translator.GetObject(L, errFunc + 1, typeof(LockBossCameraConfig));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// ID then Index, both signed, follow self; the result becomes GuildData.
        /// </summary>
        public GuildData GuildData(object self,System.Int32 ID,System.Int32 Index)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, ID);
            Lua.xlua_pushinteger(L, Index);
            
            int __gen_error = Lua.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            GuildData __gen_ret = (GuildData)translator.GetObject(L, errFunc + 1, typeof(GuildData));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// One signed Id; the result is converted to ActiveIconData.
        /// </summary>
        public ActiveIconData ActiveIconData(object self,System.Int32 Id)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, Id);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            ActiveIconData __gen_ret = (ActiveIconData)translator.GetObject(L, errFunc + 1, typeof(ActiveIconData));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// level is the single key after self; the result is converted to SystemSettingConfig.
        /// </summary>
        public SystemSettingConfig SystemSettingConfig(object self,System.Int32 level)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, level);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            SystemSettingConfig __gen_ret = (SystemSettingConfig)translator.GetObject(L, errFunc + 1, typeof(SystemSettingConfig));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

        /// <summary>
        /// Same level argument as the previous call, but the result is converted to a list of
        /// LoadingTips rather than a single object.
        /// </summary>
        public System.Collections.Generic.List<LoadingTips> SystemCollectionsGenericList_1LoadingTips(object self,System.Int32 level)
        {
            System.IntPtr L = luaEnv.L;
            int errFunc = Lua.load_error_func(L, errorFuncRef);
            int oldTop = errFunc - 1;
            ObjectTranslator translator = luaEnv.translator;
			Lua.lua_getref(L, luaReference);
            translator.PushAny(L, self);
            Lua.xlua_pushinteger(L, level);
            
            int __gen_error = Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(oldTop);
            
            System.Collections.Generic.List<LoadingTips> __gen_ret = (System.Collections.Generic.List<LoadingTips>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<LoadingTips>));
            Lua.lua_settop(L, oldTop);
            return __gen_ret;
        }

    }
}

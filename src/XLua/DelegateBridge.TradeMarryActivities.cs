/*
 * Lets C# call one Lua function, held by luaReference, through typed methods that push a fixed
 * argument list, run the call in protected mode and turn the single result back into a C# value.
 * Every method follows the same stack protocol on the shared state luaEnv.L. It pushes the handler
 * named by errorFuncRef and then the function, then self and each parameter in declaration order.
 * It then calls lua_pcall, reads the result at errFunc + 1 and cuts the stack back to errFunc - 1.
 * Method names follow the return type, so several overloads share a name and differ only by
 * parameter list.
 */
using System;
using System.Collections.Generic;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
		/// <summary>
		/// Calls the Lua function with self as its only argument and expects one result, which the
		/// translator turns into a List&lt;kmtrigs&gt;. Every other method in this file repeats
		/// these steps with a different argument set and result conversion.
		/// </summary>
		public System.Collections.Generic.List<kmtrigs> SystemCollectionsGenericList_1kmtrigs(object self)
		{
			// Every method works on the Lua state owned by luaEnv, so all stack indices below
			// refer to that one stack.
			RealStatePtr L = luaEnv.L;
			// Pushes the error handler stored under errorFuncRef and keeps its stack index. For
			// example, with 3 values already on the stack the handler lands at 4, so errFunc is 4,
			// the function goes to 5 and the result later appears at 5.
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			// Pushes the Lua function held by luaReference directly above the handler, at errFunc
			// + 1, because lua_pcall needs the function below its arguments.
			LuaAPI.lua_getref(L, luaReference);
			// self is always the first Lua argument, so the Lua side receives the C# target before
			// any other parameter.
			translator_.PushAny(L, self);
			// Runs the call with 1 argument and 1 result under the handler at errFunc. On success
			// Lua replaces the function and its argument with the single result at errFunc + 1.
			int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
			// A nonzero status means the Lua code raised an error, and no result slot is valid.
			if(__gen_error != 0) 
			{
				// Throws a C# exception built from the Lua error, so the lines below are skipped
				// on this path. It receives errFunc - 1, the same level the success path restores.
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			// The result sits in the slot where the function was pushed. GetObject converts
			// whatever Lua returned to the requested type, and the cast gives it its static type.
			System.Collections.Generic.List<kmtrigs> __gen_ret = (System.Collections.Generic.List<kmtrigs>)translator_.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<kmtrigs>));
			// Drops the result and the error handler, leaving the stack as it was before the call;
			// in the example above the top goes back to 3. Without this, each call would leave two
			// extra values on the stack.
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Same one-argument call as the List&lt;kmtrigs&gt; method, but the result is converted to
		/// List&lt;msg_pvipinfo_board&gt;.
		/// </summary>
		public System.Collections.Generic.List<msg_pvipinfo_board> SystemCollectionsGenericList_1msg_pvipinfo_board(object self)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			System.Collections.Generic.List<msg_pvipinfo_board> __gen_ret = (System.Collections.Generic.List<msg_pvipinfo_board>)translator_.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<msg_pvipinfo_board>));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Passes self and sideid, so lua_pcall is told 2 arguments. sideid goes through
		/// xlua_pushinteger as a Lua integer, and the result is converted to sideclan.
		/// </summary>
		public sideclan sideclan(object self, int sideid)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushinteger(L, sideid);
			int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			sideclan __gen_ret = (sideclan)translator_.GetObject(L, errFunc + 1, typeof(sideclan));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// tp is a uint and is pushed with xlua_pushuint, the push used wherever a parameter is
		/// declared uint. Two arguments; the result is converted to msg_lvlshare.
		/// </summary>
		public msg_lvlshare msg_lvlshare(object self, uint tp)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushuint(L, tp);
			int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			msg_lvlshare __gen_ret = (msg_lvlshare)translator_.GetObject(L, errFunc + 1, typeof(msg_lvlshare));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Returns a long, so the result is read directly with lua_toint64 rather than through
		/// GetObject.
		/// </summary>
		public long SystemInt64(object self, int tpid)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushinteger(L, tpid);
			int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			long __gen_ret = LuaAPI.lua_toint64(L, errFunc + 1);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Three arguments: self, mid as an unsigned integer and force as a Lua boolean via
		/// lua_pushboolean. The count given to lua_pcall is 3 because self counts as an argument.
		/// </summary>
		public Cross.Variant CrossVariant(object self, uint mid, bool force)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushuint(L, mid);
			LuaAPI.lua_pushboolean(L, force);
			int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			Cross.Variant __gen_ret = (Cross.Variant)translator_.GetObject(L, errFunc + 1, typeof(Cross.Variant));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Void call with four arguments (self, begin, cnt, glbmail) and 0 requested results, so
		/// nothing is read after lua_pcall.
		/// </summary>
		public void SystemVoid(object self, int begin, int cnt, uint glbmail)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushinteger(L, begin);
			LuaAPI.xlua_pushinteger(L, cnt);
			LuaAPI.xlua_pushuint(L, glbmail);
			int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			// Still needed with no result, because the error handler pushed by load_error_func
			// stays on the stack until this cut back to errFunc - 1.
			LuaAPI.lua_settop(L, errFunc - 1);
		}

		/// <summary>
		/// Both self and data are typed object and go through PushAny, which picks the Lua form
		/// from the runtime value. The result is converted to sellItemInfo.
		/// </summary>
		public sellItemInfo sellItemInfo(object self, object data)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			translator_.PushAny(L, data);
			int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			sellItemInfo __gen_ret = (sellItemInfo)translator_.GetObject(L, errFunc + 1, typeof(sellItemInfo));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// One-argument call returning List&lt;sellItemInfo&gt;, the list form of the type the
		/// previous method returns.
		/// </summary>
		public System.Collections.Generic.List<sellItemInfo> SystemCollectionsGenericList_1sellItemInfo(object self)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			System.Collections.Generic.List<sellItemInfo> __gen_ret = (System.Collections.Generic.List<sellItemInfo>)translator_.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<sellItemInfo>));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// self and itmArr are pushed as any-typed values, and the Lua function's single result
		/// becomes List&lt;ItemInfo&gt;.
		/// </summary>
		public System.Collections.Generic.List<ItemInfo> SystemCollectionsGenericList_1ItemInfo(object self, object itmArr)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			translator_.PushAny(L, itmArr);
			int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			System.Collections.Generic.List<ItemInfo> __gen_ret = (System.Collections.Generic.List<ItemInfo>)translator_.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<ItemInfo>));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Mixes an object argument, items, with a uint, itemid. They are pushed in declaration
		/// order, so the Lua function sees (self, items, itemid).
		/// </summary>
		public NetSocket.Request.auc_itm NetSocketRequestauc_itm(object self, object items, uint itemid)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			translator_.PushAny(L, items);
			LuaAPI.xlua_pushuint(L, itemid);
			int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			NetSocket.Request.auc_itm __gen_ret = (NetSocket.Request.auc_itm)translator_.GetObject(L, errFunc + 1, typeof(NetSocket.Request.auc_itm));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Takes the same self and itmArr pair as the List&lt;ItemInfo&gt; method but converts the
		/// result to a list of NetSocket.Request.auc_itm.
		/// </summary>
		public System.Collections.Generic.List<NetSocket.Request.auc_itm> SystemCollectionsGenericList_1NetSocketRequestauc_itm(object self, object itmArr)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			translator_.PushAny(L, itmArr);
			int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			System.Collections.Generic.List<NetSocket.Request.auc_itm> __gen_ret = (System.Collections.Generic.List<NetSocket.Request.auc_itm>)translator_.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<NetSocket.Request.auc_itm>));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// searchObj and searchStr are both declared object, so even a string value goes through
		/// PushAny rather than a string-specific push. Three arguments in total.
		/// </summary>
		public NetSocket.Request.c2s_get_ply_auc_list NetSocketRequestc2s_get_ply_auc_list(object self, object searchObj, object searchStr)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			translator_.PushAny(L, searchObj);
			translator_.PushAny(L, searchStr);
			int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			NetSocket.Request.c2s_get_ply_auc_list __gen_ret = (NetSocket.Request.c2s_get_ply_auc_list)translator_.GetObject(L, errFunc + 1, typeof(NetSocket.Request.c2s_get_ply_auc_list));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// The widest call here: self plus five parameters gives 6 to lua_pcall. The stack order is
		/// self, itemname, sobj, camp, isSameName, max_l, and the Lua function receives them
		/// positionally in that order.
		/// </summary>
		public System.Collections.Generic.List<Cross.Variant> SystemCollectionsGenericList_1CrossVariant(object self, object itemname, object sobj, uint camp, bool isSameName, int max_l)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			translator_.PushAny(L, itemname);
			translator_.PushAny(L, sobj);
			LuaAPI.xlua_pushuint(L, camp);
			LuaAPI.lua_pushboolean(L, isSameName);
			LuaAPI.xlua_pushinteger(L, max_l);
			int __gen_error = LuaAPI.lua_pcall(L, 6, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			System.Collections.Generic.List<Cross.Variant> __gen_ret = (System.Collections.Generic.List<Cross.Variant>)translator_.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<Cross.Variant>));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Void overload taking a uint, a bool and two more uints. With 5 arguments and 0 results,
		/// only the error check and the stack restore follow the call.
		/// </summary>
		public void SystemVoid(object self, uint cid, bool agree, uint id, uint cnt)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushuint(L, cid);
			LuaAPI.lua_pushboolean(L, agree);
			LuaAPI.xlua_pushuint(L, id);
			LuaAPI.xlua_pushuint(L, cnt);
			int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_settop(L, errFunc - 1);
		}

		/// <summary>
		/// Another void overload with the same arity as the previous one, told apart by parameter
		/// types: here the bool comes third, after tpid and cnt.
		/// </summary>
		public void SystemVoid(object self, uint tpid, uint cnt, bool autobuy, uint tarcid)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushuint(L, tpid);
			LuaAPI.xlua_pushuint(L, cnt);
			LuaAPI.lua_pushboolean(L, autobuy);
			LuaAPI.xlua_pushuint(L, tarcid);
			int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_settop(L, errFunc - 1);
		}

		/// <summary>
		/// One-argument call whose result is converted to List&lt;msg_marry_marryeqp&gt;.
		/// </summary>
		public System.Collections.Generic.List<msg_marry_marryeqp> SystemCollectionsGenericList_1msg_marry_marryeqp(object self)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			System.Collections.Generic.List<msg_marry_marryeqp> __gen_ret = (System.Collections.Generic.List<msg_marry_marryeqp>)translator_.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<msg_marry_marryeqp>));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Takes only self and converts the single result to msg_marry_mate.
		/// </summary>
		public msg_marry_mate msg_marry_mate(object self)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			msg_marry_mate __gen_ret = (msg_marry_mate)translator_.GetObject(L, errFunc + 1, typeof(msg_marry_mate));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Only self is passed, and the result comes back as NetSocket.Request.s2c_marry_res.
		/// </summary>
		public NetSocket.Request.s2c_marry_res NetSocketRequests2c_marry_res(object self)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			NetSocket.Request.s2c_marry_res __gen_ret = (NetSocket.Request.s2c_marry_res)translator_.GetObject(L, errFunc + 1, typeof(NetSocket.Request.s2c_marry_res));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Only self is passed, and the result becomes List&lt;msg_marry_marry_levels&gt;.
		/// </summary>
		public System.Collections.Generic.List<msg_marry_marry_levels> SystemCollectionsGenericList_1msg_marry_marry_levels(object self)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			System.Collections.Generic.List<msg_marry_marry_levels> __gen_ret = (System.Collections.Generic.List<msg_marry_marry_levels>)translator_.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<msg_marry_marry_levels>));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// CrossVariant overload with a different signature from the (uint, bool) one: mis_id as
		/// uint, carr as int and misdata through PushAny, for 4 arguments in total.
		/// </summary>
		public Cross.Variant CrossVariant(object self, uint mis_id, int carr, object misdata)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushuint(L, mis_id);
			LuaAPI.xlua_pushinteger(L, carr);
			translator_.PushAny(L, misdata);
			int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			Cross.Variant __gen_ret = (Cross.Variant)translator_.GetObject(L, errFunc + 1, typeof(Cross.Variant));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// line is declared as misline, so it is pushed with the typed translator_.Push rather than
		/// PushAny. The int result is read directly with xlua_tointeger.
		/// </summary>
		public int SystemInt32(object self, misline line)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			translator_.Push(L, line);
			int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Only self is passed, and the result becomes List&lt;killmons&gt;.
		/// </summary>
		public System.Collections.Generic.List<killmons> SystemCollectionsGenericList_1killmons(object self)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			System.Collections.Generic.List<killmons> __gen_ret = (System.Collections.Generic.List<killmons>)translator_.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<killmons>));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Only self is passed, and the result is converted to NetSocket.Request.s2c_ply_msg.
		/// </summary>
		public NetSocket.Request.s2c_ply_msg NetSocketRequests2c_ply_msg(object self)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			NetSocket.Request.s2c_ply_msg __gen_ret = (NetSocket.Request.s2c_ply_msg)translator_.GetObject(L, errFunc + 1, typeof(NetSocket.Request.s2c_ply_msg));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// The bool result is read with lua_toboolean, which follows Lua truth rules: nil and false
		/// give false, and any other value, including 0, gives true.
		/// </summary>
		public bool SystemBoolean(object self, object attchk, uint val)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			translator_.PushAny(L, attchk);
			LuaAPI.xlua_pushuint(L, val);
			int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Passes an object, ybmsg, and converts the result to s2c_get_ract_res. A second overload
		/// below takes a uint instead.
		/// </summary>
		public NetSocket.Request.s2c_get_ract_res NetSocketRequests2c_get_ract_res(object self, object ybmsg)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			translator_.PushAny(L, ybmsg);
			int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			NetSocket.Request.s2c_get_ract_res __gen_ret = (NetSocket.Request.s2c_get_ract_res)translator_.GetObject(L, errFunc + 1, typeof(NetSocket.Request.s2c_get_ract_res));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// self and rank_act_info are pushed with PushAny, and the result becomes
		/// List&lt;awdacts&gt;.
		/// </summary>
		public System.Collections.Generic.List<awdacts> SystemCollectionsGenericList_1awdacts(object self, object rank_act_info)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			translator_.PushAny(L, rank_act_info);
			int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			System.Collections.Generic.List<awdacts> __gen_ret = (System.Collections.Generic.List<awdacts>)translator_.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<awdacts>));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Passes a uint actid and converts the single result to awdacts.
		/// </summary>
		public awdacts awdacts(object self, uint actid)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushuint(L, actid);
			int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			awdacts __gen_ret = (awdacts)translator_.GetObject(L, errFunc + 1, typeof(awdacts));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Second SystemBoolean overload: actid, target and svrInfo follow self for 4 arguments.
		/// The result again follows Lua truthiness through lua_toboolean.
		/// </summary>
		public bool SystemBoolean(object self, uint actid, object target, object svrInfo)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushuint(L, actid);
			translator_.PushAny(L, target);
			translator_.PushAny(L, svrInfo);
			int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Passes ractid as a uint and converts the result to csract.
		/// </summary>
		public csract csract(object self, uint ractid)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushuint(L, ractid);
			int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			csract __gen_ret = (csract)translator_.GetObject(L, errFunc + 1, typeof(csract));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Same return type as the ybmsg overload, but the second argument is a uint pushed with
		/// xlua_pushuint. Lua therefore receives a number rather than a translated object.
		/// </summary>
		public NetSocket.Request.s2c_get_ract_res NetSocketRequests2c_get_ract_res(object self, uint ractid)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushuint(L, ractid);
			int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			NetSocket.Request.s2c_get_ract_res __gen_ret = (NetSocket.Request.s2c_get_ract_res)translator_.GetObject(L, errFunc + 1, typeof(NetSocket.Request.s2c_get_ract_res));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// idx is uint here and pushed with xlua_pushuint. The next method differs only in idx
		/// being int, and C# picks between them by the argument's static type, so an int literal
		/// goes to that one.
		/// </summary>
		public int SystemInt32(object self, uint idx, uint curSelectActId)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushuint(L, idx);
			LuaAPI.xlua_pushuint(L, curSelectActId);
			int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Same shape as the previous method, with idx declared int and pushed via
		/// xlua_pushinteger.
		/// </summary>
		public int SystemInt32(object self, int idx, uint curSelectActId)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushinteger(L, idx);
			LuaAPI.xlua_pushuint(L, curSelectActId);
			int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// ractid is pushed as an integer and svrConf through PushAny. The int result is read with
		/// xlua_tointeger.
		/// </summary>
		public int SystemInt32(object self, int ractid, object svrConf)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushinteger(L, ractid);
			translator_.PushAny(L, svrConf);
			int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// The string result is read straight from the result slot with lua_tostring instead of
		/// through the translator.
		/// </summary>
		public string SystemString(object self, uint actid, object tar)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushuint(L, actid);
			translator_.PushAny(L, tar);
			int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Passes id as an integer and msgdata through PushAny, and the result is converted to
		/// third_mode.
		/// </summary>
		public third_mode third_mode(object self, int id, object msgdata)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushinteger(L, id);
			translator_.PushAny(L, msgdata);
			int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			third_mode __gen_ret = (third_mode)translator_.GetObject(L, errFunc + 1, typeof(third_mode));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}

		/// <summary>
		/// Passes self and an int id, 2 arguments, and converts the single result to ybract.
		/// </summary>
		public ybract ybract(object self, int id)
		{
			RealStatePtr L = luaEnv.L;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			ObjectTranslator translator_ = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator_.PushAny(L, self);
			LuaAPI.xlua_pushinteger(L, id);
			int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
			if(__gen_error != 0) 
			{
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			ybract __gen_ret = (ybract)translator_.GetObject(L, errFunc + 1, typeof(ybract));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
}

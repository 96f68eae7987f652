/*
 * Calls Lua functions from C# through a family of typed methods on a bridge object that holds a
 * registry reference to one Lua function plus an error-handler reference inside a LuaEnv. Each
 * method follows the same stack protocol: push the error handler, push the referenced function,
 * push the arguments in parameter order, run lua_pcall with the handler's index, turn a nonzero
 * status into a C# exception, read at most one result, then reset the stack to its height before
 * the call. Methods are named after their C# return type and overloaded by parameter list, so the
 * overload chosen matches the signature being served. The argument count given to lua_pcall must
 * equal the number of pushes, and any result must be read before the final lua_settop.
 */
namespace XLua
{
    using Cross;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Single shared lock object, created once in the static constructor; none of the invoke
        /// methods in this class acquire it, so any serialization around calls into the Lua state
        /// has to be done by callers.
        /// </summary>
        public static object DelegateBridgeLock;
        /// <summary>
        /// Static and internal, so every bridge instance sees one shared value; after the static
        /// constructor runs it holds true.
        /// </summary>
        internal static bool Gen_Flag;

        /// <summary>
        /// Does no setup of its own; the function reference and environment go straight to the base
        /// constructor, and every invoke method reads them back through luaReference and luaEnv.
        /// </summary>
        public DelegateBridge(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        /// <summary>
        /// Runs once, before the type is first used, so DelegateBridgeLock is never null when a
        /// caller reaches for it.
        /// </summary>
        static DelegateBridge()
        {
            DelegateBridgeLock = new object();
            Gen_Flag = false;
            Gen_Flag = true;
        }

        /// <summary>
        /// Zero arguments, zero results: the plainest form of the shared stack protocol, which the
        /// other methods extend with pushes and a result read.
        /// </summary>
        public void SystemVoid()
        {
            // The raw Lua state pointer of the owning environment; all pushes, the call and the
            // reset below operate on this one stack.
            IntPtr luaState = this.luaEnv.L;
            // load_error_func pushes the error handler and returns its stack index, so oldTop is
            // one above the caller's starting top. Example: from an empty stack oldTop is 1, the
            // function then lands at 2, and any arguments follow at 3 and up.
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            // Pushes the Lua function held by luaReference above the handler; lua_pcall expects it
            // directly below its arguments.
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            // Pops the function and its 0 arguments. With 0 results requested, only the handler at
            // oldTop remains on success. Passing oldTop as the message handler lets the handler
            // see a Lua error before pcall unwinds.
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 0, 0, oldTop);
            // A nonzero status means the Lua function raised an error, and the stack then holds
            // the error object instead of results.
            if (errFunc != 0)
            {
                // oldTop - 1 is the stack height from before this call pushed anything, and it is
                // handed to the environment together with the error.
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            // Also pops the handler, so a successful call leaves the stack exactly as it was
            // found; in the empty-stack example this sets the top back to 0.
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// A C# bool becomes a Lua boolean, so the Lua side tests it as true or false and not as a
        /// number.
        /// </summary>
        public void SystemVoid(bool obj)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            LuaDLL.Lua.lua_pushboolean(luaState, obj);
            // The 1 here counts the single boolean pushed above; if it differed from the number of
            // pushes, pcall would take the wrong slot as the function.
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// A typed object argument goes through the environment's translator, which converts C#
        /// objects into Lua values; scalars in other overloads go directly through LuaDLL.
        /// </summary>
        public void SystemVoid(GuiBagItem obj)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            // Fetched before the function is pushed but first used after it, so fetching it does
            // not change the stack order.
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            // Pushed after the function, making it the Lua function's first parameter.
            translator.Push(luaState, obj);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// Same one-argument, no-result shape as the GuiBagItem overload; only the declared
        /// parameter type differs, and that type is what selects this overload at compile time.
        /// </summary>
        public void SystemVoid(msg_arena_showinfos obj)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.Push(luaState, obj);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// Same protocol again, with one translator-pushed argument and no result.
        /// </summary>
        public void SystemVoid(template_main_team obj)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.Push(luaState, obj);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// lua_pushnumber widens the float to a Lua number; for example 0.1f arrives in Lua as
        /// 0.10000000149011612, not exactly 0.1.
        /// </summary>
        public void SystemVoid(float obj)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            LuaDLL.Lua.lua_pushnumber(luaState, obj);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// Pushed with xlua_pushinteger rather than lua_pushnumber, so the value goes down the
        /// integer path of the bridge instead of the floating one.
        /// </summary>
        public void SystemVoid(int obj)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            LuaDLL.Lua.xlua_pushinteger(luaState, obj);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// A JSON node goes through the translator like the other object types; the Lua side
        /// receives whatever Lua value the translator produces for it.
        /// </summary>
        public void SystemVoid(SimpleJSON.JSONNode obj)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.Push(luaState, obj);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// Two arguments, no result: a uint followed by a translator-pushed response object.
        /// </summary>
        public void SystemVoid(uint arg1, NetSocket.Request.s2c_query_ply_info_res arg2)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            // The uint is pushed first so it becomes the Lua function's first parameter; swapping
            // these pushes would swap the parameters Lua sees.
            LuaDLL.Lua.xlua_pushuint(luaState, arg1);
            translator.Push(luaState, arg2);
            // 2 must match the two pushes above; from an empty stack the handler sits at 1, the
            // function at 2 and the arguments at 3 and 4.
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 2, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// Both arguments are scalars, so no translator is needed: the string is pushed as a Lua
        /// string and the uint through xlua_pushuint.
        /// </summary>
        public void SystemVoid(string arg1, uint arg2)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            LuaDLL.Lua.lua_pushstring(luaState, arg1);
            LuaDLL.Lua.xlua_pushuint(luaState, arg2);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 2, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// Same shape as the uint/response overload: a uint key first, then an object pushed
        /// through the translator, and no result.
        /// </summary>
        public void SystemVoid(uint arg1, clan_base_info arg2)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            LuaDLL.Lua.xlua_pushuint(luaState, arg1);
            translator.Push(luaState, arg2);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 2, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// One translator-pushed response object, no result.
        /// </summary>
        public void SystemVoid(NetSocket.Request.s2c_get_ply_auc_list_res obj)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.Push(luaState, obj);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// Identical in shape to the preceding response overload; only the argument type differs.
        /// </summary>
        public void SystemVoid(NetSocket.Request.s2c_clanter_res obj)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.Push(luaState, obj);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// One translator-pushed object, no result.
        /// </summary>
        public void SystemVoid(vip_info obj)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.Push(luaState, obj);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// A UnityEngine GameObject is handed to Lua through the translator like any other
        /// reference type.
        /// </summary>
        public void SystemVoid(GameObject obj)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.Push(luaState, obj);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// One translator-pushed panel object, no result.
        /// </summary>
        public void SystemVoid(ModePanel obj)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.Push(luaState, obj);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// The parameter is typed object, so PushAny is used; it chooses the Lua representation
        /// from the value's runtime type, not from the declared type.
        /// </summary>
        public void SystemVoid(object self)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            // Becomes the first Lua parameter, which is the slot Lua's colon-call syntax uses for
            // self.
            translator.PushAny(luaState, self);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// Zero arguments, one result: after a successful pcall the single result replaces the
        /// function slot, so it sits at oldTop + 1.
        /// </summary>
        public APP APP()
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            // Requesting exactly 1 result makes Lua pad with nil when the function returns nothing
            // and drop any extra return values.
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 0, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            // Read before the reset, because after lua_settop the slot at oldTop + 1 is gone. The
            // direct cast passes a null result through but throws InvalidCastException for a
            // non-null value of another type.
            APP result = (APP) translator.GetObject(luaState, oldTop + 1, typeof(APP));
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// Same zero-argument, one-result shape as APP(), converting the result to DebugTrace with
        /// the same cast rules.
        /// </summary>
        public DebugTrace DebugTrace()
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 0, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            DebugTrace result = (DebugTrace) translator.GetObject(luaState, oldTop + 1, typeof(DebugTrace));
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// Two object arguments, each converted by runtime type through PushAny, and no result.
        /// </summary>
        public void SystemVoid(object t, object tag)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, t);
            translator.PushAny(luaState, tag);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 2, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// Vector3 uses dedicated translator push and get paths instead of the generic object
        /// route, in both directions.
        /// </summary>
        public Vector3 UnityEngineVector3(Vector3 pos)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushUnityEngineVector3(luaState, pos);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            // Gives result a defined value; translator.Get then fills it through its out
            // parameter.
            Vector3 result = new Vector3();
            // Reads the single result at oldTop + 1 before the stack is reset.
            translator.Get(luaState, oldTop + 1, out result);
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// Three arguments: two objects through PushAny, then a uint, with one Variant result
        /// converted through GetObject.
        /// </summary>
        public Variant CrossVariant(object ary, object keyName, uint type)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, ary);
            translator.PushAny(luaState, keyName);
            LuaDLL.Lua.xlua_pushuint(luaState, type);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 3, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            Variant result = (Variant) translator.GetObject(luaState, oldTop + 1, typeof(Variant));
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// Variable arity: each element of vals becomes its own Lua argument in array order, and no
        /// table is built.
        /// </summary>
        public Variant CrossVariant(object[] vals)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            for (int index = 0; index < vals.Length; index++)
            {
                translator.PushAny(luaState, vals[index]);
            }
            // The argument count follows the array length. Example: three elements give nargs 3
            // with the function at oldTop + 1 and the arguments at oldTop + 2 to oldTop + 4; an
            // empty array calls the function with no arguments.
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 0 + vals.Length, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            // Whatever the argument count, the one requested result always lands at oldTop + 1,
            // because pcall removes the function and all of its arguments.
            Variant result = (Variant) translator.GetObject(luaState, oldTop + 1, typeof(Variant));
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// One object argument, one string result read with lua_tostring.
        /// </summary>
        public string SystemString(object data)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, data);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            // Lua's tostring conversion also accepts numbers, so a Lua result of 42 comes back as
            // the string "42".
            string result = LuaDLL.Lua.lua_tostring(luaState, oldTop + 1);
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// Three object arguments in self, data, show order, with one string result.
        /// </summary>
        public string SystemString(object self, object data, object show)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, self);
            translator.PushAny(luaState, data);
            translator.PushAny(luaState, show);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 3, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            string result = LuaDLL.Lua.lua_tostring(luaState, oldTop + 1);
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// Four arguments that mix PushAny objects with two uints pushed directly, and a uint
        /// result read with xlua_touint.
        /// </summary>
        public uint SystemUInt32(object self, uint clangld, uint clangyb, object data)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, self);
            LuaDLL.Lua.xlua_pushuint(luaState, clangld);
            LuaDLL.Lua.xlua_pushuint(luaState, clangyb);
            translator.PushAny(luaState, data);
            // 4 counts self, the two uints and data; the uints keep their positions as the second
            // and third Lua parameters.
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 4, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            uint result = LuaDLL.Lua.xlua_touint(luaState, oldTop + 1);
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// Two object arguments, one Variant result through GetObject and a direct cast.
        /// </summary>
        public Variant CrossVariant(object self, object tmchks)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, self);
            translator.PushAny(luaState, tmchks);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 2, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            Variant result = (Variant) translator.GetObject(luaState, oldTop + 1, typeof(Variant));
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// One object argument, one Variant result.
        /// </summary>
        public Variant CrossVariant(object date)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, date);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            Variant result = (Variant) translator.GetObject(luaState, oldTop + 1, typeof(Variant));
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// One integer argument and a numeric result that is narrowed to float.
        /// </summary>
        public float SystemSingle(int ori)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            LuaDLL.Lua.xlua_pushinteger(luaState, ori);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            // lua_tonumber yields a double that is cast to float. Under Lua's conversion rules a
            // numeric string such as "2.5" gives 2.5, while nil or a table gives 0, so a missing
            // return value comes back as 0f.
            float result = (float) LuaDLL.Lua.lua_tonumber(luaState, oldTop + 1);
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// Zero arguments, one numeric result, narrowed to float the same way.
        /// </summary>
        public float SystemSingle()
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 0, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            float result = (float) LuaDLL.Lua.lua_tonumber(luaState, oldTop + 1);
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// Two integers in startIndex, endIndex order, and an integer result read with
        /// xlua_tointeger.
        /// </summary>
        public int SystemInt32(int startIndex, int endIndex)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            LuaDLL.Lua.xlua_pushinteger(luaState, startIndex);
            LuaDLL.Lua.xlua_pushinteger(luaState, endIndex);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 2, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            int result = LuaDLL.Lua.xlua_tointeger(luaState, oldTop + 1);
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// self first, then a uint, then a callback object, with no result. Only the numeric
        /// argument bypasses PushAny.
        /// </summary>
        public void SystemVoid(object self, uint tp, object cb)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, self);
            LuaDLL.Lua.xlua_pushuint(luaState, tp);
            translator.PushAny(luaState, cb);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 3, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// Like the previous overload with an extra uint; both uints are pushed directly, between
        /// self and cb.
        /// </summary>
        public void SystemVoid(object self, uint tp, uint cid, object cb)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, self);
            LuaDLL.Lua.xlua_pushuint(luaState, tp);
            LuaDLL.Lua.xlua_pushuint(luaState, cid);
            translator.PushAny(luaState, cb);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 4, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// Five arguments: three objects, a uint, then the callback last. The 5 given to lua_pcall
        /// must match these five pushes.
        /// </summary>
        public void SystemVoid(object self, object cardid, object cardname, uint cid, object cb)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, self);
            translator.PushAny(luaState, cardid);
            translator.PushAny(luaState, cardname);
            LuaDLL.Lua.xlua_pushuint(luaState, cid);
            translator.PushAny(luaState, cb);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 5, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// Three object arguments in self, param, cb order, and no result.
        /// </summary>
        public void SystemVoid(object self, object param, object cb)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, self);
            translator.PushAny(luaState, param);
            translator.PushAny(luaState, cb);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 3, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// Ten positional arguments. The three bools are pushed as Lua booleans in between the
        /// PushAny values, so the Lua function's parameter list must follow exactly this order.
        /// </summary>
        public IEnumerator<WWW> SystemCollectionsGenericIEnumerator_1UnityEngineWWW(object self, object query, object param, object cb, object rcvDataFmt, bool needUid, bool rcvJSONHandler, object url, bool needSid, object failCb)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, self);
            translator.PushAny(luaState, query);
            translator.PushAny(luaState, param);
            translator.PushAny(luaState, cb);
            translator.PushAny(luaState, rcvDataFmt);
            LuaDLL.Lua.lua_pushboolean(luaState, needUid);
            LuaDLL.Lua.lua_pushboolean(luaState, rcvJSONHandler);
            translator.PushAny(luaState, url);
            LuaDLL.Lua.lua_pushboolean(luaState, needSid);
            translator.PushAny(luaState, failCb);
            // 10 matches the ten pushes; from an empty stack the arguments occupy slots 3 to 12,
            // and the single result still lands at oldTop + 1.
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 10, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            // The result is converted to an IEnumerator of WWW through GetObject and cast before
            // the stack is reset.
            IEnumerator<WWW> result = (IEnumerator<WWW>) translator.GetObject(luaState, oldTop + 1, typeof(IEnumerator<WWW>));
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// A seven-argument variant of the overload above, with no param, url or needSid; it keeps
        /// the same relative order of the remaining arguments.
        /// </summary>
        public IEnumerator<WWW> SystemCollectionsGenericIEnumerator_1UnityEngineWWW(object self, object query, object cb, object rcvDataFmt, bool needUid, bool rcvJSONHandler, object failCb)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, self);
            translator.PushAny(luaState, query);
            translator.PushAny(luaState, cb);
            translator.PushAny(luaState, rcvDataFmt);
            LuaDLL.Lua.lua_pushboolean(luaState, needUid);
            LuaDLL.Lua.lua_pushboolean(luaState, rcvJSONHandler);
            translator.PushAny(luaState, failCb);
            // 7 counts self, query, cb, rcvDataFmt, the two booleans and failCb.
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 7, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            IEnumerator<WWW> result = (IEnumerator<WWW>) translator.GetObject(luaState, oldTop + 1, typeof(IEnumerator<WWW>));
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// A uint first, then an object through PushAny, and no result.
        /// </summary>
        public void SystemVoid(uint type, object info)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            LuaDLL.Lua.xlua_pushuint(luaState, type);
            translator.PushAny(luaState, info);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 2, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// One uint argument and a string result from lua_tostring.
        /// </summary>
        public string SystemString(uint x)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            LuaDLL.Lua.xlua_pushuint(luaState, x);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            string result = LuaDLL.Lua.lua_tostring(luaState, oldTop + 1);
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// raw is always the first Lua argument, and each string in rest follows as its own
        /// argument.
        /// </summary>
        public string SystemString(object raw, string[] rest)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, raw);
            for (int index = 0; index < rest.Length; index++)
            {
                LuaDLL.Lua.lua_pushstring(luaState, rest[index]);
            }
            // Arity is 1 + rest.Length. Example: two strings in rest give nargs 3; an empty rest
            // calls the function with raw alone.
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1 + rest.Length, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            string result = LuaDLL.Lua.lua_tostring(luaState, oldTop + 1);
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// Two object arguments and a boolean result.
        /// </summary>
        public bool SystemBoolean(object path, object content)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, path);
            translator.PushAny(luaState, content);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 2, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            // lua_toboolean follows Lua truthiness: only nil and false give false, so a result of
            // 0 or an empty string reads as true, and a missing return value (padded nil) reads as
            // false.
            bool result = LuaDLL.Lua.lua_toboolean(luaState, oldTop + 1);
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// One object argument and a boolean result under the same Lua truthiness rule.
        /// </summary>
        public bool SystemBoolean(object self)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, self);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 1, 1, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            bool result = LuaDLL.Lua.lua_toboolean(luaState, oldTop + 1);
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
            return result;
        }

        /// <summary>
        /// An object then an integer, with no result; the integer goes through xlua_pushinteger.
        /// </summary>
        public void SystemVoid(object self, int num)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, self);
            LuaDLL.Lua.xlua_pushinteger(luaState, num);
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 2, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }

        /// <summary>
        /// Four arguments of four kinds: an object via PushAny, an int via xlua_pushinteger, a
        /// Color via the translator's dedicated push, and a float widened by lua_pushnumber.
        /// </summary>
        public void SystemVoid(object self, int obj, Color c, float stayDuration)
        {
            IntPtr luaState = this.luaEnv.L;
            int oldTop = LuaDLL.Lua.load_error_func(luaState, this.errorFuncRef);
            ObjectTranslator translator = this.luaEnv.translator;
            LuaDLL.Lua.lua_getref(luaState, this.luaReference);
            translator.PushAny(luaState, self);
            LuaDLL.Lua.xlua_pushinteger(luaState, obj);
            translator.PushUnityEngineColor(luaState, c);
            LuaDLL.Lua.lua_pushnumber(luaState, stayDuration);
            // 4 counts self, obj, c and stayDuration; Color occupies a single argument slot,
            // whatever Lua value the translator builds for it.
            int errFunc = LuaDLL.Lua.lua_pcall(luaState, 4, 0, oldTop);
            if (errFunc != 0)
            {
                this.luaEnv.ThrowExceptionFromError(oldTop - 1);
            }
            LuaDLL.Lua.lua_settop(luaState, oldTop - 1);
        }
    }
}

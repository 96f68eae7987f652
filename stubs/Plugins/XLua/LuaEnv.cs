// Stand-in for xLua's LuaEnv: one Lua 5.4 state (KeraLua), its ObjectTranslator, the error handler the bridges use,
// the generated initers (wrap loaders), DoString, and the release of references dropped by the .NET GC.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using LuaAPI = XLua.LuaDLL.Lua;
using KLua = KeraLua.Lua;

namespace XLua
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
        public LuaException(string message, Exception inner) : base(message, inner) { }
    }

    public class LuaEnv : IDisposable
    {
        public IntPtr L;
        public ObjectTranslator translator;
        /// <summary>Registry reference of the error handler (adds a traceback to string errors).</summary>
        public int errorFuncRef;
        public LuaTable Global { get; private set; }

        internal KLua lua;
        bool disposed;
        readonly object pendingLock = new object();
        readonly List<int> pendingUnrefs = new List<int>();

        static readonly List<Action<LuaEnv, ObjectTranslator>> initers = new List<Action<LuaEnv, ObjectTranslator>>();

        /// <summary>Adds code run by every new LuaEnv (the generated XLua_Gen_Initer_Register__ registers its wraps so).</summary>
        public static void AddIniter(Action<LuaEnv, ObjectTranslator> initer)
        {
            lock (initers) initers.Add(initer);
        }

        public LuaEnv()
        {
            lua = new KLua(true);
            lua.Encoding = Encoding.UTF8;
            L = lua.Handle;
            translator = new ObjectTranslator(this, L);
            ObjectTranslatorPool.Instance.Add(L, translator);
            translator.Init();
            errorFuncRef = translator.RefHelper(lua, "errfunc");
            lua.PushGlobalTable();
            Global = new LuaTable(lua.Ref(KeraLua.LuaRegistry.Index), this);

            // the generated initer registers itself from its static constructor
            Type gen = typeof(LuaEnv).Assembly.GetType("CSObjectWrap.XLua_Gen_Initer_Register__")
                ?? typeof(LuaEnv).Assembly.GetType("XLua.CSObjectWrap.XLua_Gen_Initer_Register__");
            if (gen != null) RuntimeHelpers.RunClassConstructor(gen.TypeHandle);
            Action<LuaEnv, ObjectTranslator>[] all;
            lock (initers) all = initers.ToArray();
            foreach (Action<LuaEnv, ObjectTranslator> init in all) init(this, translator);
        }

        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            return DoString(Encoding.UTF8.GetBytes(chunk), chunkName, env);
        }

        /// <summary>Runs a chunk; returns its results (null when none); a Lua error is thrown as LuaException.</summary>
        public object[] DoString(byte[] chunk, string chunkName = "chunk", LuaTable env = null)
        {
            CheckAlive();
            ReleasePending();
            int oldTop = lua.GetTop();
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            if (lua.LoadBuffer(chunk, chunkName) == KeraLua.LuaStatus.OK)
            {
                if (env != null)
                {
                    env.push(L);
                    if (lua.SetUpValue(-2, 1) == null) lua.Pop(1);
                }
                if (lua.PCall(0, LuaAPI.LUA_MULTRET, errFunc) == KeraLua.LuaStatus.OK)
                {
                    lua.Remove(errFunc);
                    return PopValues(oldTop);
                }
            }
            ThrowExceptionFromError(oldTop);
            return null;
        }

        internal object[] PopValues(int oldTop)
        {
            int top = lua.GetTop();
            if (top <= oldTop) { lua.SetTop(oldTop); return null; }
            object[] r = new object[top - oldTop];
            for (int i = 0; i < r.Length; i++) r[i] = translator.GetObject(L, oldTop + 1 + i, typeof(object));
            lua.SetTop(oldTop);
            return r;
        }

        /// <summary>Takes the error value on top of the stack, resets the stack to oldTop and throws it as LuaException
        /// (a C# exception raised inside a C# function called from Lua is the InnerException).</summary>
        public void ThrowExceptionFromError(int oldTop)
        {
            object err = translator.GetObject(L, -1, typeof(object));
            LuaAPI.lua_settop(L, oldTop);
            Exception ex = err as Exception;
            if (ex != null) throw new LuaException("c# exception:" + ex.Message, ex);
            throw new LuaException(err == null ? "unknown Lua error" : err.ToString());
        }

        internal void EnqueueUnref(int reference)
        {
            lock (pendingLock) pendingUnrefs.Add(reference);
        }

        void ReleasePending()
        {
            int[] refs;
            lock (pendingLock)
            {
                if (pendingUnrefs.Count == 0) return;
                refs = pendingUnrefs.ToArray();
                pendingUnrefs.Clear();
            }
            foreach (int r in refs) lua.Unref(KeraLua.LuaRegistry.Index, r);
        }

        internal bool IsDisposed { get { return disposed; } }

        void CheckAlive()
        {
            if (disposed) throw new InvalidOperationException("LuaEnv disposed");
        }

        /// <summary>Called each frame by the game: releases references the .NET GC dropped.</summary>
        public void Tick()
        {
            if (!disposed) ReleasePending();
        }

        /// <summary>One step of the Lua collector.</summary>
        public void GC()
        {
            if (disposed) return;
            ReleasePending();
            lua.GarbageCollector(KeraLua.LuaGC.Step, 0);
        }

        public void FullGc()
        {
            if (disposed) return;
            ReleasePending();
            lua.GarbageCollector(KeraLua.LuaGC.Collect, 0);
        }

        /// <summary>Memory in use by Lua, in KB.</summary>
        public int Memory { get { return disposed ? 0 : lua.GarbageCollector(KeraLua.LuaGC.Count, 0); } }

        public void Dispose()
        {
            if (disposed) return;
            lua.Close();
            ObjectTranslatorPool.Instance.Remove(L);
            translator.Release();
            disposed = true;
            L = IntPtr.Zero;
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>A Lua value held from C# by a registry reference.</summary>
    public abstract class LuaBase : IDisposable
    {
        protected bool disposed;
        protected readonly int luaReference;
        protected readonly LuaEnv luaEnv;

        protected LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
        }

        ~LuaBase() { Dispose(false); }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposeManagedResources)
        {
            if (disposed) return;
            disposed = true;
            if (luaEnv == null || luaEnv.IsDisposed) return;
            // a finalizer runs on another thread: the release waits for the next Tick/DoString
            if (disposeManagedResources) luaEnv.lua.Unref(KeraLua.LuaRegistry.Index, luaReference);
            else luaEnv.EnqueueUnref(luaReference);
        }

        internal void push(IntPtr L) { LuaAPI.lua_getref(L, luaReference); }

        public override bool Equals(object o)
        {
            LuaBase other = o as LuaBase;
            if (other == null || other.luaEnv != luaEnv || luaEnv.IsDisposed) return false;
            IntPtr L = luaEnv.L;
            push(L);
            other.push(L);
            bool eq = LuaAPI.S(L).RawEqual(-1, -2);
            LuaAPI.lua_pop(L, 2);
            return eq;
        }

        public override int GetHashCode() { return luaReference; }
    }

    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

        /// <summary>t[key] (metamethods apply), converted to T.</summary>
        public T Get<T>(string key)
        {
            IntPtr L = luaEnv.L;
            KLua s = LuaAPI.S(L);
            int oldTop = s.GetTop();
            luaEnv.translator.GetHelper(s, "get");
            push(L);
            s.PushString(key);
            if (s.PCall(2, 1, 0) != KeraLua.LuaStatus.OK) luaEnv.ThrowExceptionFromError(oldTop);
            T v;
            luaEnv.translator.Get(L, -1, out v);
            s.SetTop(oldTop);
            return v;
        }

        /// <summary>t[key] = value (metamethods apply).</summary>
        public void Set<T>(string key, T value)
        {
            IntPtr L = luaEnv.L;
            KLua s = LuaAPI.S(L);
            int oldTop = s.GetTop();
            luaEnv.translator.GetHelper(s, "set");
            push(L);
            s.PushString(key);
            luaEnv.translator.PushAny(L, value);
            if (s.PCall(3, 0, 0) != KeraLua.LuaStatus.OK) luaEnv.ThrowExceptionFromError(oldTop);
            s.SetTop(oldTop);
        }

        public int Length
        {
            get
            {
                IntPtr L = luaEnv.L;
                push(L);
                int n = LuaAPI.lua_objlen(L, -1);
                LuaAPI.lua_pop(L, 1);
                return n;
            }
        }

        public override string ToString() { return "table :" + luaReference; }
    }

    public class LuaFunction : LuaBase
    {
        public LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

        /// <summary>Calls the function; returns its results (null when none); a Lua error is thrown as LuaException.</summary>
        public object[] Call(params object[] args)
        {
            IntPtr L = luaEnv.L;
            ObjectTranslator translator = luaEnv.translator;
            int oldTop = LuaAPI.lua_gettop(L);
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            push(L);
            int n = args == null ? 0 : args.Length;
            LuaAPI.lua_checkstack(L, n + 2);
            for (int i = 0; i < n; i++) translator.PushAny(L, args[i]);
            if (LuaAPI.lua_pcall(L, n, LuaAPI.LUA_MULTRET, errFunc) != 0) luaEnv.ThrowExceptionFromError(oldTop);
            LuaAPI.lua_remove(L, errFunc);
            return luaEnv.PopValues(oldTop);
        }

        /// <summary>The function as a delegate of type T (through a DelegateBridge).</summary>
        public T Cast<T>() where T : class
        {
            IntPtr L = luaEnv.L;
            push(L);
            T d = luaEnv.translator.GetObject(L, -1, typeof(T)) as T;
            LuaAPI.lua_pop(L, 1);
            return d;
        }

        public override string ToString() { return "function :" + luaReference; }
    }
}

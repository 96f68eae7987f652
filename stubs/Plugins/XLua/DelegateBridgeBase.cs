// Stand-in for xLua's DelegateBridgeBase: the base of the generated XLua.DelegateBridge (a Lua function held by
// reference; its generated methods call it), and the making of typed C# delegates over such a function.
using System;
using System.Linq.Expressions;
using System.Reflection;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public abstract class DelegateBridgeBase : LuaBase
    {
        protected int errorFuncRef;

        protected DelegateBridgeBase(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
            errorFuncRef = luaenv.errorFuncRef;
        }

        /// <summary>A delegate of type over this bridge's Lua function: one of the bridge's own (generated) methods when one
        /// has exactly the delegate's signature, else a general call converting arguments and result.</summary>
        public virtual Delegate GetDelegateByType(Type type)
        {
            MethodInfo invoke = type.GetMethod("Invoke");
            ParameterInfo[] dps = invoke.GetParameters();
            foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (m.ReturnType != invoke.ReturnType || m.IsGenericMethodDefinition) continue;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length != dps.Length) continue;
                bool same = true;
                for (int i = 0; i < ps.Length && same; i++)
                    same = ps[i].ParameterType == dps[i].ParameterType && ps[i].IsOut == dps[i].IsOut;
                if (!same) continue;
                Delegate d = Delegate.CreateDelegate(type, this, m, false);
                if (d != null) return d;
            }
            ParameterExpression[] pars = new ParameterExpression[dps.Length];
            Expression[] boxed = new Expression[dps.Length];
            for (int i = 0; i < dps.Length; i++)
            {
                if (dps[i].ParameterType.IsByRef)
                    throw new NotSupportedException("delegate " + type.Name + " has a ref/out parameter and no bridge method of its signature");
                pars[i] = Expression.Parameter(dps[i].ParameterType, dps[i].Name);
                boxed[i] = Expression.Convert(pars[i], typeof(object));
            }
            MethodInfo call = typeof(DelegateBridgeBase).GetMethod("InvokeLua", BindingFlags.NonPublic | BindingFlags.Instance);
            Expression body = Expression.Call(Expression.Constant(this), call,
                Expression.NewArrayInit(typeof(object), boxed), Expression.Constant(invoke.ReturnType, typeof(Type)));
            if (invoke.ReturnType != typeof(void)) body = Expression.Convert(body, invoke.ReturnType);
            return Expression.Lambda(type, body, pars).Compile();
        }

        internal object InvokeLua(object[] args, Type returnType)
        {
            IntPtr L = luaEnv.L;
            ObjectTranslator translator = luaEnv.translator;
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.lua_checkstack(L, args.Length + 2);
            foreach (object a in args) translator.PushAny(L, a);
            bool hasResult = returnType != typeof(void);
            if (LuaAPI.lua_pcall(L, args.Length, hasResult ? 1 : 0, errFunc) != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            object r = hasResult ? translator.GetObject(L, errFunc + 1, returnType) : null;
            LuaAPI.lua_settop(L, errFunc - 1);
            return r;
        }
    }

    /// <summary>The bridge used when the generated XLua.DelegateBridge is not compiled in.</summary>
    internal class LuaDelegateBridge : DelegateBridgeBase
    {
        public LuaDelegateBridge(int reference, LuaEnv luaenv) : base(reference, luaenv) { }
    }
}

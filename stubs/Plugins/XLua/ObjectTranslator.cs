// Stand-in for xLua's ObjectTranslator and ObjectTranslatorPool: C# objects go to Lua as userdata handles (metatable from a
// registered wrap, else built by reflection) and Lua values come back converted to the C# type asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using KLua = KeraLua.Lua;
using KType = KeraLua.LuaType;

namespace XLua
{
    public class ObjectTranslatorPool
    {
        static readonly ObjectTranslatorPool instance = new ObjectTranslatorPool();
        public static ObjectTranslatorPool Instance { get { return instance; } }

        readonly Dictionary<IntPtr, ObjectTranslator> translators = new Dictionary<IntPtr, ObjectTranslator>();
        ObjectTranslator last;

        public void Add(IntPtr L, ObjectTranslator translator) { translators[L] = translator; last = translator; }

        /// <summary>The translator of the state L, or of the main state when L is a coroutine's thread.</summary>
        public ObjectTranslator Find(IntPtr L)
        {
            ObjectTranslator t;
            if (translators.TryGetValue(L, out t)) return t;
            KLua main = KLua.FromIntPtr(L).MainThread;
            if (main != null && translators.TryGetValue(main.Handle, out t)) return t;
            return last;
        }

        public void Remove(IntPtr L)
        {
            ObjectTranslator t;
            if (!translators.TryGetValue(L, out t)) return;
            translators.Remove(L);
            if (last == t)
            {
                last = null;
                foreach (ObjectTranslator other in translators.Values) last = other;
            }
        }
    }

    public partial class ObjectTranslator
    {
        internal readonly LuaEnv luaEnv;
        internal readonly IntPtr L;

        readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        readonly Dictionary<object, int> reverseMap = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        int nextIndex = 1;

        readonly Dictionary<Type, Action<IntPtr>> loaders = new Dictionary<Type, Action<IntPtr>>();
        readonly Dictionary<Type, int> metaRefs = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        // the delegates native Lua holds function pointers to
        readonly List<Delegate> keepAlive = new List<Delegate>();

        int helpersRef, wrapRef, cacheRef;
        int gcRef, eqRef, tostringRef, lenRef, callRef, getRef, setRef;

        public ObjectTranslator(LuaEnv luaenv, IntPtr L)
        {
            luaEnv = luaenv;
            this.L = L;
        }

        static KLua S(IntPtr L) { return KLua.FromIntPtr(L); }

        // Lua side of the runtime: the guard of C# functions, the error handler, and the __index/__newindex builders.
        const string Bootstrap = @"
local H = {}
local error, type, rawset, setmetatable, tostring, traceback = error, type, rawset, setmetatable, tostring, debug.traceback
local function check(ok, ...)
  if ok then return ... end
  error((...), 2)
end
function H.wrap(f) return function(...) return check(f(...)) end end
function H.errfunc(e) if type(e) == 'string' then return traceback(e, 2) end return e end
function H.objmeta(meta, methods, getters, setters, indexer, newindexer, fallget, fallset)
  meta.__index = function(o, k)
    local v = methods[k]; if v ~= nil then return v end
    local g = getters[k]; if g ~= nil then return g(o) end
    if indexer then local ok, r = indexer(o, k); if ok then return r end end
    local r, c = fallget(o, k); if c then methods[k] = r end
    return r
  end
  meta.__newindex = function(o, k, v)
    local s = setters[k]; if s ~= nil then s(o, v) return end
    if newindexer and newindexer(o, k, v) then return end
    fallset(o, k, v)
  end
end
function H.clsmeta(cls, meta, getters, setters, fallget, fallset)
  meta.__index = function(t, k)
    local g = getters[k]; if g ~= nil then return g() end
    local r, c = fallget(t, k); if c then rawset(t, k, r) end
    return r
  end
  meta.__newindex = function(t, k, v)
    local s = setters[k]; if s ~= nil then s(v) return end
    fallset(t, k, v)
  end
  setmetatable(cls, meta)
end
function H.makecs(import)
  local function ns(prefix)
    return setmetatable({}, {__index = function(t, k)
      if type(k) ~= 'string' then return nil end
      local full = prefix and (prefix .. '.' .. k) or k
      local v = import(full)
      if v == nil then v = ns(full) end
      rawset(t, k, v)
      return v
    end})
  end
  return ns(nil)
end
function H.typeof(cls) return cls.UnderlyingSystemType end
function H.get(t, k) return t[k] end
function H.set(t, k, v) t[k] = v end
return H
";

        internal void Init()
        {
            KLua s = S(L);
            if (s.LoadString(Bootstrap, "xlua_runtime") != KeraLua.LuaStatus.OK || s.PCall(0, 1, 0) != KeraLua.LuaStatus.OK)
                throw new LuaException("xLua runtime failed to start: " + s.ToString(-1, false));
            helpersRef = s.Ref(KeraLua.LuaRegistry.Index);
            wrapRef = RefHelper(s, "wrap");
            // handle index -> userdata, weak values: the same C# object keeps one userdata while Lua holds it
            s.NewTable();
            s.NewTable();
            s.PushString("v");
            s.SetField(-2, "__mode");
            s.SetMetaTable(-2);
            cacheRef = s.Ref(KeraLua.LuaRegistry.Index);
            gcRef = RefCS(L, Collect);
            eqRef = RefCS(L, Equal);
            tostringRef = RefCS(L, ToStringMeta);
            lenRef = RefCS(L, Length);
            callRef = RefCS(L, CallDelegate);
            getRef = RefCS(L, ReflectionGet);
            setRef = RefCS(L, ReflectionSet);

            GetHelper(s, "makecs");
            PushCSFunction(L, Import, 0);
            Call(s, 1, 1);
            s.SetGlobal("CS");
            GetHelper(s, "typeof");
            s.SetGlobal("typeof");
        }

        internal int RefHelper(KLua s, string name)
        {
            GetHelper(s, name);
            return s.Ref(KeraLua.LuaRegistry.Index);
        }

        internal void GetHelper(KLua s, string name)
        {
            s.RawGetInteger(KeraLua.LuaRegistry.Index, helpersRef);
            s.GetField(-1, name);
            s.Remove(-2);
        }

        static void Call(KLua s, int nargs, int nresults)
        {
            if (s.PCall(nargs, nresults, 0) != KeraLua.LuaStatus.OK)
            {
                string msg = s.ToString(-1, false);
                s.Pop(1);
                throw new LuaException(msg);
            }
        }

        int RefCS(IntPtr L, lua_CSFunction f)
        {
            PushCSFunction(L, f, 0);
            return S(L).Ref(KeraLua.LuaRegistry.Index);
        }

        /// <summary>Pushes f (closing over n upvalues from the stack) as a Lua function. A C# exception thrown by f, or an
        /// error raised with luaL_error/lua_error, becomes a Lua error, raised in Lua code rather than across C# frames.</summary>
        public void PushCSFunction(IntPtr L, lua_CSFunction f, int n)
        {
            KLua s = S(L);
            KeraLua.LuaFunction guarded = delegate (IntPtr l)
            {
                KLua st = KLua.FromIntPtr(l);
                int top = st.GetTop();
                int results;
                try
                {
                    results = f(l);
                }
                catch (Exception e)
                {
                    Exception inner = (e is System.Reflection.TargetInvocationException && e.InnerException != null) ? e.InnerException : e;
                    st.SetTop(top);
                    PushAny(l, inner);
                    results = -1;
                }
                st.CheckStack(2);
                if (results < 0)
                {
                    st.PushBoolean(false);
                    st.Insert(-2);
                    return 2;
                }
                st.PushBoolean(true);
                st.Insert(-(results + 1));
                return results + 1;
            };
            keepAlive.Add(guarded);
            s.PushCClosure(guarded, n);
            s.RawGetInteger(KeraLua.LuaRegistry.Index, wrapRef);
            s.Insert(-2);
            Call(s, 1, 1);
        }

        // ---------------------------------------------------------------- wraps

        /// <summary>Registers the generated wrap of type; it runs the first time Lua meets the type.</summary>
        public void DelayWrapLoader(Type type, Action<IntPtr> loader) { loaders[type] = loader; }

        void RunLoader(IntPtr L, Type type)
        {
            Action<IntPtr> loader;
            if (loaders.TryGetValue(type, out loader))
            {
                loaders.Remove(type);
                loader(L);
            }
        }

        /// <summary>Stack: [meta][methods][getters][setters] -> builds the type's metatable, pops the four.</summary>
        internal void EndObjectMeta(IntPtr L, Type type, lua_CSFunction csIndexer, lua_CSFunction csNewIndexer)
        {
            KLua s = S(L);
            int top = s.GetTop();
            int meta = top - 3;
            SetMetaDefault(s, meta, "__gc", gcRef);
            SetMetaDefault(s, meta, "__eq", eqRef);
            SetMetaDefault(s, meta, "__tostring", tostringRef);
            SetMetaDefault(s, meta, "__len", lenRef);
            if (typeof(Delegate).IsAssignableFrom(type)) SetMetaDefault(s, meta, "__call", callRef);
            s.PushBoolean(true);
            s.SetField(meta, "__csobj");
            s.PushString(type.FullName ?? type.Name);
            s.SetField(meta, "__name");

            GetHelper(s, "objmeta");
            for (int i = meta; i <= top; i++) s.PushCopy(i);
            if (csIndexer != null) PushCSFunction(L, csIndexer, 0); else s.PushNil();
            if (csNewIndexer != null) PushCSFunction(L, csNewIndexer, 0); else s.PushNil();
            s.RawGetInteger(KeraLua.LuaRegistry.Index, getRef);
            s.RawGetInteger(KeraLua.LuaRegistry.Index, setRef);
            Call(s, 8, 0);

            s.PushCopy(meta);
            metaRefs[type] = s.Ref(KeraLua.LuaRegistry.Index);
            s.SetTop(top - 4);
        }

        static void SetMetaDefault(KLua s, int meta, string name, int reference)
        {
            s.PushString(name);
            if (s.RawGet(meta) == KType.Nil)
            {
                s.Pop(1);
                s.RawGetInteger(KeraLua.LuaRegistry.Index, reference);
                s.SetField(meta, name);
            }
            else s.Pop(1);
        }

        /// <summary>Stack: [cls][meta][getters][setters] -> makes the class table, pops the four.</summary>
        internal void EndClassTable(IntPtr L, Type type)
        {
            KLua s = S(L);
            int top = s.GetTop();
            int cls = top - 3, meta = top - 2;
            Type t = type;
            s.PushString("__call");
            if (s.RawGet(meta) == KType.Nil)
            {
                s.Pop(1);
                PushCSFunction(L, delegate (IntPtr l) { return Construct(l, t); }, 0);
                s.SetField(meta, "__call");
            }
            else s.Pop(1);
            s.PushString("UnderlyingSystemType");
            if (s.RawGet(cls) == KType.Nil)
            {
                s.Pop(1);
                s.PushString("UnderlyingSystemType");
                PushAny(L, type);
                s.RawSet(cls);
            }
            else s.Pop(1);

            GetHelper(s, "clsmeta");
            for (int i = cls; i <= top; i++) s.PushCopy(i);
            PushCSFunction(L, delegate (IntPtr l) { return StaticGet(l, t); }, 0);
            PushCSFunction(L, delegate (IntPtr l) { return StaticSet(l, t); }, 0);
            Call(s, 6, 0);

            s.PushCopy(cls);
            classRefs[type] = s.Ref(KeraLua.LuaRegistry.Index);
            s.SetTop(top - 4);
        }

        void PushTypeMeta(KLua s, IntPtr L, Type type)
        {
            int r;
            if (!metaRefs.TryGetValue(type, out r))
            {
                RunLoader(L, type);
                if (!metaRefs.TryGetValue(type, out r))
                {
                    for (int i = 0; i < 4; i++) s.NewTable();
                    EndObjectMeta(L, type, null, null);
                    r = metaRefs[type];
                }
            }
            s.RawGetInteger(KeraLua.LuaRegistry.Index, r);
        }

        /// <summary>Pushes the class table of type (what CS.Namespace.Type gives in Lua).</summary>
        public void PushClassTable(IntPtr L, Type type)
        {
            KLua s = S(L);
            int r;
            if (!classRefs.TryGetValue(type, out r))
            {
                RunLoader(L, type);
                if (!classRefs.TryGetValue(type, out r))
                {
                    for (int i = 0; i < 4; i++) s.NewTable();
                    EndClassTable(L, type);
                    r = classRefs[type];
                }
            }
            s.RawGetInteger(KeraLua.LuaRegistry.Index, r);
        }

        // ---------------------------------------------------------------- C# -> Lua

        public void Push(IntPtr L, object o) { PushAny(L, o); }

        public void PushByType<T>(IntPtr L, T v) { PushAny(L, v); }

        public void PushUnityEngineVector2(IntPtr L, UnityEngine.Vector2 v) { PushObject(L, v); }
        public void PushUnityEngineVector3(IntPtr L, UnityEngine.Vector3 v) { PushObject(L, v); }
        public void PushUnityEngineVector4(IntPtr L, UnityEngine.Vector4 v) { PushObject(L, v); }
        public void PushUnityEngineQuaternion(IntPtr L, UnityEngine.Quaternion v) { PushObject(L, v); }
        public void PushUnityEngineColor(IntPtr L, UnityEngine.Color v) { PushObject(L, v); }

        /// <summary>nil, boolean, number and string go as Lua values, byte[] as a Lua string, LuaTable/LuaFunction as
        /// what they reference; any other object (enums and structs included) as a userdata handle.</summary>
        public void PushAny(IntPtr L, object o)
        {
            KLua s = S(L);
            if (o == null) { s.PushNil(); return; }
            if (o is Enum) { PushObject(L, o); return; }
            switch (Type.GetTypeCode(o.GetType()))
            {
                case TypeCode.Boolean: s.PushBoolean((bool)o); return;
                case TypeCode.String: s.PushString((string)o); return;
                case TypeCode.Char:
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64: s.PushInteger(Convert.ToInt64(o)); return;
                case TypeCode.UInt64: s.PushInteger(unchecked((long)(ulong)o)); return;
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal: s.PushNumber(Convert.ToDouble(o)); return;
            }
            byte[] bytes = o as byte[];
            if (bytes != null) { s.PushBuffer(bytes); return; }
            if (o is IntPtr) { s.PushLightUserData((IntPtr)o); return; }
            LuaBase lb = o as LuaBase;
            if (lb != null) { lb.push(L); return; }
            PushObject(L, o);
        }

        void PushObject(IntPtr L, object o)
        {
            KLua s = S(L);
            bool isRef = !o.GetType().IsValueType;
            int index;
            if (isRef && reverseMap.TryGetValue(o, out index))
            {
                s.RawGetInteger(KeraLua.LuaRegistry.Index, cacheRef);
                if (s.RawGetInteger(-1, index) == KType.UserData)
                {
                    s.Remove(-2);
                    return;
                }
                s.Pop(2);
                // its userdata is gone but not yet finalized: drop the old handle, its __gc will find nothing
                objects.Remove(index);
                reverseMap.Remove(o);
            }
            index = nextIndex++;
            objects[index] = o;
            if (isRef) reverseMap[o] = index;
            IntPtr p = s.NewUserData(4);
            Marshal.WriteInt32(p, index);
            PushTypeMeta(s, L, o.GetType());
            s.SetMetaTable(-2);
            if (isRef)
            {
                s.RawGetInteger(KeraLua.LuaRegistry.Index, cacheRef);
                s.PushCopy(-2);
                s.RawSetInteger(-2, index);
                s.Pop(1);
            }
        }

        // ---------------------------------------------------------------- Lua -> C#

        /// <summary>The C# object behind the userdata at index, or null.</summary>
        public object FastGetCSObj(IntPtr L, int index) { return ToCSObject(S(L), index); }

        object ToCSObject(KLua s, int index)
        {
            if (s.Type(index) != KType.UserData) return null;
            if (s.GetMetaField(index, "__csobj") == KType.Nil) return null;
            s.Pop(1);
            object o;
            return objects.TryGetValue(Marshal.ReadInt32(s.ToUserData(index)), out o) ? o : null;
        }

        /// <summary>The Lua value at index as the most natural C# value (number: int, long or double; table: LuaTable;
        /// function: LuaFunction; userdata: the C# object).</summary>
        public object GetObject(IntPtr L, int index) { return GetObject(L, index, typeof(object)); }

        public object GetObject(IntPtr L, int index, Type type)
        {
            KLua s = S(L);
            return ToCS(s, L, s.AbsIndex(index), type);
        }

        public void Get<T>(IntPtr L, int index, out T v)
        {
            object o = GetObject(L, index, typeof(T));
            v = o == null ? default(T) : (T)o;
        }

        public T[] GetParams<T>(IntPtr L, int index)
        {
            KLua s = S(L);
            int top = s.GetTop();
            if (index > top) return new T[0];
            T[] r = new T[top - index + 1];
            for (int i = index; i <= top; i++) Get(L, i, out r[i - index]);
            return r;
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class
        {
            return GetObject(L, index, typeof(T)) as T;
        }

        public bool Assignable<T>(IntPtr L, int index) { return Assignable(L, index, typeof(T)); }

        public bool Assignable(IntPtr L, int index, Type type)
        {
            KLua s = S(L);
            return Assignable(s, s.AbsIndex(index), type);
        }

        internal object ToNatural(KLua s, int idx)
        {
            switch (s.Type(idx))
            {
                case KType.Boolean: return s.ToBoolean(idx);
                case KType.Number:
                    if (s.IsInteger(idx))
                    {
                        long v = s.ToInteger(idx);
                        if (v >= int.MinValue && v <= int.MaxValue) return (int)v;
                        return v;
                    }
                    return s.ToNumber(idx);
                case KType.String: return s.ToString(idx, false);
                case KType.LightUserData: return s.ToUserData(idx);
                case KType.UserData: return ToCSObject(s, idx);
                case KType.Table: return new LuaTable(RefAt(s, idx), luaEnv);
                case KType.Function: return new LuaFunction(RefAt(s, idx), luaEnv);
                default: return null;
            }
        }

        static int RefAt(KLua s, int idx)
        {
            s.PushCopy(idx);
            return s.Ref(KeraLua.LuaRegistry.Index);
        }

        static bool IsNumeric(Type t)
        {
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                case TypeCode.Char:
                    return !t.IsEnum;
                default:
                    return false;
            }
        }

        static object ToNumber(KLua s, int idx, Type type)
        {
            bool isInt = s.IsInteger(idx);
            double d = s.ToNumber(idx);
            long l = isInt ? s.ToInteger(idx) : (long)d;
            if (type.IsEnum) return Enum.ToObject(type, l);
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte: return unchecked((sbyte)l);
                case TypeCode.Byte: return unchecked((byte)l);
                case TypeCode.Int16: return unchecked((short)l);
                case TypeCode.UInt16: return unchecked((ushort)l);
                case TypeCode.Char: return unchecked((char)l);
                case TypeCode.Int32: return unchecked((int)l);
                case TypeCode.UInt32: return unchecked((uint)l);
                case TypeCode.Int64: return l;
                case TypeCode.UInt64: return unchecked((ulong)l);
                case TypeCode.Single: return (float)d;
                case TypeCode.Decimal: return isInt ? (decimal)l : (decimal)d;
                default: return d;
            }
        }

        static bool IsDelegateType(Type t)
        {
            return typeof(Delegate).IsAssignableFrom(t) && t != typeof(Delegate) && t != typeof(MulticastDelegate);
        }

        internal bool Assignable(KLua s, int idx, Type type)
        {
            if (type == typeof(object)) return true;
            KType t = s.Type(idx);
            Type under = Nullable.GetUnderlyingType(type);
            if (t == KType.None || t == KType.Nil) return !type.IsValueType || under != null;
            if (under != null) type = under;
            switch (t)
            {
                case KType.Number: return IsNumeric(type) || type.IsEnum;
                case KType.String: return type == typeof(string) || type == typeof(byte[]);
                case KType.Boolean: return type == typeof(bool);
                case KType.LightUserData: return type == typeof(IntPtr);
                case KType.UserData:
                    {
                        object o = ToCSObject(s, idx);
                        return o != null && type.IsInstanceOfType(o);
                    }
                case KType.Table:
                    if (type.IsAssignableFrom(typeof(LuaTable)) || type.IsArray) return true;
                    if (type.IsGenericType && (ListOf(type) != null || DictionaryOf(type) != null)) return true;
                    return !type.IsPrimitive && type != typeof(string) && !type.IsEnum && !type.IsAbstract && !type.IsInterface
                        && !typeof(Delegate).IsAssignableFrom(type) && !typeof(UnityEngine.Object).IsAssignableFrom(type);
                case KType.Function:
                    return IsDelegateType(type) || type.IsAssignableFrom(typeof(LuaFunction)) || typeof(DelegateBridgeBase).IsAssignableFrom(type);
            }
            return false;
        }

        internal object ToCS(KLua s, IntPtr L, int idx, Type type)
        {
            if (type == null || type == typeof(object)) return ToNatural(s, idx);
            KType t = s.Type(idx);
            Type under = Nullable.GetUnderlyingType(type);
            if (t == KType.None || t == KType.Nil)
                return (type.IsValueType && under == null) ? Activator.CreateInstance(type) : null;
            if (under != null) type = under;
            switch (t)
            {
                case KType.Number:
                    if (IsNumeric(type) || type.IsEnum) return ToNumber(s, idx, type);
                    if (type == typeof(string)) return CopyToString(s, idx);
                    break;
                case KType.String:
                    if (type == typeof(string)) return s.ToString(idx, false);
                    if (type == typeof(byte[])) return s.ToBuffer(idx, false);
                    if (type.IsEnum) return Enum.Parse(type, s.ToString(idx, false));
                    break;
                case KType.Boolean:
                    if (type == typeof(bool)) return s.ToBoolean(idx);
                    break;
                case KType.LightUserData:
                    if (type == typeof(IntPtr)) return s.ToUserData(idx);
                    break;
                case KType.UserData:
                    {
                        object o = ToCSObject(s, idx);
                        if (o == null) break;
                        if (type.IsInstanceOfType(o)) return o;
                        if (type.IsEnum && o is IConvertible) return Enum.ToObject(type, Convert.ToInt64(o, CultureInfo.InvariantCulture));
                        if ((IsNumeric(type) || type == typeof(bool)) && o is IConvertible)
                            return Convert.ChangeType(o, type, CultureInfo.InvariantCulture);
                        break;
                    }
                case KType.Table:
                    {
                        object r = TableTo(s, L, idx, type);
                        if (r != null) return r;
                        break;
                    }
                case KType.Function:
                    if (typeof(DelegateBridgeBase).IsAssignableFrom(type)) return CreateDelegateBridge(L, type, idx);
                    if (IsDelegateType(type)) return CreateDelegateBridge(L, null, idx).GetDelegateByType(type);
                    if (type.IsAssignableFrom(typeof(LuaFunction))) return new LuaFunction(RefAt(s, idx), luaEnv);
                    break;
            }
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        static string CopyToString(KLua s, int idx)
        {
            // converts a copy: lua_tolstring on the value itself would change a key under lua_next
            s.PushCopy(idx);
            string r = s.ToString(-1, false);
            s.Pop(1);
            return r;
        }

        static Type ListOf(Type type)
        {
            if (!type.IsGenericType) return null;
            Type def = type.GetGenericTypeDefinition();
            if (def == typeof(List<>) || def == typeof(IList<>) || def == typeof(ICollection<>) || def == typeof(IEnumerable<>)
                || def == typeof(IReadOnlyList<>))
                return typeof(List<>).MakeGenericType(type.GetGenericArguments());
            return null;
        }

        static Type DictionaryOf(Type type)
        {
            if (!type.IsGenericType) return null;
            Type def = type.GetGenericTypeDefinition();
            if (def == typeof(Dictionary<,>) || def == typeof(IDictionary<,>))
                return typeof(Dictionary<,>).MakeGenericType(type.GetGenericArguments());
            return null;
        }

        object TableTo(KLua s, IntPtr L, int idx, Type type)
        {
            if (type.IsAssignableFrom(typeof(LuaTable))) return new LuaTable(RefAt(s, idx), luaEnv);
            if (type.IsArray)
            {
                Type et = type.GetElementType();
                int n = s.RawLen(idx);
                Array a = Array.CreateInstance(et, n);
                for (int i = 0; i < n; i++)
                {
                    s.RawGetInteger(idx, i + 1);
                    a.SetValue(ToCS(s, L, s.GetTop(), et), i);
                    s.Pop(1);
                }
                return a;
            }
            Type listType = ListOf(type);
            if (listType != null)
            {
                Type et = listType.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(listType);
                int n = s.RawLen(idx);
                for (int i = 1; i <= n; i++)
                {
                    s.RawGetInteger(idx, i);
                    list.Add(ToCS(s, L, s.GetTop(), et));
                    s.Pop(1);
                }
                return list;
            }
            Type dictType = DictionaryOf(type);
            if (dictType != null)
            {
                Type[] kv = dictType.GetGenericArguments();
                IDictionary dict = (IDictionary)Activator.CreateInstance(dictType);
                s.PushNil();
                while (s.Next(idx))
                {
                    int top = s.GetTop();
                    object k = ToCS(s, L, top - 1, kv[0]);
                    if (k != null) dict[k] = ToCS(s, L, top, kv[1]);
                    s.Pop(1);
                }
                return dict;
            }
            if (type.IsPrimitive || type == typeof(string) || type.IsAbstract || type.IsInterface || typeof(Delegate).IsAssignableFrom(type)
                || typeof(UnityEngine.Object).IsAssignableFrom(type))
                return null;
            object o;
            try { o = Activator.CreateInstance(type); }
            catch (MissingMethodException) { return null; }
            // a plain class or struct from {field = value, ...}
            s.PushNil();
            while (s.Next(idx))
            {
                int top = s.GetTop();
                if (s.Type(top - 1) == KType.String) SetMember(s, L, o, s.ToString(top - 1, false), top);
                s.Pop(1);
            }
            return o;
        }

        /// <summary>Lua function at idx -> a DelegateBridge (the generated XLua.DelegateBridge when present) owning a reference to it.</summary>
        public DelegateBridgeBase CreateDelegateBridge(IntPtr L, Type type, int idx)
        {
            KLua s = S(L);
            int r = RefAt(s, s.AbsIndex(idx));
            Type bt = type;
            if (bt == null || bt.IsAbstract || !typeof(DelegateBridgeBase).IsAssignableFrom(bt))
                bt = typeof(DelegateBridgeBase).Assembly.GetType("XLua.DelegateBridge") ?? typeof(LuaDelegateBridge);
            return (DelegateBridgeBase)Activator.CreateInstance(bt, r, luaEnv);
        }

        // ---------------------------------------------------------------- metamethods

        int Collect(IntPtr L)
        {
            KLua s = S(L);
            if (s.Type(1) != KType.UserData) return 0;
            int index = Marshal.ReadInt32(s.ToUserData(1));
            object o;
            if (objects.TryGetValue(index, out o))
            {
                objects.Remove(index);
                int cur;
                if (!o.GetType().IsValueType && reverseMap.TryGetValue(o, out cur) && cur == index) reverseMap.Remove(o);
            }
            return 0;
        }

        int Equal(IntPtr L)
        {
            KLua s = S(L);
            s.PushBoolean(Equals(ToCSObject(s, 1), ToCSObject(s, 2)));
            return 1;
        }

        int ToStringMeta(IntPtr L)
        {
            KLua s = S(L);
            object o = ToCSObject(s, 1);
            // This stub gives only the object's ToString(), or "null" when the handle no longer
            // maps to an object. xLua itself appends ": " and the object's hash code, and gives
            // "<invalid c# object>" when the object is missing.
            s.PushString(o == null ? "null" : o.ToString());
            return 1;
        }

        int Length(IntPtr L)
        {
            KLua s = S(L);
            ICollection c = ToCSObject(s, 1) as ICollection;
            s.PushInteger(c == null ? 0 : c.Count);
            return 1;
        }

        /// <summary>How many C# objects Lua currently holds handles to.</summary>
        public int ObjectCount { get { return objects.Count; } }

        internal void Release()
        {
            objects.Clear();
            reverseMap.Clear();
            keepAlive.Clear();
        }
    }
}

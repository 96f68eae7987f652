// Stand-in for xLua's reflection access (what xLua does for types without a generated wrap): members, indexers,
// constructors and the CS.Namespace.Type lookup, found by reflection on first use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using LuaAPI = XLua.LuaDLL.Lua;
using KLua = KeraLua.Lua;
using KType = KeraLua.LuaType;

namespace XLua
{
    public partial class ObjectTranslator
    {
        static readonly Dictionary<string, MemberInfo[]> memberCache = new Dictionary<string, MemberInfo[]>();
        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

        static MemberInfo[] Members(Type type, string name, bool isStatic)
        {
            string key = (isStatic ? "s:" : "i:") + type.AssemblyQualifiedName + ":" + name;
            MemberInfo[] r;
            if (!memberCache.TryGetValue(key, out r))
            {
                BindingFlags flags = BindingFlags.Public | (isStatic ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
                List<MemberInfo> list = new List<MemberInfo>();
                foreach (MemberInfo m in type.GetMember(name, flags))
                {
                    MethodInfo mi = m as MethodInfo;
                    if (mi != null && mi.IsGenericMethodDefinition) continue;
                    PropertyInfo pi = m as PropertyInfo;
                    if (pi != null && pi.GetIndexParameters().Length > 0) continue;
                    if (m is FieldInfo || pi != null || mi != null || (isStatic && m is Type)) list.Add(m);
                }
                r = list.ToArray();
                memberCache[key] = r;
            }
            return r;
        }

        static MethodBase[] MethodsOf(MemberInfo[] ms)
        {
            List<MethodBase> r = new List<MethodBase>();
            foreach (MemberInfo m in ms)
            {
                MethodBase mb = m as MethodBase;
                if (mb != null) r.Add(mb);
            }
            return r.ToArray();
        }

        /// <summary>Pushes a member's value; for methods pushes the callable and true (the caller caches it).</summary>
        int PushMember(IntPtr L, object target, MemberInfo[] ms, string name)
        {
            KLua s = S(L);
            MemberInfo m = ms[0];
            FieldInfo f = m as FieldInfo;
            if (f != null) { PushAny(L, f.GetValue(target)); return 1; }
            PropertyInfo p = m as PropertyInfo;
            if (p != null)
            {
                if (!p.CanRead) return LuaAPI.luaL_error(L, name + " is write-only");
                PushAny(L, p.GetValue(target, null));
                return 1;
            }
            Type nested = m as Type;
            if (nested != null) { PushClassTable(L, nested); s.PushBoolean(true); return 2; }
            MethodBase[] methods = MethodsOf(ms);
            bool isStatic = target == null;
            string label = m.DeclaringType.Name + "." + name;
            PushCSFunction(L, delegate (IntPtr l) { return Invoke(l, methods, isStatic, label); }, 0);
            s.PushBoolean(true);
            return 2;
        }

        int SetMember(KLua s, IntPtr L, object target, string name, int valueIdx)
        {
            MemberInfo[] ms = Members(target.GetType(), name, false);
            return SetMember(s, L, target, ms, name, valueIdx);
        }

        int SetMember(KLua s, IntPtr L, object target, MemberInfo[] ms, string name, int valueIdx)
        {
            foreach (MemberInfo m in ms)
            {
                FieldInfo f = m as FieldInfo;
                if (f != null && !f.IsInitOnly && !f.IsLiteral) { f.SetValue(target, ToCS(s, L, valueIdx, f.FieldType)); return 0; }
                PropertyInfo p = m as PropertyInfo;
                if (p != null && p.CanWrite) { p.SetValue(target, ToCS(s, L, valueIdx, p.PropertyType), null); return 0; }
            }
            return LuaAPI.luaL_error(L, "no writable member " + name);
        }

        // obj.key (members the wrap does not have, and indexers): (obj, key) -> value[, cache]
        int ReflectionGet(IntPtr L)
        {
            KLua s = S(L);
            object o = ToCSObject(s, 1);
            if (o == null) return LuaAPI.luaL_error(L, "not a C# object");
            if (s.Type(2) == KType.String)
            {
                string name = s.ToString(2, false);
                MemberInfo[] ms = Members(o.GetType(), name, false);
                if (ms.Length > 0) return PushMember(L, o, ms, name);
            }
            object v;
            if (TryIndexGet(s, L, o, out v)) { PushAny(L, v); return 1; }
            s.PushNil();
            return 1;
        }

        // obj.key = value: (obj, key, value)
        int ReflectionSet(IntPtr L)
        {
            KLua s = S(L);
            object o = ToCSObject(s, 1);
            if (o == null) return LuaAPI.luaL_error(L, "not a C# object");
            if (s.Type(2) == KType.String)
            {
                string name = s.ToString(2, false);
                MemberInfo[] ms = Members(o.GetType(), name, false);
                if (ms.Length > 0) return SetMember(s, L, o, ms, name, 3);
            }
            if (TryIndexSet(s, L, o)) return 0;
            return LuaAPI.luaL_error(L, "cannot set " + CopyToString(s, 2) + " on " + o.GetType().Name);
        }

        static Type[] DictionaryArgs(Type t)
        {
            foreach (Type i in t.GetInterfaces())
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>)) return i.GetGenericArguments();
            return null;
        }

        // arrays and lists by 0-based number, dictionaries by key, else a one-parameter indexer
        bool TryIndexGet(KLua s, IntPtr L, object o, out object v)
        {
            v = null;
            bool isNum = s.Type(2) == KType.Number;
            IList list = o as IList;
            if (list != null && isNum)
            {
                long i = (long)ToNumber(s, 2, typeof(long));
                if (i >= 0 && i < list.Count) v = list[(int)i];
                return true;
            }
            IDictionary dict = o as IDictionary;
            if (dict != null)
            {
                Type[] kv = DictionaryArgs(o.GetType());
                Type kt = kv == null ? typeof(object) : kv[0];
                if (!Assignable(s, 2, kt)) return false;
                object k = ToCS(s, L, 2, kt);
                if (k != null && dict.Contains(k)) v = dict[k];
                return true;
            }
            foreach (PropertyInfo p in o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                ParameterInfo[] ps = p.GetIndexParameters();
                if (ps.Length != 1 || !p.CanRead || !Assignable(s, 2, ps[0].ParameterType)) continue;
                v = p.GetValue(o, new object[] { ToCS(s, L, 2, ps[0].ParameterType) });
                return true;
            }
            return false;
        }

        bool TryIndexSet(KLua s, IntPtr L, object o)
        {
            IList list = o as IList;
            if (list != null && s.Type(2) == KType.Number)
            {
                int i = (int)(long)ToNumber(s, 2, typeof(long));
                Type et = o.GetType().IsArray ? o.GetType().GetElementType() : ListElement(o.GetType());
                object v = ToCS(s, L, 3, et);
                if (i == list.Count && !o.GetType().IsArray) list.Add(v); else list[i] = v;
                return true;
            }
            IDictionary dict = o as IDictionary;
            if (dict != null)
            {
                Type[] kv = DictionaryArgs(o.GetType());
                if (kv == null) kv = new Type[] { typeof(object), typeof(object) };
                if (!Assignable(s, 2, kv[0])) return false;
                dict[ToCS(s, L, 2, kv[0])] = ToCS(s, L, 3, kv[1]);
                return true;
            }
            foreach (PropertyInfo p in o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                ParameterInfo[] ps = p.GetIndexParameters();
                if (ps.Length != 1 || !p.CanWrite || !Assignable(s, 2, ps[0].ParameterType)) continue;
                p.SetValue(o, ToCS(s, L, 3, p.PropertyType), new object[] { ToCS(s, L, 2, ps[0].ParameterType) });
                return true;
            }
            return false;
        }

        static Type ListElement(Type t)
        {
            foreach (Type i in t.GetInterfaces())
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>)) return i.GetGenericArguments()[0];
            return typeof(object);
        }

        // Class.key: (cls, key) -> value[, cache]
        int StaticGet(IntPtr L, Type type)
        {
            KLua s = S(L);
            if (s.Type(2) != KType.String) { s.PushNil(); return 1; }
            string name = s.ToString(2, false);
            MemberInfo[] ms = Members(type, name, true);
            if (ms.Length == 0) { s.PushNil(); return 1; }
            return PushMember(L, null, ms, name);
        }

        // Class.key = value: (cls, key, value)
        int StaticSet(IntPtr L, Type type)
        {
            KLua s = S(L);
            string name = CopyToString(s, 2);
            return SetMember(s, L, null, Members(type, name ?? "", true), name, 3);
        }

        // Class(...): (cls, args...)
        int Construct(IntPtr L, Type type)
        {
            KLua s = S(L);
            if (type.IsValueType && s.GetTop() == 1)
            {
                PushAny(L, Activator.CreateInstance(type));
                return 1;
            }
            return Invoke(L, type.GetConstructors(), true, type.Name, 2);
        }

        // calling a C# delegate held by Lua: (delegate, args...)
        int CallDelegate(IntPtr L)
        {
            Delegate d = ToCSObject(S(L), 1) as Delegate;
            if (d == null) return LuaAPI.luaL_error(L, "not a delegate");
            return Invoke(L, new MethodBase[] { d.GetType().GetMethod("Invoke") }, false, d.GetType().Name);
        }

        int Invoke(IntPtr L, MethodBase[] methods, bool isStatic, string label)
        {
            return Invoke(L, methods, isStatic, label, isStatic ? 1 : 2);
        }

        /// <summary>Calls the first overload the Lua arguments (from index first) fit; pushes the result, then ref/out values.</summary>
        int Invoke(IntPtr L, MethodBase[] methods, bool isStatic, string label, int first)
        {
            KLua s = S(L);
            int top = s.GetTop();
            object target = null;
            if (!isStatic)
            {
                target = ToCSObject(s, 1);
                if (target == null) return LuaAPI.luaL_error(L, label + " needs an object: call it with ':'");
            }
            foreach (MethodBase m in methods)
            {
                if (m.IsStatic != isStatic && !(m is ConstructorInfo)) continue;
                ParameterInfo[] ps = m.GetParameters();
                object[] args;
                if (!TryArgs(s, L, ps, first, top, out args)) continue;
                object ret;
                ConstructorInfo ci = m as ConstructorInfo;
                ret = ci != null ? ci.Invoke(args) : m.Invoke(target, args);
                int n = 0;
                MethodInfo mi = m as MethodInfo;
                if (ci != null || mi.ReturnType != typeof(void)) { PushAny(L, ret); n++; }
                for (int i = 0; i < ps.Length; i++)
                    if (ps[i].ParameterType.IsByRef) { PushAny(L, args[i]); n++; }
                return n;
            }
            return LuaAPI.luaL_error(L, "invalid arguments to " + label);
        }

        bool TryArgs(KLua s, IntPtr L, ParameterInfo[] ps, int first, int top, out object[] args)
        {
            args = new object[ps.Length];
            int li = first;
            for (int i = 0; i < ps.Length; i++)
            {
                ParameterInfo p = ps[i];
                Type pt = p.ParameterType;
                if (pt.IsByRef)
                {
                    pt = pt.GetElementType();
                    if (p.IsOut && !p.IsIn)
                    {
                        args[i] = pt.IsValueType ? Activator.CreateInstance(pt) : null;
                        continue;
                    }
                }
                if (i == ps.Length - 1 && pt.IsArray && p.IsDefined(typeof(ParamArrayAttribute), false))
                {
                    if (li == top && Assignable(s, li, pt) && s.Type(li) == KType.UserData) { args[i] = ToCS(s, L, li, pt); li++; continue; }
                    Type et = pt.GetElementType();
                    int cnt = Math.Max(0, top - li + 1);
                    Array arr = Array.CreateInstance(et, cnt);
                    for (int j = 0; j < cnt; j++)
                    {
                        if (!Assignable(s, li + j, et)) return false;
                        arr.SetValue(ToCS(s, L, li + j, et), j);
                    }
                    args[i] = arr;
                    li = top + 1;
                    continue;
                }
                if (li > top)
                {
                    if (!p.IsOptional) return false;
                    object dv = p.HasDefaultValue ? p.DefaultValue : null;
                    if (dv != null && pt.IsEnum && !(dv is Enum)) dv = Enum.ToObject(pt, dv);
                    args[i] = dv ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null);
                    continue;
                }
                if (!Assignable(s, li, pt)) return false;
                args[i] = ToCS(s, L, li, pt);
                li++;
            }
            return li > top;
        }

        // CS.Full.Name lookup: (fullName) -> class table or nil
        int Import(IntPtr L)
        {
            KLua s = S(L);
            Type t = FindType(s.ToString(1, false));
            if (t == null) s.PushNil(); else PushClassTable(L, t);
            return 1;
        }

        static Type FindType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Type t;
            if (typeCache.TryGetValue(name, out t)) return t;
            t = Type.GetType(name, false);
            if (t == null)
            {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    t = a.GetType(name, false);
                    if (t != null) break;
                }
            }
            if (t != null && !t.IsPublic && !t.IsNestedPublic) t = null;
            typeCache[name] = t;
            return t;
        }
    }
}

// Stand-in for Unity's engine (UnityEngine): Instantiate. A GameObject hierarchy is cloned deep: each object
// and component is copied, the components' serialized fields (Unity's rules: public or [SerializeField], not
// [NonSerialized]/static/readonly; plus auto-property backing fields; every state field of the engine's own
// components) are copied, and references to objects inside the original are re-pointed to the clone's copies.
// Also the serializer's defaults for a new MonoBehaviour: null serialized strings are "", arrays/lists empty.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? pos, Quaternion? rot)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            if (srcGo == null && original is Component) srcGo = ((Component)original).m_GameObject;
            if (srcGo == null)
            {
                Object copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var made = new List<GameObject>();
            GameObject clone = CloneTree(srcGo, map, made);
            clone.m_Name = srcGo.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> kv in map)
                if (kv.Key is Component) CopySerialized(kv.Key, kv.Value, kv.Key.GetType(), map, 0);
            foreach (GameObject g in made) g.m_IsAsset = false;

            Transform t = clone.m_Transform;
            if (parent != null && !parent.m_GameObject.m_IsAsset)
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
                if (worldSpace && !pos.HasValue) { t.position = srcGo.m_Transform.position; t.rotation = srcGo.m_Transform.rotation; }
            }
            else EngineLoop.AddRoot(clone);
            if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
            EngineLoop.SyncTree(clone);
            return original is GameObject ? clone : map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<GameObject> made)
        {
            var g = new GameObject(src.name, true);   // built as an asset (no lifecycle), turned live at the end
            made.Add(g);
            g.m_ActiveSelf = src.m_ActiveSelf;
            g.tag = src.tag;
            g.layer = src.layer;
            g.isStatic = src.isStatic;
            map[src] = g;
            map[src.m_Transform] = g.m_Transform;
            foreach (Component c in src.m_Components)
            {
                if (c.m_Destroyed || c is Transform) continue;
                Component d = EngineLoop.CreateComponent(g, c.GetType());
                if (d != null) map[c] = d;
            }
            foreach (Transform child in src.m_Transform.m_Children)
            {
                if (child.m_GameObject.m_Destroyed) continue;
                GameObject cg = CloneTree(child.m_GameObject, map, made);
                cg.m_Transform.m_Parent = g.m_Transform;
                g.m_Transform.m_Children.Add(cg.m_Transform);
            }
            return g;
        }

        // ---------- serialized fields ----------
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        /// <summary>The fields Unity would serialize on <paramref name="type"/> (see the file comment).</summary>
        internal static FieldInfo[] SerializedFields(Type type)
        {
            FieldInfo[] result;
            lock (s_Fields) if (s_Fields.TryGetValue(type, out result)) return result;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsLiteral) continue;
                    if (engine) { list.Add(f); continue; }
                    if (f.IsInitOnly) continue;
                    // Every auto-property backing field is kept here. Unity serializes one only
                    // when the property is marked [field: SerializeField], so an unmarked
                    // auto-property's value reaches the clone here but not in Unity.
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), true) || f.Name.EndsWith(">k__BackingField", StringComparison.Ordinal))
                        list.Add(f);
                }
            }
            result = list.ToArray();
            lock (s_Fields) s_Fields[type] = result;
            return result;
        }

        // ---------- serialized defaults ----------
        static readonly Dictionary<Type, FieldInfo[]> s_Defaulted = new Dictionary<Type, FieldInfo[]>();

        /// <summary>Gives the serialized fields of a new MonoBehaviour the values Unity's serializer gives instead of
        /// null: a string is "", an array or List&lt;T&gt; of a serializable element type is empty. Unity's rules: public
        /// or [SerializeField], not static, readonly, const or [NonSerialized].</summary>
        internal static void InitSerializedDefaults(MonoBehaviour mb)
        {
            foreach (FieldInfo f in DefaultedFields(mb.GetType()))
            {
                if (f.GetValue(mb) != null) continue;
                Type ft = f.FieldType;
                if (ft == typeof(string)) f.SetValue(mb, "");
                else if (ft.IsArray) f.SetValue(mb, Array.CreateInstance(ft.GetElementType(), 0));
                else f.SetValue(mb, Activator.CreateInstance(ft));
            }
        }

        static FieldInfo[] DefaultedFields(Type type)
        {
            FieldInfo[] result;
            lock (s_Defaulted) if (s_Defaulted.TryGetValue(type, out result)) return result;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    Type ft = f.FieldType;
                    bool list1 = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>);
                    if (ft == typeof(string) || (ft.IsArray && ft.GetArrayRank() == 1 && IsSerializableElement(ft.GetElementType())) ||
                        (list1 && IsSerializableElement(ft.GetGenericArguments()[0])))
                        list.Add(f);
                }
            result = list.ToArray();
            lock (s_Defaulted) s_Defaulted[type] = result;
            return result;
        }

        /// <summary>Whether Unity serializes an array/list of <paramref name="t"/>: primitives, enums, strings, engine
        /// objects, the engine's structs (Vector3, Color…) and [Serializable] non-generic classes and structs.</summary>
        static bool IsSerializableElement(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray || t.IsGenericType || t.IsAbstract || t.IsInterface || t.IsPointer) return false;
            if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return true;
            return t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false);
        }

        static void CopySerialized(object src, object dst, Type type, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields(type))
            {
                object v;
                if (CloneValue(f.GetValue(src), map, depth, out v)) f.SetValue(dst, v);
            }
        }

        static bool CloneValue(object v, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = v;
            if (v == null) return true;
            Object o = v as Object;
            if (!ReferenceEquals(o, null))
            {
                Object r;
                if (map.TryGetValue(o, out r)) result = r;
                return true;
            }
            Type t = v.GetType();
            if (t.IsValueType || v is string) return true;
            if (v is Delegate || depth > 10) return false;
            // Arrays and lists are copied whatever their element type, nested ones included (an
            // int[][] or a List<List<int>>). Unity does not serialize nested arrays or lists, so
            // it would not carry such a field's value to the clone.
            if (t.IsArray)
            {
                var src = (Array)v;
                Array arr = Array.CreateInstance(t.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    object e;
                    if (CloneValue(src.GetValue(i), map, depth + 1, out e)) arr.SetValue(e, i);
                }
                result = arr;
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v)
                {
                    object e;
                    list.Add(CloneValue(item, map, depth + 1, out e) ? e : null);
                }
                result = list;
                return true;
            }
            if (t.Assembly == typeof(object).Assembly || !t.IsDefined(typeof(SerializableAttribute), false)) return false;
            object copy = NewInstance(t);
            CopySerialized(v, copy, t, map, depth + 1);
            result = copy;
            return true;
        }

        internal static object NewInstance(Type t)
        {
            if (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(t, true);
            return RuntimeHelpers.GetUninitializedObject(t);
        }
    }
}

// Stand-in for xLua's XLua.Utils registration helpers called by the generated wraps (CSObjectWrap/*Wrap.cs).
using System;
using XLua.LuaDLL;
using KLua = KeraLua.Lua;

namespace XLua
{
    public static partial class Utils
    {
        // stack slots while an object wrap registers: [meta][methods][getters][setters]
        public const int OBJ_META_IDX = -4;
        public const int METHOD_IDX = -3;
        public const int GETTER_IDX = -2;
        public const int SETTER_IDX = -1;
        // while a class registers: [class table][class meta][static getters][static setters]
        public const int CLS_IDX = -4;
        public const int CLS_META_IDX = -3;
        public const int CLS_GETTER_IDX = -2;
        public const int CLS_SETTER_IDX = -1;

        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count,
            int getter_count, int setter_count, int type_id = -1)
        {
            KLua s = KLua.FromIntPtr(L);
            s.CreateTable(0, meta_count + 8);
            s.CreateTable(0, method_count);
            s.CreateTable(0, getter_count);
            s.CreateTable(0, setter_count);
        }

        /// <summary>Makes the type's metatable from what was registered (members the wrap lacks are found by reflection).
        /// csIndexer(obj, key) returns true, value when it handles key; csNewIndexer(obj, key, value) returns true when it does.</summary>
        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, lua_CSFunction csIndexer,
            lua_CSFunction csNewIndexer, Type base_type, lua_CSFunction arrayIndexer, lua_CSFunction arrayNewIndexer)
        {
            translator.EndObjectMeta(L, type, csIndexer, csNewIndexer);
        }

        /// <summary>table at idx [name] = func (idx: one of the *_IDX slots).</summary>
        public static void RegisterFunc(IntPtr L, int idx, string name, lua_CSFunction func)
        {
            KLua s = KLua.FromIntPtr(L);
            int abs = s.AbsIndex(idx);
            ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, func, 0);
            s.SetField(abs, name);
        }

        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            KLua s = KLua.FromIntPtr(L);
            int abs = s.AbsIndex(idx);
            translator.PushAny(L, obj);
            s.SetField(abs, name);
        }

        /// <summary>creator (called as Class(...), with the class table first) builds instances.</summary>
        public static void BeginClassRegister(Type type, IntPtr L, lua_CSFunction creator, int class_field_count,
            int static_getter_count, int static_setter_count)
        {
            KLua s = KLua.FromIntPtr(L);
            s.CreateTable(0, class_field_count);
            s.CreateTable(0, 4);
            if (creator != null)
            {
                ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, creator, 0);
                s.SetField(-2, "__call");
            }
            s.CreateTable(0, static_getter_count);
            s.CreateTable(0, static_setter_count);
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            translator.EndClassTable(L, type);
        }

        /// <summary>Pushes CS.Full.Type.Name's class table.</summary>
        public static void LoadCSTable(IntPtr L, Type type)
        {
            ObjectTranslatorPool.Instance.Find(L).PushClassTable(L, type);
        }
    }
}

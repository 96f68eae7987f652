// Stand-in for xLua's configuration attributes (code-generation markers; they change nothing at run time here).
using System;

namespace XLua
{
    [AttributeUsage(AttributeTargets.Delegate)]
    public class HotfixDelegateAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public class LuaCallCSharpAttribute : Attribute
    {
        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No) { Flag = flag; }
        public GenFlag Flag { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public class ReflectionUseAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Delegate | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public class CSharpCallLuaAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Event)]
    public class BlackListAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Field | AttributeTargets.Property)]
    public class GCOptimizeAttribute : Attribute
    {
        public GCOptimizeAttribute(OptimizeFlag flag = OptimizeFlag.Default) { Flag = flag; }
        public OptimizeFlag Flag { get; private set; }
    }

    public enum OptimizeFlag { Default = 0, PackAsTable = 1 }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class AdditionalPropertiesAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Field | AttributeTargets.Property)]
    public class HotfixAttribute : Attribute
    {
        /// <summary>
        /// In xLua the hotfix injector patches the methods of types marked with this attribute so
        /// that Lua can replace them, reading this flag to choose how. This stub only stores the
        /// flag.
        /// </summary>
        public HotfixAttribute(HotfixFlag flag = HotfixFlag.Stateless) { Flag = flag; }
        public HotfixFlag Flag { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public class LuaCallbackAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DoNotGenAttribute : Attribute { }
}

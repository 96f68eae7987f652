/*
 * Declares a long list of delegate types, each marked with xLua's HotfixDelegate attribute, from
 * which xLua's hotfix support picks one whose parameter and return types fit a patched method.
 * Many parameters are typed object, which accepts any reference or a boxed value. Others keep
 * value types such as uint, float, Vector3, Matrix4x4, Quaternion and Color, so those arguments
 * travel unboxed. Each type only fixes a call shape; none holds state or needs any order of calls.
 */
using System;

namespace XLua
{
    /// <summary>
    /// The narrowest shape here: one object argument and no result, so a value-type argument passed
    /// to it is boxed.
    /// </summary>
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate0(object p0);
    /// <summary>
    /// Takes no arguments and returns an APP reference.
    /// </summary>
    [HotfixDelegate]
    public delegate APP __Gen_Hotfix_Delegate1();
    /// <summary>
    /// Delegate10 follows Delegate1 and precedes Delegate100 because the declarations are ordered
    /// by name as text, not by number, so look a delegate up by its full name.
    /// </summary>
    [HotfixDelegate]
    public delegate Cross.Variant __Gen_Hotfix_Delegate10(object p0, object p1);
    /// <summary>
    /// All four floats are passed by value, so the callee cannot change the caller's variables.
    /// </summary>
    [HotfixDelegate]
    public delegate bool __Gen_Hotfix_Delegate100(float p0, float p1, float p2, float p3);
    /// <summary>
    /// Returns the non-generic IEnumerator, which a caller steps with MoveNext and Current, for
    /// example as a Unity coroutine.
    /// </summary>
    [HotfixDelegate]
    public delegate System.Collections.IEnumerator __Gen_Hotfix_Delegate1000(object p0, int p1, int p2, object p3);
    [HotfixDelegate]
    public delegate UnityEngine.Vector3 __Gen_Hotfix_Delegate1001(object p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2);
    /// <summary>
    /// Four uint values come before two int values, and arguments are matched by position and type
    /// only, so the order of the seven parameters must match exactly.
    /// </summary>
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate1002(object p0, uint p1, uint p2, uint p3, uint p4, int p5, int p6);
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate1003(object p0, object p1, bool p2, bool p3, int p4);
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate1004(object p0, int p1, object p2, int p3, object p4, object p5, int p6);
    /// <summary>
    /// Returns a game-specific type rather than object, so an implementation must produce exactly
    /// that type.
    /// </summary>
    [HotfixDelegate]
    public delegate rank_reg_data __Gen_Hotfix_Delegate1005(object p0, uint p1, object p2);
    [HotfixDelegate]
    public delegate msg_rank_info __Gen_Hotfix_Delegate1006(object p0, object p1, int p2);
    [HotfixDelegate]
    public delegate NetSocket.Request.s2c_get_rank_info_res __Gen_Hotfix_Delegate1007(object p0, uint p1, uint p2);
    /// <summary>
    /// IntPtr is a raw native pointer; the delegate type records nothing about who owns or frees
    /// what it points to.
    /// </summary>
    [HotfixDelegate]
    public delegate IntPtr __Gen_Hotfix_Delegate1008(object p0, object p1, object p2);
    [HotfixDelegate]
    public delegate IntPtr __Gen_Hotfix_Delegate1009(object p0, object p1);
    [HotfixDelegate]
    public delegate bool __Gen_Hotfix_Delegate101(int p0, int p1, int p2, int p3);
    /// <summary>
    /// Returns a Unity Mesh reference, which compares equal to null with == once the underlying
    /// object has been destroyed.
    /// </summary>
    [HotfixDelegate]
    public delegate UnityEngine.Mesh __Gen_Hotfix_Delegate1010(object p0);
    [HotfixDelegate]
    public delegate PlatformSdkConnector __Gen_Hotfix_Delegate1011(object p0);
    [HotfixDelegate]
    public delegate ShaderEfectManagerN __Gen_Hotfix_Delegate1012();
    [HotfixDelegate]
    public delegate System.Collections.Generic.List<UnityEngine.Material> __Gen_Hotfix_Delegate1013(object p0);
    /// <summary>
    /// Takes an eShaderEffectType between two object arguments; Delegate1015 returns that enum and
    /// Delegate1016 takes it without a third argument.
    /// </summary>
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate1014(object p0, eShaderEffectType p1, object p2);
    [HotfixDelegate]
    public delegate eShaderEffectType __Gen_Hotfix_Delegate1015(object p0);
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate1016(object p0, eShaderEffectType p1);
    [HotfixDelegate]
    public delegate bool __Gen_Hotfix_Delegate102(float p0, float p1, float p2);
    [HotfixDelegate]
    public delegate bool __Gen_Hotfix_Delegate103(int p0, int p1, int p2);
    [HotfixDelegate]
    public delegate float __Gen_Hotfix_Delegate104(float p0, float p1, float p2, float p3);
    [HotfixDelegate]
    public delegate UnityEngine.Vector3 __Gen_Hotfix_Delegate105(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1);
    [HotfixDelegate]
    public delegate UnityEngine.Vector3 __Gen_Hotfix_Delegate106(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2);
    /// <summary>
    /// Returns a Matrix4x4 by value, so each call copies its 16 floats (64 bytes) to the caller.
    /// </summary>
    [HotfixDelegate]
    public delegate UnityEngine.Matrix4x4 __Gen_Hotfix_Delegate107(object p0, object p1);
    [HotfixDelegate]
    public delegate UnityEngine.Vector3 __Gen_Hotfix_Delegate108(UnityEngine.Matrix4x4 p0, UnityEngine.Vector3 p1);
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate109(UnityEngine.Matrix4x4 p0, object p1);
    [HotfixDelegate]
    public delegate Cross.Variant __Gen_Hotfix_Delegate11(object p0);
    [HotfixDelegate]
    public delegate UnityEngine.Quaternion __Gen_Hotfix_Delegate110(UnityEngine.Matrix4x4 p0);
    [HotfixDelegate]
    public delegate UnityEngine.Matrix4x4 __Gen_Hotfix_Delegate111(UnityEngine.Quaternion p0);
    [HotfixDelegate]
    public delegate UnityEngine.Matrix4x4 __Gen_Hotfix_Delegate112(UnityEngine.Quaternion p0, UnityEngine.Vector3 p1);
    /// <summary>
    /// Passes two matrices by value plus a float, so every invocation copies 128 bytes of matrix
    /// data.
    /// </summary>
    [HotfixDelegate]
    public delegate UnityEngine.Matrix4x4 __Gen_Hotfix_Delegate113(UnityEngine.Matrix4x4 p0, UnityEngine.Matrix4x4 p1, float p2);
    [HotfixDelegate]
    public delegate UnityEngine.Matrix4x4 __Gen_Hotfix_Delegate114(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, UnityEngine.Vector3 p3);
    [HotfixDelegate]
    public delegate UnityEngine.Matrix4x4 __Gen_Hotfix_Delegate115(UnityEngine.Vector3 p0);
    /// <summary>
    /// This is the only delegate in the list with a ref parameter, so the callee can write a new
    /// matrix straight into the caller's variable.
    /// </summary>
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate116(ref UnityEngine.Matrix4x4 p0, UnityEngine.Vector3 p1);
    [HotfixDelegate]
    public delegate UnityEngine.Vector3 __Gen_Hotfix_Delegate117(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1, float p2);
    /// <summary>
    /// Two quaternions and a float in, a quaternion out; the signature alone does not fix what the
    /// float means.
    /// </summary>
    [HotfixDelegate]
    public delegate UnityEngine.Quaternion __Gen_Hotfix_Delegate118(UnityEngine.Quaternion p0, UnityEngine.Quaternion p1, float p2);
    [HotfixDelegate]
    public delegate UnityEngine.Vector3 __Gen_Hotfix_Delegate119(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, UnityEngine.Vector3 p3, float p4);
    [HotfixDelegate]
    public delegate float __Gen_Hotfix_Delegate12(int p0);
    /// <summary>
    /// Color is a struct of four floats, copied by value like Vector3, while the two object
    /// arguments are passed as references.
    /// </summary>
    [HotfixDelegate]
    public delegate UnityEngine.GameObject __Gen_Hotfix_Delegate120(object p0, object p1, UnityEngine.Vector3 p2, float p3, UnityEngine.Color p4);
    /// <summary>
    /// Returns a float array, a reference type, so the caller may receive null as well as an array
    /// of any length.
    /// </summary>
    [HotfixDelegate]
    public delegate float[] __Gen_Hotfix_Delegate121(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, float p3);
    [HotfixDelegate]
    public delegate float __Gen_Hotfix_Delegate122(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1);
    [HotfixDelegate]
    public delegate UnityEngine.Vector3 __Gen_Hotfix_Delegate123(float p0);
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate124(object p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, UnityEngine.Color p3);
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate125(object p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, UnityEngine.Vector3 p3, UnityEngine.Color p4);
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate126(object p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, UnityEngine.Vector3 p3, UnityEngine.Vector3 p4, UnityEngine.Color p5);
    [HotfixDelegate]
    public delegate bool __Gen_Hotfix_Delegate127(object p0, UnityEngine.Vector2 p1, object p2);
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate128(object p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2);
    /// <summary>
    /// The matrix comes last, after the object and two vectors, and positional matching depends on
    /// that order.
    /// </summary>
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate129(object p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, UnityEngine.Matrix4x4 p3);
    [HotfixDelegate]
    public delegate float __Gen_Hotfix_Delegate13();
    [HotfixDelegate]
    public delegate UnityEngine.Vector3 __Gen_Hotfix_Delegate130(object p0, UnityEngine.Vector3 p1, float p2);
    [HotfixDelegate]
    public delegate UnityEngine.Vector3 __Gen_Hotfix_Delegate131(object p0, UnityEngine.Vector3 p1, float p2, bool p3);
    [HotfixDelegate]
    public delegate UnityEngine.Vector3 __Gen_Hotfix_Delegate132(object p0);
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate133(object p0, float p1);
    /// <summary>
    /// A single int argument with no result.
    /// </summary>
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate134(int p0);
    [HotfixDelegate]
    public delegate string[] __Gen_Hotfix_Delegate135(object p0);
    /// <summary>
    /// Takes an eEntityType enum, which is passed as its underlying value without boxing, unlike an
    /// object parameter.
    /// </summary>
    [HotfixDelegate]
    public delegate int __Gen_Hotfix_Delegate136(eEntityType p0);
    [HotfixDelegate]
    public delegate int __Gen_Hotfix_Delegate137(eEntityType p0, eEntityType p1);
    [HotfixDelegate]
    public delegate string __Gen_Hotfix_Delegate138(bool p0);
    [HotfixDelegate]
    public delegate bool __Gen_Hotfix_Delegate139();
    [HotfixDelegate]
    public delegate int __Gen_Hotfix_Delegate14(int p0, int p1);
    /// <summary>
    /// Takes no arguments and returns an eDeviceQualityLevel value.
    /// </summary>
    [HotfixDelegate]
    public delegate eDeviceQualityLevel __Gen_Hotfix_Delegate140();
    [HotfixDelegate]
    public delegate bool __Gen_Hotfix_Delegate141(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1, bool p2);
    [HotfixDelegate]
    public delegate int __Gen_Hotfix_Delegate142(object p0, object p1);
    [HotfixDelegate]
    public delegate string __Gen_Hotfix_Delegate143(int p0);
    [HotfixDelegate]
    public delegate System.Collections.Generic.List<int> __Gen_Hotfix_Delegate144(object p0);
    [HotfixDelegate]
    public delegate Cross.Variant __Gen_Hotfix_Delegate145(object p0, uint p1);
    /// <summary>
    /// Delegate146 and Delegate147 both take (object, int) but return a list and a single Variant,
    /// so the two signatures need separate delegate types.
    /// </summary>
    [HotfixDelegate]
    public delegate System.Collections.Generic.List<Cross.Variant> __Gen_Hotfix_Delegate146(object p0, int p1);
    [HotfixDelegate]
    public delegate Cross.Variant __Gen_Hotfix_Delegate147(object p0, int p1);
    [HotfixDelegate]
    public delegate System.Collections.Generic.List<Cross.Variant> __Gen_Hotfix_Delegate148(object p0, object p1);
    [HotfixDelegate]
    public delegate bool __Gen_Hotfix_Delegate149(object p0, object p1, object p2);
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate15(object p0, uint p1, object p2);
    [HotfixDelegate]
    public delegate Cross.Variant __Gen_Hotfix_Delegate150(object p0, uint p1, uint p2);
    [HotfixDelegate]
    public delegate uint __Gen_Hotfix_Delegate151(object p0, int p1);
    [HotfixDelegate]
    public delegate uint __Gen_Hotfix_Delegate152(object p0, uint p1);
    [HotfixDelegate]
    public delegate Cross.Variant __Gen_Hotfix_Delegate153(object p0, object p1, object p2);
    [HotfixDelegate]
    public delegate string[] __Gen_Hotfix_Delegate154(object p0, int p1);
    [HotfixDelegate]
    public delegate string[] __Gen_Hotfix_Delegate155(object p0, int p1, int p2, int p3);
    /// <summary>
    /// Returns one Cross.Variant for an object and two int arguments.
    /// </summary>
    [HotfixDelegate]
    public delegate Cross.Variant __Gen_Hotfix_Delegate156(object p0, int p1, int p2);
    [HotfixDelegate]
    public delegate int __Gen_Hotfix_Delegate157(object p0, int p1, int p2);
    [HotfixDelegate]
    public delegate int __Gen_Hotfix_Delegate158(object p0, int p1);
    [HotfixDelegate]
    public delegate Cross.Variant __Gen_Hotfix_Delegate159(object p0, uint p1, int p2);
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate16(object p0, uint p1, uint p2, object p3);
    [HotfixDelegate]
    public delegate double __Gen_Hotfix_Delegate160(object p0, object p1, int p2);
    [HotfixDelegate]
    public delegate Cross.Variant __Gen_Hotfix_Delegate161(object p0, uint p1, uint p2, int p3);
    [HotfixDelegate]
    public delegate string __Gen_Hotfix_Delegate162(object p0, int p1, uint p2);
    [HotfixDelegate]
    public delegate string[] __Gen_Hotfix_Delegate163(object p0, object p1);
    [HotfixDelegate]
    public delegate uint __Gen_Hotfix_Delegate164(object p0, object p1);
    [HotfixDelegate]
    public delegate Cross.Variant __Gen_Hotfix_Delegate165(object p0, int p1, object p2);
    [HotfixDelegate]
    public delegate string __Gen_Hotfix_Delegate166(object p0, object p1, uint p2, uint p3);
    [HotfixDelegate]
    public delegate string __Gen_Hotfix_Delegate167(object p0, uint p1, uint p2);
    [HotfixDelegate]
    public delegate System.Collections.Generic.List<Cross.Variant> __Gen_Hotfix_Delegate168(object p0, uint p1, object p2);
    [HotfixDelegate]
    public delegate bool __Gen_Hotfix_Delegate169(object p0, int p1);
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate17(object p0, object p1, object p2, uint p3, object p4);
    /// <summary>
    /// Five parameters: three uint values between two object arguments, returning a list of
    /// Variant.
    /// </summary>
    [HotfixDelegate]
    public delegate System.Collections.Generic.List<Cross.Variant> __Gen_Hotfix_Delegate170(object p0, uint p1, uint p2, uint p3, object p4);
    [HotfixDelegate]
    public delegate bool __Gen_Hotfix_Delegate171(object p0, uint p1, uint p2, int p3);
    [HotfixDelegate]
    public delegate int __Gen_Hotfix_Delegate172(object p0, object p1, object p2);
    [HotfixDelegate]
    public delegate string[] __Gen_Hotfix_Delegate173(object p0, int p1, int p2);
    [HotfixDelegate]
    public delegate System.Collections.Generic.List<Cross.Variant> __Gen_Hotfix_Delegate174(object p0, int p1, bool p2, bool p3);
    [HotfixDelegate]
    public delegate System.Collections.Generic.List<Cross.Variant> __Gen_Hotfix_Delegate175(object p0);
    [HotfixDelegate]
    public delegate bool __Gen_Hotfix_Delegate176(object p0, uint p1, uint p2);
    [HotfixDelegate]
    public delegate Cross.Variant __Gen_Hotfix_Delegate177(object p0, uint p1, uint p2, uint p3);
    [HotfixDelegate]
    public delegate int __Gen_Hotfix_Delegate178(object p0, int p1, int p2, int p3);
    [HotfixDelegate]
    public delegate System.Collections.Generic.List<int> __Gen_Hotfix_Delegate179(object p0, int p1, int p2);
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate18(object p0, object p1, object p2);
    [HotfixDelegate]
    public delegate System.Collections.Generic.List<float> __Gen_Hotfix_Delegate180(object p0, uint p1);
    [HotfixDelegate]
    public delegate bool __Gen_Hotfix_Delegate181(object p0, uint p1, int p2);
    [HotfixDelegate]
    public delegate Cross.Variant __Gen_Hotfix_Delegate182(object p0, int p1, uint p2);
    [HotfixDelegate]
    public delegate Cross.Variant __Gen_Hotfix_Delegate183(object p0, object p1, uint p2, int p3);
    [HotfixDelegate]
    public delegate uint __Gen_Hotfix_Delegate184(object p0);
    [HotfixDelegate]
    public delegate System.Collections.Generic.List<Cross.Variant> __Gen_Hotfix_Delegate185(object p0, uint p1, int p2, uint p3);
    /// <summary>
    /// Returns a Dictionary from int to int, a reference the caller may receive as null.
    /// </summary>
    [HotfixDelegate]
    public delegate System.Collections.Generic.Dictionary<int, int> __Gen_Hotfix_Delegate186(object p0);
    [HotfixDelegate]
    public delegate System.Collections.Generic.List<string> __Gen_Hotfix_Delegate187(object p0);
    [HotfixDelegate]
    public delegate System.Collections.Generic.List<uint> __Gen_Hotfix_Delegate188(object p0);
    [HotfixDelegate]
    public delegate uint __Gen_Hotfix_Delegate189(object p0, uint p1, uint p2);
    /// <summary>
    /// Ten parameters with bool flags at positions 5, 6 and 8 among object arguments; since
    /// matching is positional, swapping two flags still compiles.
    /// </summary>
    [HotfixDelegate]
    public delegate System.Collections.Generic.IEnumerator<UnityEngine.WWW> __Gen_Hotfix_Delegate19(object p0, object p1, object p2, object p3, object p4, bool p5, bool p6, object p7, bool p8, object p9);
    [HotfixDelegate]
    public delegate Cross.Variant __Gen_Hotfix_Delegate190(object p0, int p1, int p2, int p3);
    /// <summary>
    /// Delegate191 through Delegate219 mostly share the (object, int) parameter list and differ
    /// only in return type, which is why each needs its own delegate.
    /// </summary>
    [HotfixDelegate]
    public delegate NpcData __Gen_Hotfix_Delegate191(object p0, int p1);
    [HotfixDelegate]
    public delegate BaseModelTemplate __Gen_Hotfix_Delegate192(object p0, int p1);
    [HotfixDelegate]
    public delegate PlayerAndEquipModel __Gen_Hotfix_Delegate193(object p0, int p1);
    [HotfixDelegate]
    public delegate byte[] __Gen_Hotfix_Delegate194(object p0, object p1);
    [HotfixDelegate]
    public delegate ArtRes __Gen_Hotfix_Delegate195(object p0, object p1);
    [HotfixDelegate]
    public delegate SkillTemplate __Gen_Hotfix_Delegate196(object p0, int p1);
    [HotfixDelegate]
    public delegate Skill __Gen_Hotfix_Delegate197(object p0, int p1);
    [HotfixDelegate]
    public delegate SkillDamageShowConfig __Gen_Hotfix_Delegate198(object p0, int p1);
    [HotfixDelegate]
    public delegate MapInfoConfig __Gen_Hotfix_Delegate199(object p0, int p1);
    /// <summary>
    /// Takes no arguments and returns a DebugTrace reference.
    /// </summary>
    [HotfixDelegate]
    public delegate DebugTrace __Gen_Hotfix_Delegate2();
    /// <summary>
    /// Seven parameters, with bool flags at positions 4 and 5, returning a generic IEnumerator of
    /// WWW that yields typed items.
    /// </summary>
    [HotfixDelegate]
    public delegate System.Collections.Generic.IEnumerator<UnityEngine.WWW> __Gen_Hotfix_Delegate20(object p0, object p1, object p2, object p3, bool p4, bool p5, object p6);
    [HotfixDelegate]
    public delegate ShakeParamConfig __Gen_Hotfix_Delegate200(object p0, int p1);
    [HotfixDelegate]
    public delegate Rechargeinfo __Gen_Hotfix_Delegate201(object p0, int p1);
    [HotfixDelegate]
    public delegate Rechargeinfo __Gen_Hotfix_Delegate202(object p0, object p1);
    [HotfixDelegate]
    public delegate CameraViewParamConfig __Gen_Hotfix_Delegate203(object p0, int p1);
    [HotfixDelegate]
    public delegate AtlasCtrlConfig __Gen_Hotfix_Delegate204(object p0, object p1);
    /// <summary>
    /// Unlike its (object, int) neighbours, this one takes two int values after the object.
    /// </summary>
    [HotfixDelegate]
    public delegate HeadColorConifg __Gen_Hotfix_Delegate205(object p0, int p1, int p2);
    [HotfixDelegate]
    public delegate Monster __Gen_Hotfix_Delegate206(object p0, int p1);
    [HotfixDelegate]
    public delegate System.Collections.Generic.List<MapCacheConfig> __Gen_Hotfix_Delegate207(object p0, int p1);
    /// <summary>
    /// Takes four int values between two object arguments and returns a JumpActionConfig.
    /// </summary>
    [HotfixDelegate]
    public delegate JumpActionConfig __Gen_Hotfix_Delegate208(object p0, int p1, int p2, int p3, int p4, object p5);
    [HotfixDelegate]
    public delegate CameraCurve __Gen_Hotfix_Delegate209(object p0, int p1);
    [HotfixDelegate]
    public delegate void __Gen_Hotfix_Delegate21(uint p0, object p1);
    [HotfixDelegate]
    public delegate System.Collections.Generic.List<UnityEngine.Vector2> __Gen_Hotfix_Delegate210(object p0, int p1);
    [HotfixDelegate]
    public delegate StateConfig __Gen_Hotfix_Delegate211(object p0, int p1, int p2);
    [HotfixDelegate]
    public delegate LockBossCameraConfig __Gen_Hotfix_Delegate212(object p0, int p1);
    [HotfixDelegate]
    public delegate GuildData __Gen_Hotfix_Delegate213(object p0, int p1, int p2);
    [HotfixDelegate]
    public delegate ActiveIconData __Gen_Hotfix_Delegate214(object p0, int p1);
    [HotfixDelegate]
    public delegate SystemSettingConfig __Gen_Hotfix_Delegate215(object p0, int p1);
    [HotfixDelegate]
    public delegate System.Collections.Generic.List<LoadingTips> __Gen_Hotfix_Delegate216(object p0, int p1);
    [HotfixDelegate]
    public delegate TalkWordsConfig __Gen_Hotfix_Delegate217(object p0, object p1);
    [HotfixDelegate]
    public delegate OpenSystemPageData __Gen_Hotfix_Delegate218(object p0, int p1, int p2);
    /// <summary>
    /// Returns an array of NewServerActiveData, which may be null or of any length.
    /// </summary>
    [HotfixDelegate]
    public delegate NewServerActiveData[] __Gen_Hotfix_Delegate219(object p0, int p1);
}

/// <summary>
/// 模型上的着色特效种类（只经由热修复桥传递）
/// </summary>
public enum eShaderEffectType
{
}

/// <summary>
/// 模型着色特效管理（只经由热修复桥传递）
/// </summary>
public class ShaderEfectManagerN
{
}

/// <summary>
/// 分包资源的类型（SubpackageConfig.ResourceType 的取值，决定资源在包里的目录）
/// </summary>
public enum eAssetBundleType
{
    scene = 1,
    character = 2,
    particle = 3,
    anim = 4,
}

/*
 * Enum with three asset kinds; default(AssetType) is Normal, whose value is zero.
 */
namespace AssetBundles
{
    public enum AssetType
    {
        Normal = 0,
        UI = 1,
        Scene = 2,
    }
}

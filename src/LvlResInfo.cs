/// <summary>
/// 按角色等级分段的资源：等级在 [MinLvl, MaxLvl) 的使用这一段，versionAdd 加在写入本地的资源版本号上
/// </summary>
[System.Serializable]
public class LvlResInfo
{
    public int MinLvl;
    public int MaxLvl;
    public int versionAdd;
}

/// <summary>
/// 装备连锁（强化、镶嵌、附魂）提示的当前与下一级的等级和属性说明，空串为没有
/// </summary>
public class BagLinkInfo
{
    /// <summary>
    /// Level text, paired with curAtt and nextAtt for the same tier.
    /// </summary>
    public string curlevel;
    public string nextlevel;
    public string curAtt;
    public string nextAtt;
}

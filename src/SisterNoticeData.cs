/// <summary>
/// 右下角提示（UIToolRightBottonTip）的一条：背包里的一件物品与提示的种类
/// </summary>
public class SisterNoticeData
{
    /// <summary>点按钮做什么："batchuse" 批量使用，"item" 使用</summary>
    public string type;
    /// <summary>提示说明；"msg_betterequip" 为更好的装备（显示战力）</summary>
    public string desc;
    /// <summary>按钮文字在语言包 beginner_guide_sister 里的键</summary>
    public string label;
    /// <summary>提示的物品</summary>
    public BagItem data;
}

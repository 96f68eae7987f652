/// <summary>
/// 卖给商店的一件物品（可回购）：物品与卖得的铜钱
/// </summary>
public class sellItemInfo
{
    public uint id;
    public BagItem item;
    public uint earn;
}

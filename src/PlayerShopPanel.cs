/// <summary>
/// 交易所：购买、出售、我的上架页
/// </summary>
public class PlayerShopPanel : TabPad
{
}

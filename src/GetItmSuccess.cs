/// <summary>
/// 获得物品成功的提示界面
/// </summary>
public class GetItmSuccess : PadBase
{
}

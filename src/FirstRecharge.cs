/// <summary>
/// 首充大礼界面
/// </summary>
public class FirstRecharge : PadBase
{
}

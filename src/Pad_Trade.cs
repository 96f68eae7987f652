/// <summary>
/// 交易界面（玩家间交易）
/// </summary>
public class Pad_Trade : PadBase
{
}

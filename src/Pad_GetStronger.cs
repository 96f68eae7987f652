/// <summary>
/// 变强指引界面
/// </summary>
public class Pad_GetStronger : TabPad
{
}

/// <summary>
/// 巡守界面
/// </summary>
public class XunshouScript : TabPad
{
}

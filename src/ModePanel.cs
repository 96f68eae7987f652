/// <summary>
/// 模式选择界面（只经由热修复桥传递）
/// </summary>
public class ModePanel
{
}

/// <summary>
/// 邮件界面：收件箱与系统邮件页
/// </summary>
public class mailPanel : TabPad
{
}

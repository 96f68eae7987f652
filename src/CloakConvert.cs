/// <summary>
/// 幻化界面
/// </summary>
public class CloakConvert : TabPad
{
}

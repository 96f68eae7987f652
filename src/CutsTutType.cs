/// <summary>
/// 过场里的引导种类
/// </summary>
public enum CutsTutType
{
    skill = 0,
}

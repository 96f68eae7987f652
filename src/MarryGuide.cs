/// <summary>
/// 婚礼副本的引导：与积分副本一样显示击杀进度和 BOSS 是否出现
/// </summary>
public class MarryGuide : PointGuide
{
}

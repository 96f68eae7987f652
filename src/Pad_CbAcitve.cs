/// <summary>
/// 合服活动：与节日活动相同的界面，活动列表来自合服活动数据
/// </summary>
public class Pad_CbAcitve : Pad_FestivalActive
{
}

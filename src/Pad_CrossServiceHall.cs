/// <summary>
/// 跨服活动大厅
/// </summary>
public class Pad_CrossServiceHall : TabPad
{
}

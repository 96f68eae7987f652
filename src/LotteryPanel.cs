/// <summary>
/// 开服活动（幸运转盘）：打开到第 index 页
/// </summary>
public class LotteryPanel : TabPad
{
    public int index = 1;

    public override void ShowPad(bool isShow)
    {
        base.ShowPad(isShow);
        if (isShow)
        {
            // index counts from 1, so the default of 1 passes 0 to SelectTab. The tab is only
            // selected when the pad is shown.
            SelectTab(index - 1);
        }
    }
}

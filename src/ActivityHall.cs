/// <summary>
/// 活动大厅：日常、竞技等页；竞技场显示剩余挑战与购买次数
/// </summary>
public class ActivityHall : TabPad
{
    public UILabel challengeTimesLabel;
    public int challengeTimes;
    public int buyTimes;

    /// <summary>竞技场消息（s2c_olarena_ladder）里的剩余挑战次数、已购买次数；消息未带的字段为负，保留原值</summary>
    public void SetChallengeTimes(int times, int buycnt)
    {
        // A negative value means the field was absent, so 0 is still taken as a real count.
        if (times >= 0)
        {
            challengeTimes = times;
        }
        if (buycnt >= 0)
        {
            buyTimes = buycnt;
        }
        if (challengeTimesLabel != null)
        {
            // Shows remaining challenges over purchases, e.g. 3/1. Nothing is shown when no label
            // is assigned.
            challengeTimesLabel.text = challengeTimes + "/" + buyTimes;
        }
    }
}

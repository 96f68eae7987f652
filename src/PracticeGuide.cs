/*
 * Each call to _setModeF fills the round label and the participant list from LvlInfo, and leaves
 * both labels untouched when LvlInfo is null.
 */
using NetSocket.Request;

/// <summary>
/// 比武（kumite）副本的引导：参加的玩家、等级和战力，当前回合
/// </summary>
public class PracticeGuide : CopyGuideBase
{
    public UILabel players;
    public UILabel round;

    public void _setModeF()
    {
        ShowGuide();
        s2c_enter_lvl_res data = LvlInfo;
        if (data == null)
        {
            return;
        }
        if (round != null)
        {
            // A cur_round of -9999999 leaves the label empty.
            round.text = data.cur_round != -9999999 ? data.cur_round.ToString() : string.Empty;
        }
        if (players != null)
        {
            string str = string.Empty;
            if (data.kumiteply != null)
            {
                for (int i = 0; i < data.kumiteply.Count; i++)
                {
                    kumiteply p = data.kumiteply[i];
                    // Each line reads as "name Lv<lvl> <combpt>", and a null kumiteply gives an
                    // empty label.
                    str += p.name + " Lv" + p.lvl + " " + p.combpt + "\n";
                }
            }
            players.text = str;
        }
    }
}

/*
 * Fills the battlefield guide labels from the current level info: one line per side with its
 * points, and the player's kill, death and assist record.
 */
using NetSocket.Request;

/// <summary>
/// 战场副本的引导：各方积分和自己的击杀/死亡/助攻
/// </summary>
public class BattleGuide : CopyGuideBase
{
    public UILabel sidePoints;
    public UILabel killRecord;

    public void _setModeB()
    {
        // The guide is shown before the null check, so it appears even with no level data and then
        // keeps its old label text.
        ShowGuide();
        s2c_enter_lvl_res data = LvlInfo;
        if (data == null)
        {
            return;
        }
        if (sidePoints != null)
        {
            string str = string.Empty;
            if (data.sidept != null)
            {
                for (int i = 0; i < data.sidept.Count; i++)
                {
                    // Each side becomes "sideid: pt" on its own line, e.g. side 1 with 40 points
                    // gives "1: 40".
                    str += data.sidept[i].sideid + ": " + data.sidept[i].pt + "\n";
                }
            }
            sidePoints.text = str;
        }
        if (killRecord != null)
        {
            // 击杀/死亡/助攻
            killRecord.text = data.kprec == null ? string.Empty
                : data.kprec.kp + "/" + data.kprec.dc + "/" + data.kprec.ac;
        }
    }
}

/*
 * Fills the cross-server boss guide: after the shared header it writes one line per km entry,
 * giving the monster's language name and its cntleft. When km is null the label is set empty.
 */
using NetSocket.Request;

/// <summary>
/// 跨服 BOSS 副本的引导：各 BOSS 还剩多少
/// </summary>
public class CrossBossGuide : CopyGuideBase
{
    public UILabel bossLeft;

    public void _setModeD()
    {
        ShowGuide();
        s2c_enter_lvl_res data = LvlInfo;
        if (bossLeft == null || data == null)
        {
            return;
        }
        string str = string.Empty;
        if (data.km != null)
        {
            for (int i = 0; i < data.km.Count; i++)
            {
                str += SystemManager.database.GetLanguagePark("monName", data.km[i].mid.ToString()) + " " + data.km[i].cntleft + "\n";
            }
        }
        bossLeft.text = str;
    }
}

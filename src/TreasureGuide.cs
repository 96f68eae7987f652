/*
 * Shows the treasure-copy guide and lists each monster kind on its own line, with its name from
 * the monName language sheet and how many are left.
 */
using NetSocket.Request;

/// <summary>
/// 寻宝副本的引导：各种怪物还剩多少
/// </summary>
public class TreasureGuide : CopyGuideBase
{
    public UILabel monLeft;

    public void _setModeC()
    {
        ShowGuide();
        s2c_enter_lvl_res data = LvlInfo;
        // The guide is shown even when the label or the level data is missing.
        if (monLeft == null || data == null)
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
        monLeft.text = str;
    }
}

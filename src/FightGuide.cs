/*
 * Shows the guide, then fills the camp points label with one "sideid: pt" line per side from the
 * current level's data; with no data the label is set to an empty string.
 */
using NetSocket.Request;

/// <summary>
/// 阵营战的引导：双方阵营积分
/// </summary>
public class FightGuide : CopyGuideBase
{
    public UILabel campPoints;

    public void OnOpenCampWarInfo()
    {
        ShowGuide();
        s2c_enter_lvl_res data = GameDataManager.levelData._cur_level;
        if (campPoints == null)
        {
            return;
        }
        string str = string.Empty;
        if (data != null && data.sidept != null)
        {
            for (int i = 0; i < data.sidept.Count; i++)
            {
                str += data.sidept[i].sideid + ": " + data.sidept[i].pt + "\n";
            }
        }
        campPoints.text = str;
    }
}

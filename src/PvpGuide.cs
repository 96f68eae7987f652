/*
 * Each frame shows startTip as a countdown to the current level's preptm while isNeedStart is set
 * and that time is still ahead, and hides it otherwise.
 */
using NetSocket.Request;

/// <summary>
/// PVP 副本的引导：需要等待开始时显示开始倒计时（准备时间 preptm）
/// </summary>
public class PvpGuide : CopyGuideBase
{
    public UILabel startTip;

    /// <summary>是否要显示开始倒计时</summary>
    public bool isNeedStart;

    protected override void Update()
    {
        base.Update();
        if (startTip == null)
        {
            return;
        }
        s2c_enter_lvl_res data = GameDataManager.levelData._cur_level;
        // cur_server_tm is divided by 1000 so that it compares in the same unit as preptm.
        long now = NetSocket.Connection.cur_server_tm / 1000;
        if (isNeedStart && data != null && data.preptm != -9999999 && data.preptm > now)
        {
            startTip.gameObject.SetActive(true);
            // Because the check above keeps preptm greater than now, the difference is positive
            // before the uint cast; for example, preptm 1030 and now 1000 give 30.
            startTip.text = UIUtility.get_time((uint)(data.preptm - now), true, true);
        }
        else
        {
            startTip.gameObject.SetActive(false);
        }
    }
}

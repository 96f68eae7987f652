/*
 * Fills the clan war guide block: it shows the shared guide header, then reads the current level's
 * cltwar data and writes the top clan's points, this clan's points and the remaining count into
 * whichever labels are assigned.
 */
using NetSocket.Request;

/// <summary>
/// 帮派领地战的引导：积分最高的帮派的积分、本帮积分、剩余次数
/// </summary>
public class ClanWarGuide : CopyGuideBase
{
    public UILabel maxClan;
    public UILabel selfClan;
    public UILabel cntLeft;

    public void _setCltwarInfo()
    {
        ShowGuide();
        s2c_enter_lvl_res data = LvlInfo;
        cltwar war = data != null ? data.cltwar : null;
        if (war == null)
        {
            return;
        }
        if (maxClan != null)
        {
            maxClan.text = war.max_clanpt.ToString();
        }
        if (selfClan != null)
        {
            selfClan.text = war.self_clanpt.ToString();
        }
        if (cntLeft != null)
        {
            // A count equal to -9999999 leaves the label blank instead of printing the number.
            cntLeft.text = war.cntleft != -9999999 ? war.cntleft.ToString() : string.Empty;
        }
    }
}

/*
 * Shows the Taiji wheel's step count and award count from the server message, and shows the rotate
 * button while steps remain. step holds the last value set by InitTaiji or CanRotate.
 */
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 九天问道（太极盘）：当前步数、奖励，能否转动
/// </summary>
public class Pad_TaijiPan : PadBase
{
    public UILabel stepLabel;
    public UILabel awardLabel;
    public GameObject rotateBtn;
    public uint step;

    public void InitTaiji(s2c_ply_msg msg)
    {
        step = msg.step;
        if (stepLabel != null)
        {
            stepLabel.text = step.ToString();
        }
        if (awardLabel != null)
        {
            // A null award list counts as 0. This method does not touch the rotate button.
            awardLabel.text = msg.chess_awds != null ? msg.chess_awds.Count.ToString() : "0";
        }
    }

    /// <summary>转到第 newStep 步：还有步数时可以继续转</summary>
    public void CanRotate(int newStep)
    {
        step = (uint)newStep;
        if (stepLabel != null)
        {
            stepLabel.text = step.ToString();
        }
        // The check uses the int, so a newStep of 0 or below hides the button.
        NGUITools.SetActive(rotateBtn, newStep > 0);
    }
}

/*
 * Shows the dice-board game's state from server messages: labels for gate, step, remaining throws,
 * next throw time and bought throws. It also moves the piece onto the cell transform for the
 * current step. Each handler updates only the fields its message carries.
 */
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 江湖奇遇（掷骰子走格子）：关卡、格子、剩余次数、下次可掷时间、绑元购买次数
/// </summary>
public class PlayCrapsPanel : PadBase
{
    /// <summary>人物棋子</summary>
    public Transform RoleTrs;
    /// <summary>骰子</summary>
    public GameObject ShaiziTrs;
    public UILabel gateLabel;
    public UILabel stepLabel;
    public UILabel leftCntLabel;
    public UILabel throwTimeLabel;
    public UILabel buyCntLabel;
    /// <summary>格子的位置</summary>
    public Transform[] cells = new Transform[0];

    private void SetText(UILabel label, object value)
    {
        // Unwired labels are skipped, so the panel works with any subset of labels assigned.
        if (label != null)
        {
            label.text = value.ToString();
        }
    }

    private void MoveRole(uint step)
    {
        // The step indexes cells directly, with step 0 as the first cell. A step out of range, or
        // an empty cell, leaves the piece where it is; for example, with 5 cells, step 7 does not
        // move it.
        if (RoleTrs != null && step < cells.Length && cells[step] != null)
        {
            RoleTrs.position = cells[step].position;
        }
    }

    public void S2CRichmanDataBack(rich__man_data data)
    {
        SetText(gateLabel, data.cur_gate);
        SetText(stepLabel, data.cur_step);
        SetText(leftCntLabel, data.richman_leftcnt);
        SetText(buyCntLabel, data.bndyb_buy_cnt);
        SetText(throwTimeLabel, data.next_throw_tm);
        MoveRole(data.cur_step);
    }

    /// <summary>走完：upgate 为进入下一关，back 为回到起点</summary>
    public void S2CMoveFinBack(s2c_ply_msg msg, bool upgate, bool back)
    {
        SetText(gateLabel, msg.cur_gate);
        SetText(stepLabel, msg.cur_step);
        // On a gate change or a return, the piece goes to cell 0 while the step label still shows
        // msg.cur_step.
        MoveRole(back || upgate ? 0u : msg.cur_step);
    }

    /// <summary>掷骰结果：要走到的格子</summary>
    public void S2CRowBack(s2c_ply_msg msg)
    {
        NGUITools.SetActive(ShaiziTrs, true);
        // The piece jumps straight to the rolled cell. The dice object is only activated here,
        // never hidden.
        MoveRole(msg.mov_to_step);
    }

    public void S2Cthrow_tm(s2c_ply_msg msg)
    {
        SetText(throwTimeLabel, msg.next_throw_tm);
    }

    public void S2Cbndyb_cnt(s2c_ply_msg msg)
    {
        SetText(buyCntLabel, msg.bndyb_buy_cnt);
    }

    public void S2Cleftcnt(s2c_ply_msg msg)
    {
        SetText(leftCntLabel, msg.richman_leftcnt);
    }
}

/*
 * Shows another player's queried name, level and combat power in this panel and opens it, and
 * closing the panel runs a one-shot callback.
 */
using System;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 角色信息（查看其他玩家）：名字、等级、战力
/// </summary>
public class RoleInfoScript : PadBase
{
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel combptLabel;
    /// <summary>关闭时执行一次</summary>
    public Action OnCloseDo;

    public uint currentCid;

    /// <summary>查到的玩家信息（第一个参数为查询的 cid）</summary>
    public void setVlaue(uint cid, s2c_query_ply_info_res info)
    {
        currentCid = cid;
        if (nameLabel != null)
        {
            nameLabel.text = info.name;
        }
        if (levelLabel != null)
        {
            levelLabel.text = info.level.ToString();
        }
        if (combptLabel != null)
        {
            combptLabel.text = info.combpt.ToString();
        }
        ShowPad(true);
    }

    public override void ShowPad(bool isShow)
    {
        base.ShowPad(isShow);
        if (!isShow && OnCloseDo != null)
        {
            // Cleared before running so it fires once per assignment; a callback that closes the
            // panel again or sets a new callback won't rerun itself.
            Action a = OnCloseDo;
            OnCloseDo = null;
            a();
        }
    }
}

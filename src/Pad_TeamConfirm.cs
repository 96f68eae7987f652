/*
 * Lists the teammates before entering a copy, online ones in white and offline ones in grey. Shows
 * or hides the cross-server confirmation according to the server's result.
 */
using System.Collections.Generic;
using System.Text;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 组队确认：进入副本前列出队员，跨服时确认
/// </summary>
public class Pad_TeamConfirm : PadBase
{
    public UILabel membersLabel;
    public GameObject centPlyRoot;

    public void Set_Team_Confirm(List<team_teammate> mates)
    {
        if (membersLabel == null)
        {
            return;
        }
        StringBuilder sb = new StringBuilder();
        if (mates != null)
        {
            for (int i = 0; i < mates.Count; i++)
            {
                // These are NGUI colour tags: [ffffff] is white for online, [808080] is grey for
                // offline, and [-] closes the colour. Each name goes on its own line.
                sb.Append(mates[i].online ? "[ffffff]" : "[808080]").Append(mates[i].name).Append("[-]\n");
            }
        }
        membersLabel.text = sb.ToString().TrimEnd('\n');
    }

    /// <summary>队长发起跨服：打开确认</summary>
    public void SendSvreCentPly(s2c_create_team_res data)
    {
        // data.res both shows the confirm root and opens the pad. A false result hides both.
        NGUITools.SetActive(centPlyRoot, data.res);
        ShowPad(data.res);
    }
}

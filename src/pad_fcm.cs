/*
 * Sends the trimmed ID number and name, together with the character's cid, to APP.RegFcm, then
 * shows the r field of the JSON reply in resultLabel.
 */
using System;
using UnityEngine;

/// <summary>
/// 防沉迷：输入身份证号与姓名注册
/// </summary>
public class pad_fcm : PadBase
{
    public UIInput cardIdInput;
    public UIInput cardNameInput;
    public UILabel resultLabel;

    public void OnClickSubmit()
    {
        string id = cardIdInput != null ? cardIdInput.value.Trim() : string.Empty;
        string name = cardNameInput != null ? cardNameInput.value.Trim() : string.Empty;
        // If either field is empty after trimming, the method stops here and no request is sent.
        if (id.Length == 0 || name.Length == 0)
        {
            return;
        }
        APP.Instance.RegFcm(id, name, PlayerManager.characterInfo.cid, delegate(SimpleJSON.JSONNode json)
        {
            if (resultLabel != null)
            {
                resultLabel.text = json["r"].Value;
            }
        });
    }
}

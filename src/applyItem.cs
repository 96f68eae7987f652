/*
 * Shows one join request and answers it. Each button sends the reply for the stored id through the
 * team data, then removes that request from the local list and plays the click sound.
 */
using UnityEngine;

/// <summary>
/// 入队申请面板（UIToolApplyPanel）的一项：申请者的名字、职业、等级，同意/拒绝按钮。
/// 同意或拒绝都回复服务器（cofirm_join_team_req）并把该申请从队伍数据的申请列表中移除。
/// </summary>
public class applyItem : MonoBehaviour
{
    public UILabel playerName;
    public UILabel playerCarr;
    public UILabel playerLevel;

    private uint cid;

    public uint Cid
    {
        get { return cid; }
    }

    public void SetData(team_join_reqs data)
    {
        if (data == null)
        {
            return;
        }
        cid = data.cid;
        if (playerName != null)
        {
            playerName.text = data.name;
        }
        if (playerCarr != null)
        {
            playerCarr.text = SystemManager.database.GetLanguagePark("carr", "carr_" + data.carr);
        }
        if (playerLevel != null)
        {
            playerLevel.text = data.level.ToString();
        }
    }

    public void OnClickAgree()
    {
        _answer(true);
    }

    public void OnClickRefuse()
    {
        _answer(false);
    }

    private void _answer(bool approved)
    {
        // cid stays 0 until SetData receives a request, so until then clicks do nothing.
        if (cid == 0)
        {
            return;
        }
        uint reqCid = cid;
        GameDataManager.teamData.cofirm_join_team_req(reqCid, approved);
        GameDataManager.teamData.remove_req(reqCid);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
}

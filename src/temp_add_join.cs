/*
 * A row in the team join-request list. SetData stores the request and fills the name, the level
 * and a localized class label keyed carr_ plus the carr value. Clicking the row walks up the
 * parent chain to the nearest UIToolTeamTip and hands it the stored request.
 */
using UnityEngine;

/// <summary>
/// 入队申请提示（UIToolTeamTip 的申请页）列表中的一项：显示申请者，点选后成为提示框当前要回复的申请。
/// </summary>
public class temp_add_join : MonoBehaviour
{
    public UILabel playerName;
    public UILabel playerLevel;
    public UILabel playerCarr;

    private team_join_reqs _data;

    public team_join_reqs data
    {
        get { return _data; }
    }

    public void SetData(team_join_reqs data)
    {
        // The request is stored even when null, and a null request makes a later OnClickSelect do
        // nothing.
        _data = data;
        if (data == null)
        {
            return;
        }
        if (playerName != null)
        {
            playerName.text = data.name;
        }
        if (playerLevel != null)
        {
            playerLevel.text = data.level.ToString();
        }
        if (playerCarr != null)
        {
            playerCarr.text = SystemManager.database.GetLanguagePark("carr", "carr_" + data.carr);
        }
    }

    /// <summary>点选本项：所属的 UIToolTeamTip 记下这条申请</summary>
    public void OnClickSelect()
    {
        UIToolTeamTip tip = _findTip();
        if (tip != null && _data != null)
        {
            tip.SelectTeamTip(_data);
        }
    }

    private UIToolTeamTip _findTip()
    {
        // The search starts at the parent, so a UIToolTeamTip on this row's own object is not
        // found.
        Transform t = transform.parent;
        while (t != null)
        {
            UIToolTeamTip tip = t.GetComponent<UIToolTeamTip>();
            if (tip != null)
            {
                return tip;
            }
            t = t.parent;
        }
        return null;
    }
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Answers team requests on two pages. Index 1 lists join requests, and index 2 shows an
/// invitation. SetData records the page in curIndex, and Agree and Refuse read it to pick which
/// team call to answer. A join request is answered for cur_data, which SelectTeamTip stores. An
/// invitation is answered for the teamid kept by SetInviteTip.
/// </summary>
public class UIToolTeamTip : MonoBehaviour
{
    public Transform childParent;
    public UIGrid _grid;
    public UIScrollView ScrollView;
    public GameObject JoinPage;
    public GameObject InvitePage;
    public GameObject _team_join_reqs;
    public UILabel inviteLabel;

    private team_join_reqs cur_data;
    private int curIndex;
    private Dictionary<uint, team_join_reqs> _TeamJoins;

    private uint teamid;

    public void SetData(int index,List<team_join_reqs> teamJoins = null, NetSocket.Request.s2c_invite_join_team inviteJoin = null)
    {
        if (index == 1)
        {
            curIndex = 1;
            if(teamJoins != null && teamJoins.Count > 0)
            {
                // The join page is forced visible only while the apply panel tip is hidden; the
                // list is refreshed either way.
                if (!UIToolTipManager.Instance.ToolApplyPanelTip.gameObject.activeSelf)
                {
                    JoinPage.SetActive(true);
                    InvitePage.SetActive(false);
                }

                _setJoinsData(teamJoins);

            }
            else 
            {
                // With no requests, every row and the join page are hidden; the invite page is
                // left as it was.
                for (int i = 0; i < childParent.childCount; i++)
                {
                    childParent.GetChild(i).gameObject.SetActive(false);
                }
                JoinPage.SetActive(false);
            }
            
        }
        else if (index == 2)
        {
            curIndex = 2;
            // A null invitation still switches curIndex to 2, but the pages stay as they were.
            if (inviteJoin != null)
            {
                JoinPage.SetActive(false);
                InvitePage.SetActive(true);
                SetInviteTip(inviteJoin);
            }
        }

    }

    private void _setJoinsData(List<team_join_reqs> data)
    {
        if (data.Count >= childParent.childCount)
        {
            // Example: with 2 rows and 5 requests, 3 prefabs are created. With 6 rows and 4
            // requests, the loop below hides the last two, children 5 and 4.
            int num = data.Count - childParent.childCount;
            for (int i = 0; i < num; i++)
            {
                CreatPrefab();
            }
        }
        else
        {
            int num = childParent.childCount-data.Count;
            for (int i = 0; i < num; i++)
            {
                childParent.GetChild(childParent.childCount-1-i).gameObject.SetActive(false);
            }
        }

        _TeamJoins = new Dictionary<uint, team_join_reqs>();

        for (int i = 0; i < data.Count; i++)
        {
            childParent.GetChild(i).GetComponent<temp_add_join>().SetData(data[i]);
            childParent.GetChild(i).gameObject.SetActive(true);
        }

        // The first request gets OnClickSelect and its toggle turned on, and the scroll view is
        // reset to its starting position.
        if (data.Count > 0)
        {
            childParent.GetChild(0).GetComponent<temp_add_join>().OnClickSelect();
            childParent.GetChild(0).GetComponent<UIToggle>().Set(true);
        }

        _grid.repositionNow = true;
        ScrollView.SetDragAmount(0f, 0f, false);
    }

    private void CreatPrefab()
    {
        GameObject newPrefab = GameObject.Instantiate(_team_join_reqs) as GameObject;
        newPrefab.transform.parent = childParent;
        newPrefab.transform.localPosition = Vector3.zero;
        newPrefab.transform.localScale = Vector3.one;
    }

    public void SelectTeamTip(team_join_reqs select)
    {
        cur_data = select;
    }

    private void SetInviteTip(NetSocket.Request.s2c_invite_join_team tip)
    {
        string temp = SystemManager.database.GetLanguagePark("UIMdlgTeam", "inviteInTeam");
        temp = DebugTrace.Printf(temp, "[00ff00]" + tip.name + "[-]");
        inviteLabel.text = temp;
        // The inviter's cid is kept as teamid and sent with the answer to the invitation.
        teamid = tip.cid;
    }


    public void OnClickAgree()
    {
        // Agree closes only when curIndex is 1 or 2, while Refuse always closes.
        if (curIndex == 1)
        {
            GameDataManager.teamData.cofirm_join_team_req(cur_data.cid, true);
            OnClickClose();
        }
        else if (curIndex == 2)
        {
            GameDataManager.teamData.cofirm_invite_join_team(teamid, true);
            OnClickClose();
        }
    }

    public void OnClickRefuse()
    {
        if (curIndex == 1)
        {
            GameDataManager.teamData.cofirm_join_team_req(cur_data.cid, false);
        }
        else if (curIndex == 2)
        {
            GameDataManager.teamData.cofirm_invite_join_team(teamid, false);
        }
        OnClickClose();
    }

    public void OnClickClose()
    {
        JoinPage.SetActive(false);
        InvitePage.SetActive(false);
    }

}

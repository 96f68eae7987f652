/*
 * Lists published teams. Show(true) asks for the data, and the reply comes back through
 * get_publish_team. If the panel is still active at that point, the player's own team is filtered
 * out. The rows are drawn by reusing child items under listPos, creating more from listItem and
 * hiding extras.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIToolTeamPanel : MonoBehaviour
{
    private const int _maxTeamMemberNum = 5; 

    public Transform listPos;
    public GameObject listItem;
    public GameObject noLabel;

    private List<team_info> _pubedTeamArr = new List<team_info>();

    public void Show(bool isShow)
    {
        this.gameObject.SetActive(isShow);

        if (isShow)
        {
            _refreshPubedTeamData();
        }
    }

    private teamItem CreatTeamItem()
    {
        GameObject go = GameObject.Instantiate(listItem) as GameObject;
        // A new child is appended as the last child of listPos, so child index i lines up with
        // data index i.
        go.transform.parent = listPos;
        go.transform.localScale = Vector3.one;
        teamItem item = go.GetComponent<teamItem>();
        return item;
    }

    private void _refreshPubedTeamData()
    {
        GameDataManager.teamData.get_pubed_team(0, 5, 1);
    }

    public void get_publish_team(NetSocket.Request.s2c_get_pubed_team_res data)
    {
        _pubedTeamArr = data.teaminfo;

        // Null and empty replies both show the empty label. An empty list then hides every row,
        // but a null list leaves the previous rows as they were.
        if (_pubedTeamArr == null || _pubedTeamArr.Count <= 0)
        {
            noLabel.SetActive(true);
        }
        else
        {
            noLabel.SetActive(false);
        }

        // A reply arriving after the panel was hidden updates the stored list and label but not
        // the rows.
        if (_shouldSetTeamPanel())
        {
            _getNearbyData();
        }
    }

    private void _getNearbyData()
    {
        if (_pubedTeamArr != null)
        {
            List<team_info> nearData = new List<team_info>();
            for (int i = 0; i < _pubedTeamArr.Count; i++)
            {
                // A team_id of 0 keeps every team; otherwise only the team whose tid matches the
                // player's is skipped.
                if (GameDataManager.teamData.team_id == 0)
                {
                    nearData.Add(_pubedTeamArr[i]);
                }
                else if (GameDataManager.teamData.team_id != _pubedTeamArr[i].tid)
                {
                    nearData.Add(_pubedTeamArr[i]);
                }
            }
            if (nearData != null)
            {
                RefreshNearTeambyData(nearData);
            }
        }
    }

    private void RefreshNearTeambyData(List<team_info> data)
    {
       
        if (data != null )
        {
            // Example: with 5 children and 3 teams, children 3 and 4 are hidden and 0 to 2 are
            // filled. With 2 children and 4 teams, 2 items are created first.
            if (listPos.childCount > data.Count)
            {
                for (int i = data.Count; i < listPos.childCount; i++)
                {
                    listPos.GetChild(i).gameObject.SetActive(false);
                }

                for (int i = 0; i < data.Count; i++)
                {
                    listPos.GetChild(i).GetComponent<teamItem>().SetData(data[i]);
                    listPos.GetChild(i).gameObject.SetActive(true);
                }
            }
            else if (listPos.childCount < data.Count)
            {
                for (int i = listPos.childCount; i < data.Count; i++)
                {
                    CreatTeamItem();
                }
                for (int i = 0; i < data.Count; i++)
                {
                    listPos.GetChild(i).GetComponent<teamItem>().SetData(data[i]);
                    listPos.GetChild(i).gameObject.SetActive(true);
                }
            }
            else if (listPos.childCount == data.Count)
            {
                for (int i = 0; i < data.Count; i++)
                {
                    listPos.GetChild(i).GetComponent<teamItem>().SetData(data[i]);
                    listPos.GetChild(i).gameObject.SetActive(true);
                }
            }
            listPos.GetComponent<UIGrid>().enabled = true;
        }
    }

    private bool _shouldSetTeamPanel()
    {
        if (this.gameObject.activeSelf)
        {
            return true;
        }

        return false;
    }

    public void OnClickClose()
    {
        UIToolTipManager.Instance.SetToolTipsHide();
    }
}

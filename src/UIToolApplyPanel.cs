/*
 * Shows the list of team join requests. Show activates the panel and pulls the requests from
 * GameDataManager.teamData, then rebuilds the list by reusing the child objects under listPos.
 * Extra copies of listItem are created when there are more requests than children, and leftover
 * children are hidden when there are fewer. With no requests, the panel shows noLabel and turns
 * off the apply marker on the team panel.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;


public  class  UIToolApplyPanel  :  MonoBehaviour
{
    public GameObject closeBtn;
    public Transform listPos;
    public GameObject listItem;
    public GameObject noLabel;
    List<team_join_reqs> data;
    
    applyItem CreatApplyItem ()
    {
        // Setting transform.parent keeps the world scale, so localScale is reset to one to make
        // the new item match its siblings.
        GameObject _obj = Instantiate ( listItem ) as GameObject;
        _obj.transform.parent = listPos ;
        _obj.transform.localScale = Vector3.one;
        return _obj.GetComponent<applyItem>() ;
    }
    
    public void Show(bool isShow)
	{
		gameObject.SetActive(isShow);
		if(isShow)
		{
            SetApplyData();
		}
	}

    public void SetApplyData()
    {
        data = GameDataManager.teamData.get_team_join_reqs();

        RefreshNearTeambyData(data);
    }

    private void RefreshNearTeambyData(List<team_join_reqs> data)
    {
        if (data != null)
        {
            // Example: 5 children and 3 requests hide children 3 and 4 and fill children 0 to 2. 2
            // children and 4 requests create two items first, then fill all four.
            if (listPos.childCount > data.Count)
            {
                for (int i = data.Count; i < listPos.childCount; i++)
                {
                    listPos.GetChild(i).gameObject.SetActive(false);
                }
                for (int i = 0; i < data.Count; i++)
                {
                    listPos.GetChild(i).GetComponent<applyItem>().SetData(data[i]);
                    listPos.GetChild(i).gameObject.SetActive(true);
                }
            }
            else if (listPos.childCount < data.Count)
            {
                for (int i = listPos.childCount; i < data.Count; i++)
                {
                    CreatApplyItem();
                }
                for (int i = 0; i < data.Count; i++)
                {
                    listPos.GetChild(i).GetComponent<applyItem>().SetData(data[i]);
                    listPos.GetChild(i).gameObject.SetActive(true);
                }
            }
            else if (listPos.childCount == data.Count)
            {
                for (int i = 0; i < data.Count; i++)
                {
                    listPos.GetChild(i).GetComponent<applyItem>().SetData(data[i]);
                    listPos.GetChild(i).gameObject.SetActive(true);
                }
            }
            listPos.GetComponent<UIGrid>().enabled = true;
        }

        noLabel.SetActive(false);

        // noLabel is cleared first and shown again only for a null or empty list, which is also
        // when the team panel's apply marker is turned off.
        if (data == null || data.Count <= 0)
        {
            GUIManager.Teampanel.setApplyRed(false);
            noLabel.SetActive(true);
        }
    }
    private bool _shouldSetTeamPanel()
    {
        if (gameObject.activeSelf )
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

/*
 * Fills an invite list with players from one of three sources: nearby players on the map, online
 * friends, or online clan members. A toggle event picks the source, and each source is turned into
 * a list of team_join_reqs entries. RefreshNearbyPlayerData then draws that list into reusable
 * inviteItem rows under listPosC. The nearby source makes two passes. The first pass builds the
 * list from cached remote-player data. The next pass asks the server for fresh data, registers
 * itself as the refresh callback with MsgManager, and returns without drawing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NetSocket.Request;
using Cross;

public class UIToolInvitePanel : MonoBehaviour
{
    public GameObject closeBtn;
    public UIToggle togCamp;
    public UIToggle togFriend;
    public UIToggle togNearby;
    public Transform listPosC;
    public GameObject listItem;
    public GameObject nolable;
    public Transform remoter;

    /// <summary>
    /// Deduplicated IIDs of the remote players whose GameObjects are currently active under
    /// remoter, rebuilt on every call to _getNearMapPlayer.
    /// </summary>
    List<uint> playerlist;
    List<msg_buddy> list;
    List<clan_plysC> tempclan;
    long _updata_members_tm = 0;
    /// <summary>
    /// Flips on each _getNearbyData call: true means build and draw the list, false means request
    /// fresh remote-player data first.
    /// </summary>
    bool firstRresh = true;
    long _updata_members_tmSpace = 600000;

    /// <summary>
    /// Turning togCamp on when the panel opens is expected to fire ChangeToggleIndex, so a list is
    /// loaded every time the panel is shown.
    /// </summary>
    public void Show(bool isShow)
    {
        gameObject.SetActive(isShow);
        if (isShow)
        {
            togCamp.Set(true);

        }
    }

    /// <summary>
    /// Creates one row from the listItem prefab under listPosC; the caller fills it later by child
    /// index.
    /// </summary>
    inviteItem CreatInviteItem()
    {
        GameObject go = GameObject.Instantiate(listItem) as GameObject;
        go.transform.parent = listPosC;
        // Reparenting keeps the world scale, so the local scale is reset for the row to match its
        // siblings.
        go.transform.localScale = Vector3.one;
        return go.GetComponent<inviteItem>();
    }

    public void ChangeToggleIndex()
    {
        // Acts only on the toggle that just switched on in group 23, so the matching off event of
        // the previous tab is ignored.
        if (UIToggle.current.value && UIToggle.current.group == 23)
        {
            if (UIToggle.current.name == "toggleA")
            {
                //附近玩家
                _getNearbyData();
            }
            else if (UIToggle.current.name == "toggleB")
            {
                //好友
                SetFriendList();
            }
            else if (UIToggle.current.name == "toggleC")
            {
                SetClanPlayerList();
            }
        }
    }

    /// <summary>
    /// Reads IIDs from the RemotePlayerController on each active child of remoter; every such child
    /// is expected to carry that component.
    /// </summary>
    void _getNearMapPlayer()
    {
        playerlist = new List<uint>();
        List<uint> cidLi1 = new List<uint>();

        for (int i = 0; i < remoter.childCount; i++)
        {
            if (remoter.GetChild(i).gameObject.activeSelf)
            {
                cidLi1.Add(remoter.GetChild(i).GetComponent<RemotePlayerController>().IID);
            }
        }
        for (int i = 0; i < cidLi1.Count; i++)
        {
            if (!playerlist.Contains(cidLi1[i]))
            {
                playerlist.Add(cidLi1[i]);
            }
        }
    }

    /// <summary>
    /// Converts nearby remote players into invite entries, skipping the local player and anyone
    /// already in the local player's team.
    /// </summary>
    void _getNearbyData()
    {
        List<team_join_reqs> nearbyplayerlist;
        team_join_reqs pload = new team_join_reqs();
        List<team_info> lists;
        Dictionary<uint, RemotePlayerInfo> remoterPlayers = RemotePlayerManager.Instance.RemotePlayerInfos;
        Dictionary<uint, RemotePlayerInfo> remoterNearbyPlayers = new Dictionary<uint, RemotePlayerInfo>();
        _getNearMapPlayer();
        if (firstRresh)
        {
            firstRresh = false;
        }
        else
        {
            // Maps each nearby IID to its character id for the server request, then re-arms
            // firstRresh so the callback pass builds the list.
            List<uint> cidlist = new List<uint>();
            for (int i = 0; i < playerlist.Count; i++)
            {
                cidlist.Add(remoterPlayers[playerlist[i]].cid);
            }
            firstRresh = true;
            RemotePlayerManager.Instance.AskRemotePlayer(cidlist);
            MsgManager.instance.SetFunRefresh(_getNearbyData);
            return;
        }
        // Keeps only the RemotePlayerInfos whose key appears in playerlist; the key is the same
        // IID that _getNearMapPlayer collected.
        foreach (KeyValuePair<uint, RemotePlayerInfo> player in remoterPlayers)
        {
            for (int i = 0; i < playerlist.Count; i++)
            {
                if (player.Key == playerlist[i])
                {
                    remoterNearbyPlayers.Add(player.Key, player.Value);
                }
            }

        }
        lists = new List<team_info>();
        nearbyplayerlist = new List<team_join_reqs>();
        foreach (KeyValuePair<uint, RemotePlayerInfo> player in remoterNearbyPlayers)
        {
            RemotePlayerInfo p = player.Value;
            uint pick_id = player.Key;
            pload = new team_join_reqs();
            if (p.cid == PlayerManager.characterInfo.cid)
                continue;
            // sameteam is 1 when the player is in some other team and 2 when the player has no
            // team.
            if (p.teamid > 0)
            {
                if (p.teamid == GameDataManager.teamData.team_id)
                {
                    continue;
                }
                pload.sameteam = 1;
            }
            else
                pload.sameteam = 2;
            pload.cid = p.cid;
            pload.level = p.level;
            pload.name = p.name;
            pload.carr = p.carr;
            pload.sex = p.sex;
            pload.carrlvl = p.carrlvl;
            pload.camp = p.camp;
            pload.type = 2;

            if (pload != null)
                nearbyplayerlist.Add(pload);
        }
        if (nearbyplayerlist != null)
            RefreshNearbyPlayerData(nearbyplayerlist);
    }

    /// <summary>
    /// Shows online friends; the buddy list is read from GameDataManager, not from the reply to the
    /// request below.
    /// </summary>
    public void SetFriendList()
    {
        // A null list marks the first visit, so a buddy request of type 1 is sent only once; later
        // calls reuse the cached data.
        if (list == null)
        {
            c2sGetBuddy();
        }
        list = GameDataManager.buddyData.getBuddyList(1);
        List<team_join_reqs> listFriend = new List<team_join_reqs>();
        if (list != null && list.Count  >  0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Only buddies with online == 1 are listed; each one is marked sameteam 2 and
                // keeps its own type.
                if (list[i].online == 1)
                {
                    team_join_reqs friend = new team_join_reqs();
                    friend.cid = list[i].fcid;
                    friend.carr = list[i].carr;
                    friend.sex = list[i].sex;
                    friend.level = list[i].lvl;
                    friend.name = list[i].name;
                    friend.type = list[i].type;
                    friend.sameteam = 2;
                    friend.carrlvl = list[i].carrlvl;
                    friend.camp = list[i].camp;
                    listFriend.Add(friend);
                }
            }
        }
        RefreshNearbyPlayerData(listFriend);
    }

    private void c2sGetBuddy()
    {
        c2s_get_buddy cmst = new c2s_get_buddy();
        cmst.type = 1;
        NetworkManager.ClientHandle.Send(cmst);
    }


    List<clan_plysC> selfClanMbListArr()
    {
        return GameDataManager.clanData.GetClanPlys();
    }

    /// <summary>
    /// Shows online clan members; the first visit also asks for the member list, in the same way
    /// SetFriendList does.
    /// </summary>
    public void SetClanPlayerList()
    {
        if (tempclan == null)
        {
            _getSelfClanMemberData();
        }
        tempclan = selfClanMbListArr();

        List<team_join_reqs> listFriend = new List<team_join_reqs>();
        if (tempclan != null && tempclan.Count > 0)
        {
            for (int i = 0; i < tempclan.Count; i++)
            {
                clan_plysC c = tempclan[i];
                // A non-zero lastlogoff marks a member as offline. The local player is skipped as
                // well.
                if (c.lastlogoff > 0 || c.cid == PlayerManager.characterInfo.cid)
                {
                    continue;
                    
                }
                team_join_reqs friend = new team_join_reqs();
                friend.cid = c.cid;
                friend.carr = c.carr;
                // The clan data gives no sex or camp, so sex is set to 0 and camp is left at its
                // default.
                friend.sex = 0;
                friend.sameteam = 2;
                friend.level = c.lvl;
                friend.name = c.name;
                friend.carrlvl = c.carrlvl;
                listFriend.Add(friend);
            }
        }
        RefreshNearbyPlayerData(listFriend);
    }

    /// <summary>
    /// Asks for clan members starting at index 0. The count is capped at 256, so a clan of 300
    /// requests only 256 members.
    /// </summary>
    private void _getSelfClanMemberData()
    {
        uint peoplenum = GameDataManager.clanData.GetClanPlysNum();

        if (peoplenum > 256)
        {
            peoplenum = 256;
        }
        GameDataManager.clanData.get_all_clan_plys(0, peoplenum);
    }

    /// <summary>
    /// Reuses existing rows by child index, hiding extra rows and creating missing ones, then shows
    /// the "no players" label when data is null or empty.
    /// </summary>
    void RefreshNearbyPlayerData(List<team_join_reqs> data)
    {

        if (data != null )
        {
                
            // Example: 5 rows and 3 entries hide rows 3 and 4, then fill and show rows 0 to 2.
            if (listPosC.childCount > data.Count)
            {
                for (int i = data.Count; i < listPosC.childCount; i++)
                {
                    listPosC.GetChild(i).gameObject.SetActive(false);
                }
                for (int j = 0; j < data.Count; j++)
                {

                    listPosC.GetChild(j).GetComponent<inviteItem>().SetData(data[j]);
                    listPosC.GetChild(j).gameObject.SetActive(true);
                }
            }
            else if (listPosC.childCount < data.Count)
            {
                // New rows are appended as the last children, so index j keeps matching data[j] in
                // the fill loop below.
                for (int i = listPosC.childCount; i < data.Count; i++)
                {
                    CreatInviteItem();
                }
                for (int j = 0; j < data.Count; j++)
                {
                    listPosC.GetChild(j).GetComponent<inviteItem>().SetData(data[j]);
                    listPosC.GetChild(j).gameObject.SetActive(true);
                }
            }
            else if (listPosC.childCount == data.Count)
            {
                for (int j = 0; j < data.Count; j++)
                {
                    listPosC.GetChild(j).GetComponent<inviteItem>().SetData(data[j]);
                    listPosC.GetChild(j).gameObject.SetActive(true);
                }
            }
            // Re-enables the UIGrid on listPosC after the rows change, so the grid can lay the
            // rows out again.
            listPosC.GetComponent<UIGrid>().enabled = true;
        }
        if (data == null || data.Count <= 0)
        {
            nolable.SetActive(true);
        }
        else
        {
            nolable.SetActive(false);
        }
    }

    public void OnClickClose()
    {
        UIToolTipManager.Instance.SetToolTipsHide();
    }

}

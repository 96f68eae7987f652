/*
 * Keeps the client's buddy state: the friend, enemy and blacklist lists, plus a pending list of
 * players offered as new friends. The constructor subscribes four server replies to the handlers
 * below. Send helpers such as c2sGetBuddy, get_buddy_ol and add_buddy only issue requests, and the
 * replies come back through those handlers. setBuddyList loads a whole list, getOLBuddy fills in
 * online flags, and addBuddy and becomeBuddy update the lists one entry at a time. Each change
 * ends by refreshing GUIManager.FriendPanel, which reads the lists back through getBuddyList and
 * getBecomeBuddyList.
 */
using NetSocket.Request;
using System.Collections.Generic;

public class BuddyData {
	public BuddyData()
	{
		// Each registration ties a server reply type to its handler, so these handlers run
		// whenever the dispatcher delivers that message.
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_add_buddy_res>(addBuddy);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_get_buddy_res>(setBuddyList);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_become_buddy>(becomeBuddy);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_get_buddy_ol_res>(getOLBuddy);
	}

	/// <summary>
	/// Pending entries shown for accepting. It is replaced wholesale by addBuddy and
	/// onGetPlyModeChallengeInfoRes rather than edited in place, except for single removals.
	/// </summary>
	protected List<msg_buddy> becomeBuddy_list = new List<msg_buddy>();
	/// <summary>
	/// Players who added this client, built in onGetPlyModeChallengeInfoRes. Nothing here removes
	/// entries, so they are merged back into every recommendation result.
	/// </summary>
	protected List<msg_buddy> addFriend_list = new List<msg_buddy>();

	/// <summary>
	/// The three category lists stay null until setBuddyList stores a server list, and several
	/// readers below check for null.
	/// </summary>
	protected List<msg_buddy> buddy_friend_list;
	protected List<msg_buddy> buddy_badFriend_list;
	protected List<msg_buddy> buddy_enemy_list;
	protected bool _bIsRegProcessForQueryOlBuddy = false;
	/// <summary>
	/// Linear search of addFriend_list by fcid. It keeps a recommended player who is already there
	/// from being added twice.
	/// </summary>
	private bool isAddbecomeBuddy(msg_buddy buddyData)
    {
		for(int i = 0;i < addFriend_list.Count;i++)
        {
			if(buddyData.fcid == addFriend_list[i].fcid)
            {
				return true;
            }
        }
		return false;
    }

	public void addBuddy(s2c_add_buddy_res buddyData){
        //推荐好友
		if(buddyData.type == (uint)APPLYBUDDY_TYPE.APPLYBUDDY_TYPE_RECOMMEND && buddyData.plys.Count > 0){
			// Example: addFriend_list holds fcid 7, plys are 7, 8 and 9, and 9 is already a
			// friend. The temp list becomes [7, 8, 9], and after filtering it is [7, 8].
			List<msg_buddy> becomeBuddyListTemp = new List<msg_buddy>();
			for(int i = 0;i < addFriend_list.Count;i++)
            {
				becomeBuddyListTemp.Add(addFriend_list[i]);
			}
			for(int i = 0;i < buddyData.plys.Count;i++)
            {
				if(!isAddbecomeBuddy(buddyData.plys[i]))
                {
					becomeBuddyListTemp.Add (buddyData.plys[i]);
				}
			}
			becomeBuddyListTemp = removeDuplicateFriend(becomeBuddyListTemp);
			// An empty result leaves the previous pending list and the panel unchanged.
			if(becomeBuddyListTemp.Count != 0)
            {
				becomeBuddy_list = becomeBuddyListTemp;
				GUIManager.FriendPanel.UpdatePanel ();
			}
			return;
		}
		if(buddyData.buddy == null) {
			return;
		}
		switch(buddyData.type){
		// The literal values 1, 2 and 3 select the friend, enemy and blacklist lists. A list that
		// has not been loaded yet is skipped.
		case 1:
			if(buddy_friend_list != null) buddy_friend_list.Add (buddyData.buddy);
			break;
		case 2:
			if(buddy_enemy_list != null) buddy_enemy_list.Add (buddyData.buddy);
			break;
		case 3:
			if(buddy_badFriend_list != null) buddy_badFriend_list.Add (buddyData.buddy);
			break;
		}
		// Once the player is accepted, the first pending entry with the same fcid is dropped so
		// the panel no longer offers it.
		if(becomeBuddy_list != null){
			for(int i = 0; i < becomeBuddy_list.Count; i++){
				if(becomeBuddy_list[i].fcid == buddyData.buddy.fcid){
					becomeBuddy_list.RemoveAt(i);
					break;
				}
			}        
		}
		GUIManager.FriendPanel.UpdatePanel();
		GUIManager.CopyEndPanel.UpdateFriendMsg();
		GUIManager.CopyEndPanel.SetButtonState();
		if(UIToolTipManager.Instance != null) {
			UIToolTipManager.Instance.ToolInvitePanelTip.SetFriendList();
		}
	}
	
	/// <summary>
	/// Sends three separate requests. Each reply arrives on its own in getOLBuddy.
	/// </summary>
	public void queryAllOnlineBuddy(){
		get_buddy_ol((uint)BUDDY_TYPE.BUDDY_TYPE_FRIEND);
		get_buddy_ol((uint)BUDDY_TYPE.BUDDY_TYPE_ENEMY);
		get_buddy_ol((uint)BUDDY_TYPE.BUDDY_TYPE_BLACKLIST);
	}
	
	private void get_buddy_ol(uint type){
		c2s_get_buddy_ol data = new c2s_get_buddy_ol();
		data.type = type;
		NetworkManager.ClientHandle.Send (data);
	}

	/// <summary>
	/// Changes local state only, removing the first entry with a matching fcid; the server request
	/// is sent by rmv_buddy. It indexes the chosen list directly, so that list must already be
	/// loaded.
	/// </summary>
	public void rmvBuddy(uint fcid, uint type){
		switch(type){
		case (uint)BUDDY_TYPE.BUDDY_TYPE_FRIEND:
			for(int i = 0; i < buddy_friend_list.Count; i++) {
				msg_buddy data = buddy_friend_list[i];
				if (data.fcid == fcid) {
					buddy_friend_list.RemoveAt(i);
					break;
				}
			}
			break;
		case (uint)BUDDY_TYPE.BUDDY_TYPE_ENEMY:
			for(int i = 0; i < buddy_enemy_list.Count; i++) {
				msg_buddy data = buddy_enemy_list[i];
				if (data.fcid == fcid) {
					buddy_enemy_list.RemoveAt(i);
					break;
				}
			}
			break;
		case (uint)BUDDY_TYPE.BUDDY_TYPE_BLACKLIST:
			for(int i = 0; i < buddy_badFriend_list.Count; i++) {
				msg_buddy data = buddy_badFriend_list[i];
				if (data.fcid == fcid) {
					buddy_badFriend_list.RemoveAt(i);
					break;
				}
			}
			break;
		}
		GUIManager.FriendPanel.UpdatePanel ();
	}

	/// <summary>
	/// Replaces the stored list with the server's list object. If any entry still has online == -1,
	/// an online query has just been sent and the refresh is left to getOLBuddy. A type outside the
	/// three cases still refreshes the panel.
	/// </summary>
	public void setBuddyList(s2c_get_buddy_res buddyData){
		switch(buddyData.type){
		case (uint)BUDDY_TYPE.BUDDY_TYPE_FRIEND:
			buddy_friend_list = buddyData.buddy;
			if (!_checkGetDataIsHaveOnlineStatus((int)BUDDY_TYPE.BUDDY_TYPE_FRIEND, buddy_friend_list)) return;
			break;
		case (uint)BUDDY_TYPE.BUDDY_TYPE_ENEMY:
			buddy_enemy_list = buddyData.buddy;
			if (!_checkGetDataIsHaveOnlineStatus((int)BUDDY_TYPE.BUDDY_TYPE_ENEMY, buddy_enemy_list)) return;
			break;
		case (uint)BUDDY_TYPE.BUDDY_TYPE_BLACKLIST:
			buddy_badFriend_list = buddyData.buddy;
			if (!_checkGetDataIsHaveOnlineStatus((int)BUDDY_TYPE.BUDDY_TYPE_BLACKLIST, buddy_badFriend_list)) return;
			break;
		}
		GUIManager.FriendPanel.UpdatePanel ();
		if(UIToolTipManager.Instance != null) {
			UIToolTipManager.Instance.ToolInvitePanelTip.SetFriendList();
		}
	}

	/// <summary>
	/// Runs when another player adds this client. If that player is not yet a friend, it asks for
	/// the player's details and continues in onGetPlyModeChallengeInfoRes.
	/// </summary>
	public void becomeBuddy(s2c_become_buddy becomeBuddyData){
		if(!isBuddyInList((uint)BUDDY_TYPE.BUDDY_TYPE_FRIEND, becomeBuddyData.cid)) {
			RemotePlayerManager.Instance.GetPlayerInfoByCid(becomeBuddyData.cid, onGetPlyModeChallengeInfoRes, -1, false, false);
		}
	}

	/// <summary>
	/// Builds a pending entry from the player info and records it in addFriend_list. It then
	/// rebuilds becomeBuddy_list with this entry first, followed by the old entries minus any with
	/// the same cid, so a repeat request moves to the front instead of duplicating.
	/// </summary>
	void onGetPlyModeChallengeInfoRes(uint cid, s2c_query_ply_info_res data)
    {
		List<msg_buddy> becomeBuddyListTemp = new List<msg_buddy>();
		msg_buddy buddyData = new msg_buddy();
		buddyData.name = data.name;
		buddyData.fcid = data.cid;
		buddyData.camp = data.camp;
		buddyData.lvl = data.level;
		buddyData.carr = data.carr;
		buddyData.carrlvl = data.carrlvl;
		buddyData.combpt = data.combpt;
		buddyData.isAddfriend = true;
		addFriend_list.Add(buddyData);
		becomeBuddyListTemp.Add(buddyData);
		for (int i = 0;i < becomeBuddy_list.Count;i++)
		{
			if (becomeBuddy_list[i].fcid != data.cid)
			{
				becomeBuddyListTemp.Add(becomeBuddy_list[i]);
			}
		}
		becomeBuddy_list = becomeBuddyListTemp;
		GUIManager.FriendPanel.UpdatePanel ();
	}

	/// <summary>
	/// For each reply entry, it scans the whole local list and stores online as 1 or 0 on every
	/// match. Local entries missing from the reply keep their earlier value, which may still be -1.
	/// </summary>
	public void getOLBuddy(s2c_get_buddy_ol_res buddyData){
		switch(buddyData.type){
		case (uint)BUDDY_TYPE.BUDDY_TYPE_FRIEND:
			for(int i = 0; i < buddyData.buddy.Count; i++) {
				for(int j = 0; j < buddy_friend_list.Count; j++) {
					if(buddyData.buddy[i].fcid == buddy_friend_list[j].fcid) {
						buddy_friend_list[j].online = changeOnlineToInt(buddyData.buddy[i].online);
					}
				}
			}
			break;
		case (uint)BUDDY_TYPE.BUDDY_TYPE_ENEMY:
			for(int i = 0; i < buddyData.buddy.Count; i++) {
				for(int j = 0; j < buddy_enemy_list.Count; j++) {
					if(buddyData.buddy[i].fcid == buddy_enemy_list[j].fcid) {
						buddy_enemy_list[j].online = changeOnlineToInt(buddyData.buddy[i].online);
					}
				}
			}
			break;
		case (uint)BUDDY_TYPE.BUDDY_TYPE_BLACKLIST:
			for(int i = 0; i < buddyData.buddy.Count; i++) {
				for(int j = 0; j < buddy_badFriend_list.Count; j++) {
					if(buddyData.buddy[i].fcid == buddy_badFriend_list[j].fcid) {
						buddy_badFriend_list[j].online = changeOnlineToInt(buddyData.buddy[i].online);
					}
				}
			}
			break;
		}
		GUIManager.FriendPanel.UpdatePanel ();
	}
	
	private bool changeOnlineToBool(int online) {
		if(online < 1) {
			return false;
		}
		return true;
	}
	
	private int changeOnlineToInt(bool online) {
		if(online) {
			return 1;
		}
		return 0;
	}
	/// <summary>
	/// Counts entries whose online is exactly 1. An unknown type leaves arr as the new empty list,
	/// so the count is 0.
	/// </summary>
	public uint getOLBuddyCnt(uint type)
    {
        List<msg_buddy> arr = new List<msg_buddy>();
        switch (type)
        {
            case (uint)BUDDY_TYPE.BUDDY_TYPE_FRIEND:
                arr = buddy_friend_list;
                break;
            case (uint)BUDDY_TYPE.BUDDY_TYPE_ENEMY:
                arr = buddy_enemy_list;
                break;
            case (uint)BUDDY_TYPE.BUDDY_TYPE_BLACKLIST:
                arr = buddy_badFriend_list;
                break;
        }
        uint online = 0;
        for(int i = 0;i < arr.Count;i++)
        {
            msg_buddy data = arr[i];
            if(data.online == 1)
            {
                online++;
            }
        }
        return online;
    }
    /// <summary>
    /// Returns 0 for any type outside the three categories.
    /// </summary>
    public int getBuddyCnt(uint type) {
		switch(type) {
		case (uint)BUDDY_TYPE.BUDDY_TYPE_FRIEND:
			return buddy_friend_list.Count;
		case (uint)BUDDY_TYPE.BUDDY_TYPE_ENEMY:
			return buddy_enemy_list.Count;
		case (uint)BUDDY_TYPE.BUDDY_TYPE_BLACKLIST:
			return buddy_badFriend_list.Count;
		}
		return 0;
	}
	/// <summary>
	/// Sorts the stored list in place by level ascending, then by online descending, and returns
	/// that same list, so changes the caller makes alter the stored state. A list that has not been
	/// loaded triggers a c2sGetBuddy request and returns null; the reply later fills it through
	/// setBuddyList.
	/// </summary>
	public List<msg_buddy> getBuddyList(uint type)
    {
		switch (type)
        {
			case (uint)BUDDY_TYPE.BUDDY_TYPE_FRIEND:
				if (buddy_friend_list != null){
					buddy_friend_list.Sort (delegate (msg_buddy small, msg_buddy big) {
						return small.lvl.CompareTo (big.lvl);
					});
					buddy_friend_list.Sort (delegate (msg_buddy small, msg_buddy big) {
						return big.online.CompareTo (small.online);
					});
					return buddy_friend_list;
				}
				c2sGetBuddy ((uint)BUDDY_TYPE.BUDDY_TYPE_FRIEND);
				break;
			case (uint)BUDDY_TYPE.BUDDY_TYPE_ENEMY:
				if (buddy_enemy_list != null){
					buddy_enemy_list.Sort (delegate (msg_buddy small, msg_buddy big) {
						return small.lvl.CompareTo (big.lvl);
					});
					buddy_enemy_list.Sort (delegate (msg_buddy small, msg_buddy big) {
						return big.online.CompareTo (small.online);
					});
					return buddy_enemy_list;
				}
				c2sGetBuddy ((uint)BUDDY_TYPE.BUDDY_TYPE_ENEMY);
				break;
			case (uint)BUDDY_TYPE.BUDDY_TYPE_BLACKLIST:
				if (buddy_badFriend_list != null){
					buddy_badFriend_list.Sort (delegate (msg_buddy small, msg_buddy big) {
						return small.lvl.CompareTo (big.lvl);
					});
					buddy_badFriend_list.Sort (delegate (msg_buddy small, msg_buddy big) {
						return big.online.CompareTo (small.online);
					});
					return buddy_badFriend_list;
				}
				c2sGetBuddy ((uint)BUDDY_TYPE.BUDDY_TYPE_BLACKLIST);
				break;
		}
		return null;
	}
	/// <summary>
	/// Asks for one full category list. The reply is handled by setBuddyList.
	/// </summary>
	public void c2sGetBuddy(uint type){
		c2s_get_buddy data = new c2s_get_buddy();
		data.type = type;
		NetworkManager.ClientHandle.Send (data);
	}
	
	public List<msg_buddy> getaddFriendList(){
		return addFriend_list;
	}
	
	public List<msg_buddy> getBecomeBuddyList(){
		return becomeBuddy_list;
	}
    /// <summary>
    /// 将c2s_get_buddy_res分类整理，有就更新，没有就创建,c2s每次时间只请求一个type
    /// </summary>
    protected void _buddyDataArrange(s2c_get_buddy_res f_obj, Dictionary<uint, msg_buddy> t_obj)
    {
        List<msg_buddy> lt = f_obj.buddy;
        for (int i = 0; i < lt.Count; i++)
        {
            lt[i].type = f_obj.type;
            t_obj[lt[i].fcid] = lt[i];
        }
    }
    /// <summary>
    /// 检测好友分组数据是否可用，可用则返回TURE，不可用则返回FALSE并重新请求在线状态
    /// </summary>
    protected bool _checkGetDataIsHaveOnlineStatus(int type, List<msg_buddy> obj)
    {
        if (obj != null)
        {
            for (int i = 0; i < obj.Count; i++)
            {
                msg_buddy data = obj[i];
                if (data.online == -1)
                {
                    c2s_get_buddy_ol tmp_data = new c2s_get_buddy_ol();
                    tmp_data.type = (uint)type;
                    NetworkManager.ClientHandle.Send(tmp_data);
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// The type defaults to the friend application. Replies arrive in addBuddy.
    /// </summary>
    public void add_buddy(uint fcid, uint type = (uint)APPLYBUDDY_TYPE.APPLYBUDDY_TYPE_FRIEND)
    {
        c2s_add_buddy data = new c2s_add_buddy();
        data.cid = fcid;
        data.type = type;
        NetworkManager.ClientHandle.Send(data);
    }

    public void rmv_buddy(uint fcid, uint type)
    {
        c2s_rmv_buddy data = new c2s_rmv_buddy();
        data.cid = fcid;
        data.type = type;
        NetworkManager.ClientHandle.Send(data);
    }
    /// <summary>
    /// 请求推荐好友
    /// </summary>
    public void GetRecommedBuddy()
    {
        // Sends the client's own cid with the recommend type. addBuddy handles the reply in its
        // recommendation branch.
        add_buddy(PlayerManager.characterInfo.cid,(uint)APPLYBUDDY_TYPE.APPLYBUDDY_TYPE_RECOMMEND);
    }
	
	/// <summary>
	/// Keeps, in their original order, only the entries whose fcid is not already in the friend
	/// list. It returns a new list and leaves the input unchanged.
	/// </summary>
	private List<msg_buddy> removeDuplicateFriend(List<msg_buddy> arr){
		List<msg_buddy> newArr = new List<msg_buddy>();
		for(int i = 0; i < arr.Count; i++){
			if(!isBuddyInList((uint)BUDDY_TYPE.BUDDY_TYPE_FRIEND, arr[i].fcid)){
				newArr.Add(arr[i]);
			}            
		}
		return newArr;
	}
	
	/// <summary>
	/// Only the pending list is cleared. addFriend_list stays intact, so its entries return with
	/// the next recommendation result.
	/// </summary>
	public void ClearReqList(){
		becomeBuddy_list.Clear();
	}
	
	/// <summary>
	/// Linear search by fcid. A list that has not been loaded, or an unknown type, gives false. The
	/// BECOMEBUDDY type checks the pending list instead of a category list.
	/// </summary>
	public bool isBuddyInList(uint type, uint fcid){
		switch(type){
		case (uint)BUDDY_TYPE.BUDDY_TYPE_FRIEND:	
			if(buddy_friend_list != null){
				for(int i = 0; i < buddy_friend_list.Count; i++){
					if(buddy_friend_list[i].fcid == fcid){
						return true;
					}
				}
			}
			break;
		case (uint)BUDDY_TYPE.BUDDY_TYPE_ENEMY:	
			if(buddy_enemy_list != null){
				for(int i = 0; i < buddy_enemy_list.Count; i++){
					if(buddy_enemy_list[i].fcid == fcid){
						return true;
					}
				}
			}
			break;
		case (uint)BUDDY_TYPE.BUDDY_TYPE_BLACKLIST:	
			if(buddy_badFriend_list != null){
				for(int i = 0; i < buddy_badFriend_list.Count; i++){
					if(buddy_badFriend_list[i].fcid == fcid){
						return true;
					}
				}	
			}
			break;
		case (uint)BUDDY_TYPE.BUDDY_TYPE_BECOMEBUDDY:
			if(becomeBuddy_list != null){
				for(int i = 0; i < becomeBuddy_list.Count; i++){
					if(becomeBuddy_list[i].fcid == fcid){
						return true;
					}
				}	
			}
			break;
		default:
			return false;
		}
		return false;
	}
}

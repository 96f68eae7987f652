/*
 * Shows a popup of action buttons for one target player, built from a list of tip kinds. Show
 * stores the target's name, cid and an optional close callback, sizes the background, sets the
 * name label and rebuilds one instantiated button per kind; each button's label comes from the
 * language database and its click runs one of the private actions. Those actions read the stored
 * CurrentCid and CurrentName when clicked, so Show must run before any click. Most actions hide
 * the tooltip through UIToolTipManager and play the same sound. Kick and promote first open a
 * confirm dialog, and cloak info waits for an asynchronous player query.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/**
 * 按钮名对象
 * */
public class UIToolCheckInfoTip : MonoBehaviour
{
    /// <summary>
    /// 名字
    /// </summary>
    public UILabel Name;         //名字
    /// <summary>
    /// 按钮组对象
    /// </summary>
    public Transform List;
    /// <summary>
    /// 按钮组对象布局
    /// </summary>
    public UIGrid ListGrid;
    /// <summary>
    /// 按钮预制体
    /// </summary>
    public GameObject BtnPrefab;
    /// <summary>
    /// 显示内容的背景UISprite
    /// </summary>
    public UISprite bg;
    /// <summary>
    /// 存储生成的按钮对象
    /// </summary>
    private List<GameObject> AllPrefabs = new List<GameObject>();
    /// <summary>
    /// 存储当前显示玩家的名字
    /// </summary>
    private string CurrentName = string.Empty;

    /// <summary>
    /// Callback passed in by Show; only lookInfo forwards it, to the role info panel.
    /// </summary>
    private Action OnClose;
    /// <summary>
    /// 目标的cid 2016年4月20日
    /// </summary>
    uint CurrentCid;
    /// <summary>
    /// 设置按钮集合,显示按钮组
    /// </summary>
    /// <param name="BtnName">按钮名字集合</param>
    /// <param name="name">玩家名字</param>
    /// <param name="cid">玩家cid</param>
    /// <param name="IsShow"></param>
    /// <param name="OnClose"></param>
    public void Show(List<UIToolTipManager.TipsEnum> BtnName,string name,uint cid,bool IsShow, Action OnClose = null)
    {
        
        // When IsShow is false the other arguments are ignored and everything goes through close;
        // BtnName is read only on the true path.
        if (IsShow)
        {
            // Target data is kept in fields because the click lambdas run later and read these
            // fields at click time, not at build time.
            this.OnClose = OnClose;
            CurrentName = name;
            CurrentCid = cid;
            this.gameObject.SetActive(true);
            // The background is sized from the button count before the buttons exist; see
            // _setBgSize for the row arithmetic.
            _setBgSize(BtnName.Count);
            _setName(name);
            _setBtnName(BtnName);
        }
        else
        {
            close();
        }
    }

    /// <summary>
    /// 设置按钮集合，种类
    /// </summary>
    /// <param name="BtnName"></param>
    private void _setBtnName(List<UIToolTipManager.TipsEnum> BtnName)
    {
        //先清空之前的按钮
        for (int i = 0; i < AllPrefabs.Count; i++)
        {
            // Unity's Destroy is deferred to the end of the frame, so old buttons can still be
            // children of List while the new ones are added.
            Destroy(AllPrefabs[i]);
        }
        AllPrefabs.Clear();
        //循环 创造按钮
        for (int i = 0; i < BtnName.Count; i++)
        {
            //创建预制体并保存到AllPrefabs集合中
            AllPrefabs.Add(_creatpefab());
            #region 判断按钮显示内容和按钮功能
            // Index i lines up between BtnName and AllPrefabs because exactly one prefab is added
            // per entry just before this switch; each case sets the child "Label" text and
            // attaches one click handler.
            switch (BtnName[i])
            {
                case UIToolTipManager.TipsEnum.addFriend://添加好友
                    AllPrefabs[i].transform.FindChild("Label").GetComponent<UILabel>().text = SystemManager.database.GetLanguagePark("buddy", "addFriendPanelTitle");//加为好友
                    EventDelegate.Add(AllPrefabs[i].GetComponent<UIButton>().onClick, new EventDelegate(() =>
                    {
                        addFriendMessage();
                    }));
                    break;
                case UIToolTipManager.TipsEnum.addTeam://邀请入队
                    AllPrefabs[i].transform.FindChild("Label").GetComponent<UILabel>().text = SystemManager.database.GetLanguagePark("buddy", "funcNameInviteToTeam");//邀请组队            
                    EventDelegate.Add(AllPrefabs[i].GetComponent<UIButton>().onClick, new EventDelegate(() =>
                    {
                        addTeam();
                    }));
                    break;
                case UIToolTipManager.TipsEnum.back://返回
                    AllPrefabs[i].transform.FindChild("Label").GetComponent<UILabel>().text = SystemManager.database.GetLanguagePark("newpanel", "tool11");
                    EventDelegate.Add(AllPrefabs[i].GetComponent<UIButton>().onClick, new EventDelegate(() =>
                    {
                        close();
                    }));
                    break;
                case UIToolTipManager.TipsEnum.lookInfo://查看信息
                    AllPrefabs[i].transform.FindChild("Label").GetComponent<UILabel>().text = SystemManager.database.GetLanguagePark("ui_text", "mdlg_privatemsg_0");//查看信息
                    EventDelegate.Add(AllPrefabs[i].GetComponent<UIButton>().onClick, new EventDelegate(() =>
                    {
                        lookInfo();
                    }));
                    break;
                case UIToolTipManager.TipsEnum.privateChat://私聊
                    AllPrefabs[i].transform.FindChild("Label").GetComponent<UILabel>().text = SystemManager.database.GetLanguagePark("ui_text", "chatset_private");//私聊
                    EventDelegate.Add(AllPrefabs[i].GetComponent<UIButton>().onClick, new EventDelegate(() =>
                    {
                        privateChat();
                    }));
                    break;
                case UIToolTipManager.TipsEnum.kickTeam:
                    AllPrefabs[i].transform.FindChild("Label").GetComponent<UILabel>().text = SystemManager.database.GetLanguagePark("newpanel", "tool12");
                    EventDelegate.Add(AllPrefabs[i].GetComponent<UIButton>().onClick, new EventDelegate(() =>
                    {
                        kickteam();
                    }));
                    break;
                case UIToolTipManager.TipsEnum.promoteToCap:
                    AllPrefabs[i].transform.FindChild("Label").GetComponent<UILabel>().text = SystemManager.database.GetLanguagePark("newpanel", "tool13");
                    EventDelegate.Add(AllPrefabs[i].GetComponent<UIButton>().onClick, new EventDelegate(() =>
                    {
                        promoteToCap();
                    }));
                    break;
                case UIToolTipManager.TipsEnum.addBlack:
                    AllPrefabs[i].transform.FindChild("Label").GetComponent<UILabel>().text = SystemManager.database.GetLanguagePark("newpanel", "tool14");
                    EventDelegate.Add(AllPrefabs[i].GetComponent<UIButton>().onClick, new EventDelegate(() =>
                    {
                        addBlackFirend();
                    }));
                    break;
                case UIToolTipManager.TipsEnum.cloakInfo:
                    // Only this kind changes the button sprite; every other kind keeps the
                    // prefab's sprite, since each button is a fresh clone.
                    AllPrefabs[i].transform.GetComponent<UISprite>().spriteName = "按钮（小）2黄_0";
                    AllPrefabs[i].transform.FindChild("Label").GetComponent<UILabel>().text = SystemManager.database.GetLanguagePark("newpanel", "tool15");
                    EventDelegate.Add(AllPrefabs[i].GetComponent<UIButton>().onClick, new EventDelegate(() =>
                    {
                        ShowCloakInfo();
                    }));
                    break;
                // An unknown kind logs an error but still gets a button that is labelled and
                // behaves like back, so the button count still equals BtnName.Count and matches
                // the background size.
                default:
                    Debug.LogError("UIToolTipManager.TipsEnum doesn't contain this key !!  this key is " + BtnName[i]);
                    AllPrefabs[i].transform.FindChild("Label").GetComponent<UILabel>().text = SystemManager.database.GetLanguagePark("newpanel", "tool11");//返回
                    EventDelegate.Add(AllPrefabs[i].GetComponent<UIButton>().onClick, new EventDelegate(() =>
                    {
                        close();
                    }));
                    break;
            }
            #endregion
        }
        // This is the only step here that touches the grid after the buttons are added.
        ListGrid.enabled = true;
    }
    /// <summary>
    /// 加好友
    /// </summary>
    private void addFriendMessage()
    {
        // Uses the stored cid; this call differs from the one in addBlackFirend only in its second
        // numeric argument.
        GUIManager.FriendPanel.changeFriendType(3u, 1u, CurrentCid);
        UIToolTipManager.Instance.SetToolTipsHide();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1","jm_ty_1",false,true);
    }
    /// <summary>
    /// 组队
    /// </summary>
    private void addTeam()
    {
        // With a team, the target is invited. Without one, a team is created from the local
        // player's own cid, not CurrentCid, so this branch does not invite the target.
        if (GameDataManager.teamData.selfHasTeam)
        {
            GameDataManager.teamData.invite_join_team(CurrentCid, string.Empty);//邀请
        }
        else
        {
            GameDataManager.teamData.create_teamToCid((int)PlayerManager.characterInfo.cid, null);
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1","jm_ty_1",false,true);
        UIToolTipManager.Instance.SetToolTipsHide();
    }
    /// <summary>
    /// 查看信息
    /// </summary>
    private void lookInfo()
    {
        // When no callback was given, the panel's existing OnCloseDo is left untouched rather than
        // cleared.
        if (OnClose != null)
        {
            GUIManager.RoleInfoPanel.OnCloseDo = OnClose;
        }
        PadBase.cachePb = null;
        // The fourth argument is true only when the rank pad is open with selected type index 8.
        // Otherwise both calls are identical and pass RoleInfoPanel.setVlaue as the reply handler.
        if (GUIManager.PadRank.IsShow() && GUIManager.PadRank._uintCurSelectedRankTypeIndex == 8u)
        {
            RemotePlayerManager.Instance.GetPlayerInfoByCid(CurrentCid, GUIManager.RoleInfoPanel.setVlaue, 1, true, false);
        }
        else
        {
            RemotePlayerManager.Instance.GetPlayerInfoByCid(CurrentCid, GUIManager.RoleInfoPanel.setVlaue, 1, false, false);
        }
        // The tooltip is hidden at once, without waiting for the player info reply.
        UIToolTipManager.Instance.SetToolTipsHide();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1","jm_ty_1",false,true);
    }
    /// <summary>
    /// 私聊
    /// </summary>
    private void privateChat()
    {
        // Opens the chat pad on channel 5 and adds a private chat keyed by the stored name rather
        // than the cid.
        UIToolTipManager.Instance.SetToolTipsHide();
        GUIManager.chattingroomPanel.ShowPad(true, 5);
        GUIManager.chattingroomPanel.setClickRadio(5);
        GUIManager.chattingroomPanel.AddPrivateChat(CurrentName);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1","jm_ty_1",false,true);
    }
    /// <summary>
    /// 踢出队伍
    /// </summary>
    private void kickteam()
    {
        // Fills the localized template with the target's name for the confirm text. The kick
        // happens only in _kickyes after confirmation, and cancel has no handler.
        string str = DebugTrace.Printf(SystemManager.database.GetLanguagePark("newpanel", "tool16"), new string[]{CurrentName});
        UIToolTipManager.Instance.ShowDialogTip(str, _kickyes, null, true, "確 定", "取 消");
    }
    /// <summary>
    /// 踢出队伍的确认
    /// </summary>
    private void _kickyes()
    {
        // CurrentCid is read at confirm time, so a Show for another player before confirming would
        // change who is kicked.
        GameDataManager.teamData.kick_team_member(CurrentCid);
        UIToolTipManager.Instance.SetToolTipsHide();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
    /// <summary>
    /// 提拔为队长的确认
    /// </summary>
    private void _yes()
    {
        GameDataManager.teamData.change_team_leader(CurrentCid);
        UIToolTipManager.Instance.SetToolTipsHide();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
    /// <summary>
    /// 提拔为队长
    /// </summary>
    private void promoteToCap()
    {
        // Same confirm flow as kickteam, with _yes doing the leader change on confirmation.
        string str = DebugTrace.Printf(SystemManager.database.GetLanguagePark("newpanel", "tool17"), new string[]{ CurrentName});
        UIToolTipManager.Instance.ShowDialogTip(str, _yes, null, true, "確 定", "取 消");
    }

    /// <summary>
    /// 加入黑名单
    /// </summary>
    private void addBlackFirend()
    {
        GUIManager.FriendPanel.changeFriendType(3u, 3u, CurrentCid);
        UIToolTipManager.Instance.SetToolTipsHide();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    /// <summary>
    /// 查看隐身术信息  
    /// </summary>
    private void ShowCloakInfo()
    {
        // Unlike lookInfo, nothing is hidden and no sound is played here; ShowCloakInfoPanel hides
        // the tooltip only once the reply arrives.
        RemotePlayerManager.Instance.GetPlayerInfoByCid(CurrentCid, ShowCloakInfoPanel, -1, false, false);
    }
    /// <summary>
    /// 显示隐身术信息界面
    /// </summary>
    private void ShowCloakInfoPanel(uint cid, NetSocket.Request.s2c_query_ply_info_res info)
    {
        // A null or empty education list does nothing: the tooltip stays open and no panel is
        // shown.
        if (info.education != null && info.education.Count > 0)
        {
            List<education> educationJingList = new List<education>();  //境界
            List<education> educationZhenList = new List<education>(); //阵法
            List<education> educationXuanList = new List<education>(); //悬赏
            List<education> educationSuiList = new List<education>(); //遂石术
            List<education> educationYingList = new List<education>(); // 隐身术
            for (int i = 0; i < info.education.Count; i++)
            {
                // Each entry's id is looked up in the server config. Entries with no config, no
                // "edu_tp" key or a type outside 1 to 5 are dropped.
                Cross.Variant data = LoadConfigManager.svrGeneralConfig.GetEducationConfById(info.education[i].id);
                if (data != null && data.ContainsKey("edu_tp"))
                {
                    switch (data["edu_tp"]._int)
                    {
                        case 1:
                            educationJingList.Add(info.education[i]);
                            break;
                        case 2:
                            educationZhenList.Add(info.education[i]);
                            break;
                        case 3:
                            educationXuanList.Add(info.education[i]);
                            break;
                        case 4:
                            educationSuiList.Add(info.education[i]);
                            break;
                        case 5:
                            educationYingList.Add(info.education[i]);
                            break;
                    }
                }
            }
            // Example: entries whose edu_tp values are 1, 5, 5 and 7 give one item in the first
            // list and two in the last, and the 7 is discarded.
            UIToolTipManager.Instance.SetToolTipsHide();

            GUIManager.PadRank.ToolCloakInfoTip.InitCloakInfos(info.name, educationJingList, educationZhenList, educationXuanList, educationSuiList, educationYingList);
        }
    }

    /// <summary>
    /// 创建预制体的方法
    /// </summary>
    /// <returns></returns>
    private GameObject _creatpefab()
    {
        // The clone is parented under List and its local scale reset to one, because assigning
        // transform.parent keeps the world transform and can otherwise leave an adjusted scale.
        GameObject temp = (GameObject)GameObject.Instantiate(BtnPrefab);
        temp.transform.parent = List;
        temp.transform.localScale = Vector3.one;
        return temp;
    }

    /// <summary>
    /// 显示名字
    /// </summary>
    /// <param name="txt"></param>
    private void _setName(string txt)
    {
        // Name is optional; when it is unassigned the label step is skipped silently.
        if (Name != null)
        {
            Name.text = txt;
        }
    }

    /// <summary>
    /// 关闭方法
    /// </summary>
    public void close()
    {
        //先清空生成的按钮，再把字设为空，再关闭本界面
        for (int i = 0; i < List.childCount; i++)
        {
            // Destroys every child of List, including the tracked buttons. AllPrefabs keeps its
            // references until _setBtnName clears it on the next build.
            Destroy(List.GetChild(i).gameObject);
        }
        _setName(string.Empty);
        // Resets the background to the four-button size: two rows, 136 + 58 = 194.
        _setBgSize(4);
        // The sound plays only on a real change from active to inactive, so repeated close calls
        // stay silent.
        if (this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1","jm_ty_1",false,true);
        }
    }
    /// <summary>
    /// 设置背景大小
    /// </summary>
    /// <param name="cnt"></param>
    private void _setBgSize(int cnt)
    {
        // The base height of 136 covers one row of buttons, and each further row adds 58.
        int Height = 136;
        int Line = 1;
        // Buttons sit two per row, rounded up. For example, cnt 5 has remainder 1, giving 5/2+1 =
        // 3 rows; cnt 4 gives 2 rows; cnt 0, 1 or 2 gives 1 row.
        int yushu = cnt % 2;
        if (cnt <= 2)
        {
            Line = 1;
        }
        else if (yushu > 0)
        {
            Line = cnt / 2 + 1;
        }
        else if (yushu == 0)
        {
            Line = cnt / 2;
        }
        // Adds 58 for each row beyond the first. For example, 3 rows give 136 + 2×58 = 252.
        for (int i = 0; i < Line - 1; i++)
        {
            Height = Height + 58;
        }
        bg.height = Height;
    }
}

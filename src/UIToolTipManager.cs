/*
 * Owns one lazily created instance of each popup type and runs the reconnect flow after a lost
 * connection. The manager is built from its prefab on first Instance access, survives scene loads
 * and listens for disconnects. Each popup is instantiated once from its own prefab under the
 * manager and cached by exact type. Show paths create popups on demand, while hide paths only
 * touch popups that already exist. Update ticks the floating and scrolling tips and watches the
 * reconnect timeout; _reconnecting links OnNetDisconnected, Reconnect and OnReconnected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 弹窗/提示管理：各个提示框（对话框、飘字、系统提示、滚动公告、帮助、死亡复活、断线重连……）
/// 第一次用到时从 Resources/UI/Tips/类名 的预设创建，挂在本对象下，由各提示自己显示。
/// 本对象由 Resources/UI/UIToolTipManager 预设创建（第一次访问 Instance 时），切场景不销毁。
/// </summary>
public class UIToolTipManager : MonoBehaviour
{
    /// <summary>
    /// 查看玩家信息提示（UIToolCheckInfoTip）上的按钮
    /// </summary>
    public enum TipsEnum
    {
        addFriend,      //添加好友
        addTeam,        //邀请入队
        back,           //返回
        lookInfo,       //查看信息
        privateChat,    //私聊
        kickTeam,       //踢出队伍
        promoteToCap,   //提升队长
        addBlack,       //加入黑名单
        cloakInfo,      //坐骑信息
    }

    public const string PrefabPath = "UI/UIToolTipManager";
    public const string TipPrefabFolder = "UI/Tips/";

    private static UIToolTipManager s_instance;

    public static UIToolTipManager Instance
    {
        get
        {
            // Unity's null check also treats a destroyed instance as missing, so the manager is
            // rebuilt. Callers get null when the prefab cannot be loaded.
            if (s_instance == null)
            {
                GameObject prefab = Resources.Load<GameObject>(PrefabPath);
                if (prefab == null)
                {
                    Debug.LogError("UIToolTipManager: no prefab " + PrefabPath);
                    return null;
                }
                GameObject go = (GameObject)Instantiate(prefab);
                go.name = prefab.name;
                // When the prefab root is active, Awake has already run inside Instantiate and set
                // s_instance to this same component.
                s_instance = go.GetComponent<UIToolTipManager>();
            }
            return s_instance;
        }
    }

    /// <summary>NPC 对话时的模型框（pad_npc 使用，子节点 0 为模型挂点）</summary>
    public GameObject NPCtalk;
    /// <summary>获得时装时的模型框（pad_npc 使用，子节点 0 为模型挂点）</summary>
    public GameObject TipgetCloth;
    /// <summary>NPC 对话模型</summary>
    public GuiModelBag npcnm;

    /// <summary>断线后等待重连结果的最长时间（秒）</summary>
    public float reconnectTimeout = 15f;

    /// <summary>已创建的提示（按类型）</summary>
    private readonly Dictionary<Type, MonoBehaviour> _tips = new Dictionary<Type, MonoBehaviour>();

    /// <summary>SetToolTipsHide 不关闭的提示：飘字、滚动公告、重连、右下角提示、主界面组队提示</summary>
    private static readonly Type[] _keepOnHide = new Type[]
    {
        typeof(UIToolPopTip), typeof(UIToolRollTip), typeof(UIToolReconnect), typeof(UIToolRightBottonTip), typeof(UIToolTeamTip),
    };

    /// <summary>
    /// True from Reconnect until OnReconnected or the next disconnect. While it is set, Update
    /// checks the timeout, and a disconnect shows the dialog even outside a game.
    /// </summary>
    private bool _reconnecting;
    /// <summary>
    /// Realtime second at which the current reconnect attempt began; realtime keeps counting
    /// regardless of the time scale.
    /// </summary>
    private float _reconnectStart;

    void Awake()
    {
        // A second copy destroys itself before subscribing, so only one instance is hooked to the
        // disconnect event.
        if (s_instance != null && s_instance != this)
        {
            Destroy(gameObject);
            return;
        }
        s_instance = this;
        DontDestroyOnLoad(gameObject);
        // Paired with the unsubscribe in OnDestroy, which only the registered instance performs.
        NetworkManager.ClientHandle.onDisconnected += OnNetDisconnected;
    }

    void OnDestroy()
    {
        if (s_instance == this)
        {
            s_instance = null;
            NetworkManager.ClientHandle.onDisconnected -= OnNetDisconnected;
        }
    }

    void Update()
    {
        // Find never creates a tip, so these timers only run once a floating or scrolling tip
        // exists.
        UIToolPopTip pop = Find<UIToolPopTip>();
        if (pop != null)
        {
            pop.UpdateTime();
        }
        UIToolRollTip roll = Find<UIToolRollTip>();
        if (roll != null)
        {
            roll.UpdateTime();
        }
        // A reconnect started at 100 s with the default 15 s timeout re-asks on the first frame
        // after 115 s. OnNetDisconnected clears the flag, so this fires once per attempt.
        if (_reconnecting && Time.realtimeSinceStartup - _reconnectStart > reconnectTimeout)
        {
            //重连超时：再次询问
            OnNetDisconnected();
        }
    }

    #region 提示的创建
    /// <summary>已创建的提示，未创建时为 null</summary>
    public T Find<T>() where T : MonoBehaviour
    {
        MonoBehaviour tip;
        // tip != null uses Unity's destroyed-object check, so a tip destroyed elsewhere reads as
        // not created and GetTip builds a fresh one in its place.
        if (_tips.TryGetValue(typeof(T), out tip) && tip != null)
        {
            return (T)tip;
        }
        return null;
    }

    /// <summary>取提示，没有时从预设 UI/Tips/类名 创建（预设的根节点不激活，由提示显示时激活）</summary>
    private T GetTip<T>() where T : MonoBehaviour
    {
        T tip = Find<T>();
        if (tip != null)
        {
            return tip;
        }
        // The prefab path is the class name, e.g. UI/Tips/UIToolPopTip for UIToolPopTip, so
        // renaming a tip class requires a matching prefab name.
        string path = TipPrefabFolder + typeof(T).Name;
        GameObject prefab = Resources.Load<GameObject>(path);
        if (prefab == null)
        {
            Debug.LogError("UIToolTipManager: no tip prefab " + path);
            return null;
        }
        GameObject go = (GameObject)Instantiate(prefab);
        go.name = prefab.name;
        // Passing false keeps the prefab's local position, rotation and scale under the manager.
        go.transform.SetParent(transform, false);
        tip = go.GetComponent<T>();
        if (tip == null)
        {
            Debug.LogError("UIToolTipManager: " + path + " has no " + typeof(T).Name);
            // A prefab without the component is discarded and not cached, so the next access loads
            // it and logs again.
            Destroy(go);
            return null;
        }
        // Cached under the requested type, so Find and the _keepOnHide check both match it by
        // exact type only.
        _tips[typeof(T)] = tip;
        return tip;
    }

    /// <summary>
    /// Each accessor creates its tip on first read. Reading one just to hide it would instantiate
    /// the prefab, which is why the hide paths below use Find instead.
    /// </summary>
    public UIToolDialogTip ToolDialogTip { get { return GetTip<UIToolDialogTip>(); } }
    public UIToolPopTip ToolPopTip { get { return GetTip<UIToolPopTip>(); } }
    public UIToolSystemTip ToolSystemTip { get { return GetTip<UIToolSystemTip>(); } }
    public UIToolRollTip ToolRollTip { get { return GetTip<UIToolRollTip>(); } }
    public UIToolTextTip ToolTextTip { get { return GetTip<UIToolTextTip>(); } }
    public UIToolHelpTip ToolHelpTip { get { return GetTip<UIToolHelpTip>(); } }
    public UIToolInfoTip ToolInfoTip { get { return GetTip<UIToolInfoTip>(); } }
    public UIToolTextBossInfo ToolTextBossInfo { get { return GetTip<UIToolTextBossInfo>(); } }
    public UIToolRightBottonTip ToolRightBottonTip { get { return GetTip<UIToolRightBottonTip>(); } }
    public UIToolDeathTip ToolDeathTip { get { return GetTip<UIToolDeathTip>(); } }
    public UIToolReconnect ToolReconnect { get { return GetTip<UIToolReconnect>(); } }
    public UIToolChangePK ToolChangePK { get { return GetTip<UIToolChangePK>(); } }
    public UIToolPvpBuyCountTip ToolPvpBuyCountTip { get { return GetTip<UIToolPvpBuyCountTip>(); } }
    public UIToolSkilltip ToolSkillTip { get { return GetTip<UIToolSkilltip>(); } }
    public UIToolWriteTip ToolWriteTip { get { return GetTip<UIToolWriteTip>(); } }
    public UIToolCheckInfoTip ToolCheckInfoTip { get { return GetTip<UIToolCheckInfoTip>(); } }
    public UIToolTipShop ToolTipShop { get { return GetTip<UIToolTipShop>(); } }
    public UIToolBuffTip ToolBuffTip { get { return GetTip<UIToolBuffTip>(); } }
    public UIToolTeamTip ToolTeamTip { get { return GetTip<UIToolTeamTip>(); } }
    public UIToolApplyPanel ToolApplyPanelTip { get { return GetTip<UIToolApplyPanel>(); } }
    public UIToolInvitePanel ToolInvitePanelTip { get { return GetTip<UIToolInvitePanel>(); } }
    public UIToolTeamPanel ToolTeamPanelTip { get { return GetTip<UIToolTeamPanel>(); } }
    public UIToolMarketBuy ToolMarketBuy { get { return GetTip<UIToolMarketBuy>(); } }
    /// <summary>随机礼包（配置有 itempkg 的物品）：选一项再使用</summary>
    public UIToolUseRndTitem ToolUseRndTitem { get { return GetTip<UIToolUseRndTitem>(); } }
    /// <summary>批量使用一堆物品</summary>
    public UIToolBatchUseTip ToolBatchUseTip { get { return GetTip<UIToolBatchUseTip>(); } }
    #endregion

    #region 显示
    /// <summary>
    /// 系统提示：MSGBOX 弹对话框，其它类型为飘字；TipsType 大于 0 时为货币/经验获得提示（1 铜钱 2 元宝 3 绑元 4 经验）
    /// </summary>
    public void ShowPopTipMessage(string msg, PopTipMsgType type, int TipsType = 0, bool isMon = false)
    {
        // Message boxes become a dialog with no callbacks; every other type goes to the floating
        // tip.
        if (type == PopTipMsgType.SYSMSG_TYPE_MSGBOX)
        {
            ShowDialogTip(msg, null, null);
            return;
        }
        UIToolPopTip tip = ToolPopTip;
        if (tip == null)
        {
            return;
        }
        if (TipsType > 0)
        {
            tip.ShowMoney(msg, TipsType, isMon);
        }
        else
        {
            tip.Show(msg);
        }
    }

    /// <summary>确认对话框：确定/取消各自回调</summary>
    public void ShowDialogTip(string title, Action sure, Action cancel, bool isCancle = false, string surStr = "確定", string cacelStr = "取消")
    {
        UIToolDialogTip tip = ToolDialogTip;
        if (tip != null)
        {
            tip.Show(title, sure, cancel, isCancle, surStr, cacelStr);
        }
    }

    /// <summary>系统对话框</summary>
    public void ShowSystemTip(string title, Action sure, Action cancel, string surelabel = "確定", string cancellabel = "取消")
    {
        UIToolSystemTip tip = ToolSystemTip;
        if (tip != null)
        {
            tip.Show(title, sure, cancel, surelabel, cancellabel);
        }
    }

    /// <summary>滚动公告，滚动 times 遍</summary>
    public void ShowRollTipMessage(string msg, int times = 1)
    {
        UIToolRollTip tip = ToolRollTip;
        if (tip != null)
        {
            tip.Show(msg, times);
        }
    }

    /// <summary>帮助说明</summary>
    public void ShowHelpTip(string str)
    {
        UIToolHelpTip tip = ToolHelpTip;
        if (tip != null)
        {
            tip.show(str, true);
        }
    }

    /// <summary>查看玩家：按钮列表、名字、角色 id</summary>
    public void ShowCheckTip(List<TipsEnum> BtnName, string name, uint cid, bool IsShow = true, Action OnClose = null)
    {
        UIToolCheckInfoTip tip = ToolCheckInfoTip;
        if (tip != null)
        {
            tip.Show(BtnName, name, cid, IsShow, OnClose);
        }
    }

    /// <summary>购买（二级商店）面板</summary>
    public void ShowShopSecondPad(bool isShow, TempShop temp = null)
    {
        // Hiding goes through Find, so closing a shop tip that was never opened does not load its
        // prefab; the skill and buff tips follow the same rule.
        UIToolTipShop tip = isShow ? ToolTipShop : Find<UIToolTipShop>();
        if (tip != null)
        {
            tip.Show(temp, isShow);
        }
    }

    /// <summary>技能说明</summary>
    public void ShowPad(bool isShow, skillsInfo skill)
    {
        UIToolSkilltip tip = isShow ? ToolSkillTip : Find<UIToolSkilltip>();
        if (tip != null)
        {
            tip._isShow = isShow;
            tip.Show(skill, isShow);
        }
    }

    /// <summary>物品说明：名字（品质颜色）与说明</summary>
    public void ShowPad(bool isShow, BagItem item)
    {
        // A null item is treated like a hide request and closes the info tip if it exists.
        if (!isShow || item == null)
        {
            UIToolInfoTip shown = Find<UIToolInfoTip>();
            if (shown != null)
            {
                shown.Show(false);
            }
            return;
        }
        Cross.Variant conf = LoadConfigManager.svrItemConfig.get_item_conf(item.info.tpid);
        Cross.Variant itemConf = conf != null && conf.ContainsKey("conf") ? conf["conf"] : null;
        // createItemDescData joins lines with a literal backslash-n, which is turned into a real
        // newline here.
        string desc = UIUtility.createItemDescData(itemConf, null).Replace("\\n", "\n");
        UIToolInfoTip tip = ToolInfoTip;
        if (tip != null)
        {
            tip.Show(_itemTitle(item, itemConf), desc);
        }
    }

    /// <summary>物品获得途径</summary>
    public void ShowItemOrigian(bool isShow, BagItem item)
    {
        if (!isShow || item == null)
        {
            UIToolInfoTip shown = Find<UIToolInfoTip>();
            if (shown != null)
            {
                shown.Show(false);
            }
            return;
        }
        Cross.Variant conf = LoadConfigManager.svrItemConfig.get_item_conf(item.info.tpid);
        Cross.Variant itemConf = conf != null && conf.ContainsKey("conf") ? conf["conf"] : null;
        // The acquisition text comes from the itemurl language sheet keyed by template id, not
        // from the item config.
        string origin = SystemManager.database.GetLanguagePark("itemurl", item.info.tpid.ToString());
        UIToolInfoTip tip = ToolInfoTip;
        if (tip != null)
        {
            tip.Show(_itemTitle(item, itemConf), origin);
        }
    }

    private string _itemTitle(BagItem item, Cross.Variant itemConf)
    {
        // A missing config or qual key falls back to quality 0. The trailing [-] closes the colour
        // opened by the header.
        int qual = itemConf != null && itemConf.ContainsKey("qual") ? itemConf["qual"]._int : 0;
        return UIUtility.GetItemColorbyQual(qual) + SystemManager.database.GetLanguagePark("itemname", item.info.tpid.ToString()) + "[-]";
    }

    /// <summary>buff 说明，显示在 pos 旁</summary>
    public void ShowBuffPad(bool flag, msg_state_par data, Transform pos)
    {
        UIToolBuffTip tip = flag ? ToolBuffTip : Find<UIToolBuffTip>();
        if (tip != null)
        {
            tip.ShowData(flag, data, pos);
        }
    }

    /// <summary>主界面组队提示：1 入队申请，2 组队邀请</summary>
    public void ShowMainGuiTeamTip(int index, List<team_join_reqs> teamJoins, NetSocket.Request.s2c_invite_join_team inviteJoin)
    {
        UIToolTeamTip tip = ToolTeamTip;
        if (tip != null)
        {
            tip.SetData(index, teamJoins, inviteJoin);
        }
    }

    /// <summary>附近的队伍</summary>
    public void ShowTeamPanelTip()
    {
        UIToolTeamPanel tip = ToolTeamPanelTip;
        if (tip != null)
        {
            tip.Show(true);
        }
    }

    /// <summary>邀请入队：附近玩家一页列出其他玩家的父节点（PlayerManager.remotePlayerParent）下的人</summary>
    public void ShowInvitePanelTip()
    {
        UIToolInvitePanel tip = ToolInvitePanelTip;
        if (tip != null)
        {
            tip.remoter = PlayerManager.Instance.remotePlayerParent.transform;
            tip.Show(true);
        }
    }

    /// <summary>关闭所有弹出的提示（飘字、公告、重连等常驻提示除外）</summary>
    public void SetToolTipsHide()
    {
        // Only tips already created are visited; null (destroyed) entries and _keepOnHide types
        // are skipped. Only the active flag changes, so the dictionary is not modified while it is
        // enumerated.
        foreach (KeyValuePair<Type, MonoBehaviour> kv in _tips)
        {
            if (kv.Value == null || Array.IndexOf(_keepOnHide, kv.Key) >= 0)
            {
                continue;
            }
            if (kv.Value.gameObject.activeSelf)
            {
                kv.Value.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>点击提示的关闭处（背景）：关闭提示</summary>
    public void OnClick()
    {
        SetToolTipsHide();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
    #endregion

    #region 断线重连
    /// <summary>
    /// 与服务器的连接断开（或重连失败）：在游戏中时询问是否重新连接。登录、选角界面由各自界面提示。
    /// </summary>
    private void OnNetDisconnected()
    {
        // The flag is read before it is cleared, so a failed or timed-out reconnect re-asks even
        // when the game objects checked below are gone.
        bool wasReconnecting = _reconnecting;
        _reconnecting = false;
        UIToolReconnect wheel = Find<UIToolReconnect>();
        if (wheel != null)
        {
            wheel.Hide();
        }
        // With no attempt in progress and no PlayController or SystemManager, this handler shows
        // nothing and leaves the disconnect to the login or role screens.
        if (!wasReconnecting && (PlayController.Instance == null || SystemManager.instance == null))
        {
            return;
        }
        // EnterDo is cleared so OnReconnected is no longer attached to the client while the dialog
        // waits for a choice.
        NetworkManager.ClientHandle.needReConnect = false;
        NetworkManager.ClientHandle.EnterDo = null;
        ShowDialogTip("與伺服器的連接已斷開，是否重新連接？", Reconnect, BackToLogin, true, "重新連接", "返回登錄");
    }

    /// <summary>
    /// 重新连接：重新进服（DoEnter → Connect → 登录），登录成功后以原角色进入游戏
    /// </summary>
    public void Reconnect()
    {
        // Without a SystemManager, or without a server list entry for the current sid, there is
        // nothing to reconnect to, so the player goes back to login.
        if (SystemManager.instance == null || !SystemManager.serverList.ContainsKey(SystemManager.sid))
        {
            BackToLogin();
            return;
        }
        _reconnecting = true;
        // This start time feeds the timeout check in Update.
        _reconnectStart = Time.realtimeSinceStartup;
        UIToolReconnect wheel = ToolReconnect;
        if (wheel != null)
        {
            wheel.Show();
        }
        NetworkManager.ClientHandle.needReConnect = true;
        NetworkManager.ClientHandle.reChose = false;
        // The client flags and the OnReconnected hook are set before DoEnter starts, so they are
        // in place when entry completes.
        NetworkManager.ClientHandle.EnterDo = OnReconnected;
        // The entry coroutine runs on SystemManager, not on this object.
        SystemManager.instance.StartCoroutine(SystemManager.instance.DoEnter(SystemManager.serverList[SystemManager.sid]));
    }

    private void OnReconnected()
    {
        // Clearing the flag first stops the Update timeout from re-asking after a successful
        // reconnect.
        _reconnecting = false;
        UIToolReconnect wheel = Find<UIToolReconnect>();
        if (wheel != null)
        {
            wheel.Hide();
        }
        SystemManager.instance.DoJoinGame();
    }

    private void BackToLogin()
    {
        if (SystemManager.instance != null)
        {
            // Returns to the login step through the role-change coroutine; does nothing when there
            // is no SystemManager.
            SystemManager.instance.StartCoroutine(SystemManager.instance.OnClickChangeRole("LoginStep"));
        }
    }
    #endregion
}

/*
 * Handles renaming for either the player or the player's clan, chosen by a type passed to ShowPad.
 * Costs are read from server config in Awake: an item and count for a player rename, and an ingot
 * amount for a clan rename. initData shows that cost in green or red depending on whether the
 * player can pay. OnClickYes checks the entered name, then the cost, and only then sends the
 * matching network request.
 */
using System;
using Cross;

public class Pad_changeName :PadBase
{
    //修改名字
    public const int TYPE_PLAYER = 0;
    /// <summary>
    /// Passed to ShowPad alongside TYPE_PLAYER to choose clan renaming; initData and OnClickYes do
    /// nothing for any other value.
    /// </summary>
    public const int TYPE_CLAN = 1;
    public UILabel LbTitleName;
    public UILabel LbNeedProp;
    public UIInput LbNewName;
    private Variant _changeNameData;//修改名称花费
    private int _clanrenameData;//帮会修改名称花费元宝

    private int _type;//类型0个人

    /// <summary>
    /// Awake is overridden without calling the base, and the rename cost is loaded only while
    /// _changeNameData is still null.
    /// </summary>
    protected override void Awake()
    {
        if (_changeNameData == null)
        {
            _changeNameData = LoadConfigManager.svrGeneralConfig.Get_rename_cost();
        }
        _clanrenameData = (int) LoadConfigManager.svrGeneralConfig.get_game_general_data("clan_change_name_yb");
    }
    //初始化数据
    public override void ShowPad(bool isShow,int type)
    {
        base.ShowPad(isShow);
        if (isShow)
        {
            LbNewName.value = string.Empty;
            // The type must be set before initData, because initData branches on it.
            this.type = type;
            initData();
        }
    }
    public int type
    {
        set { _type = value; }
    }
    public void initData()
    {
        if (_type == TYPE_PLAYER)
        {
            LbTitleName.text =SystemManager.database.GetLanguagePark("newpanel","inputName");
            // A player's cost line is shown only for VIP characters with cost config; otherwise
            // LbNeedProp keeps whatever text it already had.
            if (PlayerManager.characterInfo.isVip && _changeNameData != null)
            {
                string color = "[ff0000]";
                int itemid = _changeNameData["itm"][0]["id"]._int32;
                int itemNeedCnt = _changeNameData["itm"][0]["cnt"]._int32;
                // Green when the bag holds at least the required count of the first configured
                // item, red otherwise.
                if (PlayerManager.bagPacks.GetItemCount(itemid) >= itemNeedCnt)
                {
                    color = "[00ff00]";
                }
                LbNeedProp.text = SystemManager.database.GetLanguagePark("newpanel", "need2") + color +
                                  SystemManager.database.GetLanguagePark("itemname", itemid + string.Empty) + "*" +
                                  itemNeedCnt + "[-]";
            }
        }
        else if (_type == TYPE_CLAN)
        {
            string color = "[ff0000]";
            if (PlayerManager.characterInfo.yb >= _clanrenameData)
            {
                color = "[00ff00]";
            }
            LbNeedProp.text = SystemManager.database.GetLanguagePark("newpanel", "need2") + color + _clanrenameData +
                              SystemManager.database.GetLanguagePark("equip", "t_yb") + "[-]";
            LbTitleName.text = SystemManager.database.GetLanguagePark("newpanel", "inputClanName");
        }
    }

    public void OnClickYes()
    {
        // Checks run in order: empty, longer than six characters, then filtered words or spaces;
        // the first failure shows its tip and stops.
        if (LbNewName.value.IsNullOrEmpty())
        {
            //请输入名称
            UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetLanguagePark("newpanel", "inputNewName"),
                PopTipMsgType.SYSMSG_TYPE_RB1);
            return;
        }
        if (LbNewName.value.Length >6)
        {
            //请输入小于氏名称
            UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetLanguagePark("newpanel", "inputNewName2"),
                PopTipMsgType.SYSMSG_TYPE_RB1);
            return;
        }
        string temp = LbNewName.value;
        // The name fails if the shield filter changes it or if removing spaces makes it shorter.
        if (SystemManager.database.ShieldString(LbNewName.value) != LbNewName.value||temp.Replace(" ",String.Empty).Length !=LbNewName.value.Length)
        {
            //满足以下条件的名称为无效名称：
            //1.名称中出现了垃圾字符或敏感字；
            //2.名称中出现了空格或者包含空格

            UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetLanguagePark("newpanel", "inputNewName3"),
                PopTipMsgType.SYSMSG_TYPE_RB1);
            return;
        }

        if (_type == TYPE_PLAYER)
        {
            // Without cost config a player rename does nothing and shows no message.
            if (_changeNameData != null)
            {
                int itemid = _changeNameData["itm"][0]["id"]._int32;
                int itemNeedCnt = _changeNameData["itm"][0]["cnt"]._int32;
                if (PlayerManager.bagPacks.GetItemCount(itemid) < itemNeedCnt)
                {
                    //你的改名卡不足
                    UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetLanguagePark("newpanel", "changeFail1"),PopTipMsgType.SYSMSG_TYPE_RB1);
                }
                else
                {
                    sendMsgChangeName(LbNewName.value);
                }
            }
        }
        else if (_type ==TYPE_CLAN )
        {
            // Compares the character's current ingots with the configured clan cost before
            // sending.
            if (PlayerManager.characterInfo.yb >= _clanrenameData)
            {
                sendMsgChangeClanName(LbNewName.value);
            }
            else
            {
                //你的元宝不足
                UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetLanguagePark("newpanel", "changeFail2"),
                    PopTipMsgType.SYSMSG_TYPE_RB1);    
            }
        }
    }

    public void closeChangeName()
    {
        ShowPad(false);
    }
    /// <summary>
    /// 修改名称
    /// </summary>
    /// <param name="name"></param>
    private void sendMsgChangeName(string name)
    {
        NetSocket.Request.c2s_ply_msg sendinfo = new NetSocket.Request.c2s_ply_msg();
        // Type value 17 selects the rename action on the player message.
        sendinfo.tp = 17;
        sendinfo.name = name;
        NetworkManager.ClientHandle.Send(sendinfo);
    }

    /// <summary>
    /// /修改氏族名称
    /// </summary>
    /// <param name="name"></param>
    private void sendMsgChangeClanName(string name)
    {
        NetSocket.Request.c2s_clan_msg sendinfo = new NetSocket.Request.c2s_clan_msg();
        sendinfo.tp = 6;
        sendinfo.clanname = name;
        NetworkManager.ClientHandle.Send(sendinfo);
    }
}

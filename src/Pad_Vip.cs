/*
 * Fills the VIP panel. Showing it requests VIP data, and refreshVipUI works out whether the
 * level-2 reward was claimed, then sets the bottom sections, button text, reward icons and
 * remaining days. The buy button sends a claim request for a VIP, or otherwise opens a shop dialog
 * for the VIP item, whose callback uses the item once it is in the bag.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pad_Vip : PadBase
{
    /// <summary>
    /// Cloned by CreateGuiBagItems for each reward slot.
    /// </summary>
    public GuiBagItem templateBg; //模板Item   
    public UILabel name;
    public GameObject state;
    public UILabel day;
    public UILabel btn_get_text;
    public GameObject bottom;
    public GameObject bottom1;
    public GameObject itemParent;
    public GuiBagItem[] awardItems;

    /// <summary>
    /// Set by refreshVipUI. It keeps its old value when the data has no reward list.
    /// </summary>
    private bool hasGetaward = false;

    private void Awake()
    {        
        name.text = PlayerManager.characterInfo.name;
    }

    public void setCharacterName()
        {
            name.text = PlayerManager.characterInfo.name;
    }

    /// <summary>
    /// Editor context-menu command that rebuilds five reward slots spaced 85 apart.
    /// </summary>
    [ContextMenu("creatckbag")]
    public void creatckbag()
    {
        awardItems = null;
        NGUITools.DestroyChildren(itemParent.transform);
        if (awardItems == null || awardItems.Length == 0)
        {
            awardItems = CreateGuiBagItems(itemParent.transform, 5, 85f);
        }
    }

    /// <summary>
    /// Slot i sits at x = width * i, so 5 slots at 85 give 0, 85, 170, 255 and 340, each with its
    /// icon cleared.
    /// </summary>
    public GuiBagItem[] CreateGuiBagItems(Transform tf, int column, float width)
    {
        GuiBagItem[] _items = new GuiBagItem[column];
        Vector3 _localPos = Vector3.zero;
        for (int i = 0; i < column; i++)
        {
            GameObject _item = GameObject.Instantiate(templateBg.gameObject) as GameObject;
            _item.transform.parent = tf;
            _localPos.x = width * i;
            _item.transform.localPosition = _localPos;
            _item.transform.localScale = Vector3.one;
            _item.transform.GetComponent<GuiBagItem>().Maincreat();
            _item.transform.GetComponent<GuiBagItem>().SetIcon(string.Empty);
            _items[i] = _item.transform.GetComponent<GuiBagItem>();
        }
        return _items;
    }

    public override void ShowPad(bool isShow)
    {
        base.ShowPad(isShow);
        if (isShow)
        {
            UpdateAll();
        }
    }

    public void UpdateAll()
    {        
        GameDataManager.vipInfoData.getVipData(0, 0, refreshVipUI);
    }

    /// <summary>
    /// Only lvl 2 entries count, and the last one wins: get_state 2 means claimed, while 1 or 0
    /// means not claimed. An empty list with vip above 0 counts as claimed.
    /// </summary>
    public void refreshVipUI(vip_info vipdata)
    {
        bool isVip = GameDataManager.vipInfoData.isVip();

        if (vipdata.fbvip_awd != null)
        {
            if (vipdata.fbvip_awd.Count > 0)
            {
                List<fbvip_awd> fbvip_awds = vipdata.fbvip_awd;
                for (int i = 0; i < fbvip_awds.Count; i++)
                {
                    fbvip_awd item = fbvip_awds[i];
                    if (item.lvl != 2)
                    {
                        continue;
                    }
                    if (item.get_state == 2)//已领取     
                    {
                        hasGetaward = true;
                    }
                    else if (item.get_state == 1)//没领取     
                    {
                        hasGetaward = false;
                    }
                    else if (item.get_state == 0)//可购买   
                    {
                        hasGetaward = false;
                    }
                }
            }
            else if (vipdata.vip > 0)
            {
                hasGetaward = true;
            }
        }

        UpdateVip();
        //是否是VIP
        if (isVip)
        {
           SetDay();
        }
    }

    /// <summary>
    /// A VIP with an unclaimed reward sees the claim text "vip1"; a non-VIP sees "vip2". Both see
    /// the reward icons.
    /// </summary>
    public void UpdateVip()
    {
        if (PlayerManager.characterInfo.vip > 0)
        {
            if (hasGetaward)  //已领取   
            {
                NGUITools.SetActive(bottom.gameObject, false);
                NGUITools.SetActive(bottom1.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(bottom.gameObject, true);
                btn_get_text.text = SystemManager.database.GetLanguagePark("lan_panel","vip1"); 
                NGUITools.SetActive(bottom1.gameObject, false);
                SetAward();
            }
            NGUITools.SetActive(state, false);
            NGUITools.SetActive(day.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(bottom.gameObject, true);
            btn_get_text.text = SystemManager.database.GetLanguagePark("lan_panel","vip2"); 
            NGUITools.SetActive(bottom1.gameObject, false);
            NGUITools.SetActive(state, true);
            NGUITools.SetActive(day.gameObject, false);
            SetAward();
        }
    }

    public void SetAward()
    {
        // Reward ids depend on camp, sex and career; entries beyond the slot count are ignored.
        string[] str = LoadConfigManager.clientGeneralConfig.GetClientVipAwd((int)PlayerManager.characterInfo.camp, (int)PlayerManager.characterInfo.sex, PlayerManager.characterInfo.carr);
        if (str == null)
        {
            return;
        }
        for (int i = 0; i < str.Length; i++)
        {
            if (awardItems != null && awardItems.Length >= i + 1)
            {
                GuiBagItem gobj = awardItems[i];
                gobj.SetValue(str[i].ToInt());
            }
           
        }
    }

    public void SetDay()
    {
        // Wraps the label in a colour tag, then appends the expiry day count.
        day.text = "[fff004]"+SystemManager.database.GetLanguagePark("lan_panel","vip3")+"：[-]" + GameDataManager.vipInfoData.expireDay;
    }

    public void OnClickClose()
    {
        ShowPad(false);
    }

    //是vip则领取奖励 否则充值
    public void OnClickBuy()
    {
        if (GameDataManager.vipInfoData.isVip())//VIP
        {
            NetSocket.Request.c2s_get_vip ss = new NetSocket.Request.c2s_get_vip();
            // Claims the level-2 VIP reward, matching the lvl 2 entries read in refreshVipUI.
            ss.awdtp = 3;
            ss.lvl = 2;
            NetworkManager.ClientHandle.Send(ss);
        }
        else
        {
            uint itemId = LoadConfigManager.clientGeneralConfig.GetVipNeedItm();
            TempShop tempShop = new TempShop();
            tempShop.buyType = "shop";
            tempShop.tpid = itemId;
            tempShop.npcid = 0;
            tempShop.mktp = 1;
            tempShop.buydata = null;
            tempShop.gift_cid = -1;
            tempShop.cnt = 1;
            tempShop.buyCallback = _buyVipCB;
            UIToolTipManager.Instance.ShowShopSecondPad(true, tempShop);
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    /// <summary>
    /// Opens the same shop dialog as the non-VIP path of OnClickBuy.
    /// </summary>
    public void ContineBuyVip()
    {
        uint itemId = LoadConfigManager.clientGeneralConfig.GetVipNeedItm();
        TempShop tempShop = new TempShop();
        tempShop.buyType = "shop";
        tempShop.tpid = itemId;
        tempShop.npcid = 0;
        tempShop.mktp = 1;
        tempShop.buydata = null;
        tempShop.gift_cid = -1;
        tempShop.cnt = 1;
        tempShop.buyCallback = _buyVipCB;
        UIToolTipManager.Instance.ShowShopSecondPad(true, tempShop);
    }

    void _buyVipCB()
    {
        uint vipItem = LoadConfigManager.clientGeneralConfig.GetVipNeedItm();
        // After a purchase, uses one VIP item if the bag holds any.
        int _cnt = PlayerManager.bagPacks.GetItemCount((int)vipItem);
        if (_cnt > 0)
            GameDataManager.itemData.UseItem((int)vipItem, 0);
    }

    public void OnClickCharge()
    {
        // Selects shop tab 2 before showing the shop.
        GUIManager.PadShop.SetCurrentToggle(2);
        GUIManager.PadShop.ShowPad(true);
    }

}

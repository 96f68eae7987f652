/*
 * Drives a shop purchase tooltip: Show either fills the panel from a TempShop record or resets the
 * quantity and hides it. SetPanel loads the item's config into itemConf, then setBuyItemFixInfo
 * (with getItemPrice) fills the shared name, unit price and purchase cap fields before the labels
 * are drawn. The quantity in count is changed by the plus, minus, max, typed-input and submit
 * handlers, and each redraws the total as unit price times count. OnClickBuy routes through
 * buyItems, which sends a bag or shop request by buyType, may raise shortfall dialogs, and closes
 * the tooltip.
 */
using System;
using UnityEngine;

public class UIToolTipShop : MonoBehaviour
{
    public UILabel ItemName;
    public UILabel itemdesc;
    public UILabel Price;
    public UIInput num;
    public UILabel moneytypetxt;
    public UISprite moneytype;
    public GuiBagItem item;
    public UILabel BtnDesc;

    void Start()
    {

    }

    void Awake()
    {
    }

    /// <summary>
    /// Chosen quantity. The minus button and the typed-input handler keep it at least 1, and it is
    /// multiplied by _buyitemPrice for the total label.
    /// </summary>
    uint count = 1;
    int percost = 0;
    protected bool _isFirstOpenBuyitem = true;
    protected string _buyitemName = null;
    protected uint _buyitemPrice = 0;
    protected string _buyItemType;
    protected uint _buyitemNum = 1;
    /// <summary>
    /// Upper bound for count. setBuyItemFixInfo reassigns it only in the branches that set it, so a
    /// branch that skips it keeps the value from an earlier open.
    /// </summary>
    protected uint _buyitemMax = 99;
    public TempShop _buyitemData = new TempShop();
    /// <summary>
    /// Set by checkYbEnough when the yb balance is short. buyItems clears it first and reads it
    /// afterwards to pick the closing dialog.
    /// </summary>
    private bool needRecharge = false;
    /// <summary>
    /// 商城著面板中调用。
    /// </summary>
    /// <param name="temp">Temp.</param>
    public void Show(TempShop temp, bool isShow)
    {
        if (isShow)
        {
            SetPanel(temp);
        }
        else
        {
            Clear();
            this.gameObject.SetActive(false);
        }
    }

    Cross.Variant itemConf = new Cross.Variant();
    void SetPanel(TempShop temp)
    {
        //商城著面板只管是否显示toolpad，以及设置物品基本信息。
        if (temp == null)
        {
            return;
        }
        // A zero cnt is written back as 1 on the record itself, so later reads of temp.cnt, such
        // as the items branch of setBuyItemFixInfo, see 1.
        if (0 == temp.cnt)
        {
            count = 1;
            temp.cnt = 1;
        }
        else
        {
            count = temp.cnt;
        }
        _buyitemData = temp;
        if (!string.IsNullOrEmpty(temp.btnDesc))
        {
            BtnDesc.text = temp.btnDesc;
        }
        else
        {
            BtnDesc.text = "购买";
        }
        // itemConf must be loaded before setBuyItemFixInfo and getItemPrice run, because both read
        // its "conf" entry for prices and the "mul" cap.
        itemConf = LoadConfigManager.svrItemConfig.get_item_conf(_buyitemData.tpid);
        setBuyItemFixInfo();

        // The icon slot is bound to the record's tpid and close callback before the labels are
        // filled.
        item.SetValue((int)_buyitemData.tpid, BagItemType.Generic, null, _buyitemData.closeCallback);
        item.Maincreat();
        SetName();
        SetDesc();
        SetCount();
        SetPrice();
        this.gameObject.SetActive(true);
    }

    protected void setBuyItemFixInfo()
    {
        uint maxGrid = 0;
        string desc = string.Empty;
        // Each buyType branch takes the unit price and cap from a different source. An unmatched
        // buyType leaves the price, cap and name as they were.
        if (_buyitemData.buyType == "packageSpace")
        {
            // Space purchases take the per-slot price from general config and cap the count at the
            // slots still unopened: a maximum of 120 with 80 open gives a cap of 40.
            _buyitemPrice = (uint)LoadConfigManager.svrGeneralConfig.get_game_general_data("pkg_space_yb");
            maxGrid = (uint)LoadConfigManager.svrGeneralConfig.get_game_general_data("max_pkg_space");
            if (maxGrid > PlayerManager.bagPacks.bagOpenCount)
            {
                _buyitemMax = maxGrid - PlayerManager.bagPacks.bagOpenCount;
            }
            _buyitemName = SystemManager.database.GetLanguagePark("LGUIItemImpl", "getGrid");
        }
        else if (_buyitemData.buyType == "warehouseSpace")
        {
            _buyitemPrice = (uint)LoadConfigManager.svrGeneralConfig.get_game_general_data("repo_space_yb");
            maxGrid = (uint)LoadConfigManager.svrGeneralConfig.get_game_general_data("max_repo_space");
            _buyitemMax = maxGrid - GameDataManager.itemData._repo_maxi;
            _buyitemName = SystemManager.database.GetLanguagePark("LGUIItemImpl", "getGrid");
        }
        else if (_buyitemData.buyType == "pShopSpace")
        {
            Cross.Variant auctionLimit = LoadConfigManager.svrGeneralConfig.GetAucInfo(0);
            _buyitemPrice = (uint)auctionLimit["buy_space_yb"];
            maxGrid = (uint)auctionLimit["max_space"];
            uint now_grid = GameDataManager.itemData.pshop_get_grid();
            if (maxGrid > now_grid)
            {
                _buyitemMax = maxGrid - now_grid;
            }
            // Starts the quantity at the number of slots needed to reach the clicked one, clamped
            // to the cap: index 9 with 6 slots owned gives 10 - 6 = 4.
            _buyitemNum = (uint)(_buyitemData.index + 1) - now_grid;
            if (_buyitemNum > _buyitemMax)
            {
                _buyitemNum = _buyitemMax;
            }
            _buyitemName = SystemManager.database.GetLanguagePark("LGUIItemImpl", "getPShopGrid");
        }
        else if (_buyitemData.buyType == "items")
        {
            if (_buyitemData.cnt > 0)
            {
                _buyitemNum = _buyitemData.cnt;
            }
            else
            {
                _buyitemNum = 1;
            }
            _buyitemName = SystemManager.database.GetLanguagePark("itemname", _buyitemData.tpid.ToString());
            _buyitemPrice = getItemPrice();
            // A positive mktp uses the market cap rules. Otherwise a gold-priced item is capped by
            // the gold balance, and any other item by 1.
            if (_buyitemData.mktp > 0)
            {
                if (_buyitemData.mktp == 3)
                {
                    // For mktp 3 the cap comes straight from the record's "remaincnt" field.
                    _buyitemMax = (uint)_buyitemData.buydata["remaincnt"];
                }
                else
                {
                    //个上限
                    if (itemConf["conf"].ContainsKey("mul"))
                    {
                        // Applies only when the config has "mul". The cap is first the affordable
                        // count, then lowered to "mul", then to the remaining purchasable count,
                        // with a floor of 1. Example: price 20 and balance 130 give 6; "mul" 5
                        // lowers it to 5; 3 left to buy lowers it to 3. A price of 0 skips the
                        // balance step and uses "mul" directly.
                        if (_buyitemData.mktp == 1)
                        {
                            _buyitemMax = _buyitemPrice > 0 ? (uint)(PlayerManager.characterInfo.yb / _buyitemPrice) : (uint)itemConf["conf"]["mul"];
                        }
                        else if (_buyitemData.mktp == 7)
                        {
                            _buyitemMax = _buyitemPrice > 0 ? (uint)(PlayerManager.characterInfo.bndyb / _buyitemPrice) : (uint)itemConf["conf"]["mul"];
                        }
                        if (_buyitemMax > (uint)itemConf["conf"]["mul"])
                        {
                            _buyitemMax = (uint)itemConf["conf"]["mul"];
                        }
                        uint min_mul = (uint)GameDataManager.playerFunData.GetItemLeftCanBuyCnt(_buyitemData.tpid, (int)_buyitemData.mktp);
                        // When GetItemLeftCanBuyCnt returns uint.MaxValue this step is skipped, so
                        // no remaining-count limit applies.
                        if (min_mul != uint.MaxValue)
                        {
                            if (_buyitemMax >= min_mul)
                            {
                                _buyitemMax = min_mul;
                            }
                        }
                        // _buyitemMax is unsigned, so this only catches 0, for example a balance
                        // below one unit price, and raises the cap to 1.
                        if (_buyitemMax <= 0)
                        {
                            _buyitemMax = 1;
                        }
                    }
                }
            }
            else if (_buyitemData.usegold)
            {
                _buyitemMax = _buyitemPrice > 0 ? (uint)(PlayerManager.characterInfo.gold / _buyitemPrice) : (uint)itemConf["conf"]["mul"];
                if (_buyitemMax > (uint)itemConf["conf"]["mul"])
                {
                    _buyitemMax = (uint)itemConf["conf"]["mul"];
                }
                if (_buyitemMax <= 0)
                {
                    _buyitemMax = 1;
                }
            }
            else
            {
                _buyitemMax = 1;
            }
        }
        else if (_buyitemData.buyType == "shop")
        {
            _buyitemName = SystemManager.database.GetLanguagePark("itemname", _buyitemData.tpid.ToString());
            _buyitemPrice = getItemPrice();
            // Shop purchases cap by the yb balance for mktp 1 and by the bndyb balance for mktp 7.
            // For other mktp values the cap keeps its previous value going into the
            // remaining-count and floor checks.
            if (_buyitemData.mktp == 1)
            {
                _buyitemMax = _buyitemPrice > 0 ? (uint)(PlayerManager.characterInfo.yb / _buyitemPrice) : 1;
            }
            else if (_buyitemData.mktp == 7)
            {
                _buyitemMax = _buyitemPrice > 0 ? (uint)(PlayerManager.characterInfo.bndyb / _buyitemPrice) : 1;
            }

            uint min_mul = (uint)GameDataManager.playerFunData.GetItemLeftCanBuyCnt(_buyitemData.tpid, (int)_buyitemData.mktp);
            if (min_mul != uint.MaxValue)
            {
                if (_buyitemMax >= min_mul)
                {
                    _buyitemMax = min_mul;
                }
            }
            if (_buyitemMax <= 0)
            {
                _buyitemMax = 1;
            }
        }
    }
    /// <summary>
    /// Takes the unit price from the first source that matches. A positive "cntleft" in buydata
    /// uses its "yb". A "discnt" factor scales the config yb price, except for mktp 7, 8 and 9.
    /// mktp 8, 7, 9 and 3 read their own buydata or market config fields. Otherwise it uses config
    /// "yb", then config "gold". Returns 0 when none apply.
    /// </summary>
    protected uint getItemPrice()
    {
        uint item_price = 0;
        if (_buyitemData.buydata != null && _buyitemData.buydata["cntleft"]._uint > 0)
        {
            item_price = (uint)_buyitemData.buydata["yb"];
        }
        else if (_buyitemData.buydata != null && _buyitemData.buydata.ContainsKey("discnt") && _buyitemData.mktp != 7 && _buyitemData.mktp != 8 && _buyitemData.mktp != 9)
        {
            // The discounted price is truncated: config yb 15 with discnt 0.5 gives 7.5, stored as
            // 7. A result between 0 and 1, such as 0.3, becomes 1 rather than 0.
            float discnt_price = itemConf["conf"]["yb"]._uint * _buyitemData.buydata["discnt"]._float;
            item_price = (uint)discnt_price;
            if (discnt_price > 0 && discnt_price < 1) {
              item_price = 1;
            }
            if (_buyitemData.buydata) _buyitemData.buydata["tpid"] = _buyitemData.tpid;
        }
        else if (_buyitemData.mktp == 8)
        {
            item_price = (uint)_buyitemData.buydata["shoppt"];
        }
        else if (_buyitemData.mktp == 7)
        {
            // Without buydata the price is looked up in the market config by tpid. A missing entry
            // leaves the price at 0.
            if (_buyitemData.buydata == null)
            {
                Cross.Variant data = LoadConfigManager.svrMarketConfig.get_market_bnd_by_tpid((int)_buyitemData.tpid);
                if (data != null)
                {
                    item_price = (uint)data["bndyb"];
                }
            }
            else
            {
                item_price = (uint)_buyitemData.buydata["bndyb"];
            }
        }
        else if (_buyitemData.mktp == 9)
        {
            item_price = (uint)_buyitemData.buydata["lotexpt"];
        }
        else if (_buyitemData.mktp == 3)
        {
            if (_buyitemData.buydata == null)
            {
                Cross.Variant data = LoadConfigManager.svrMarketConfig.get_market_hexp_by_tpid((int)_buyitemData.tpid);
                if (data != null)
                {
                    item_price = (uint)data["honer"];
                }
            }
            else
            {
                item_price = (uint)_buyitemData.buydata["honer"];
            }
        }
        else if (itemConf["conf"].ContainsKey("yb") && itemConf["conf"]["yb"]._uint > 0)
        {
            item_price = (uint)itemConf["conf"]["yb"];
        }
        else if (itemConf["conf"].ContainsKey("gold") && itemConf["conf"]["gold"]._uint > 0)
        {
            item_price = (uint)itemConf["conf"]["gold"];
        }
        return item_price;
    }

    /// <summary>
    /// Clamps typed input to the range 1 to _buyitemMax and writes the clamped text back into the
    /// field, then updates count and the total. With a cap of 5, typing 9 shows 5.
    /// </summary>
    public void OnInputChange()
    {
        if ((int)UIInput.current.value.ToInt() <= 0)
        {
            UIInput.current.value = "1";
        }
        if (UIInput.current.value.ToInt() > _buyitemMax)
        {
            UIInput.current.value = _buyitemMax.ToString();
        }
        count = UIInput.current.value.ToUint();
        SetPrice();
    }
    void SetName()
    {
        ItemName.text = SystemManager.database.GetLanguagePark("itemname", _buyitemData.tpid.ToString());
    }
    void SetDesc()
    {
        // Fills the description from the item config, turning literal backslash-n sequences into
        // the platform line break.
        if (itemConf.ContainsKey("conf") && Environment.NewLine != null)
        {
            itemdesc.text = UIUtility.createItemDescData(itemConf["conf"], null).Replace("\\n", Environment.NewLine);
        }
    }
    /// <summary>
    /// The currency icon and label follow mktp. Values 7, 1 and 3 each have their own pair; every
    /// other mktp, including gold purchases, uses the last pair.
    /// </summary>
    void SetPrice()
    {
        if (_buyitemData.mktp == 7)
        {
            moneytype.spriteName = "绑元";
            moneytypetxt.text = SystemManager.database.GetLanguagePark("itemname", "desc_1610");
        }
        else if (_buyitemData.mktp == 1)
        {
            moneytype.spriteName = "元宝";
            moneytypetxt.text = SystemManager.database.GetLanguagePark("itemname", "desc_1611");

        }
        else if (_buyitemData.mktp == 3)
        {
            moneytype.spriteName = "荣誉";
            moneytypetxt.text = SystemManager.database.GetLanguagePark("newpanel", "tool44");
        }
        else
        {
            moneytype.spriteName = "铜钱";
            moneytypetxt.text = SystemManager.database.GetLanguagePark("itemname", "453");

        }
        // The total is computed in uint: price 20 times count 3 shows 60.
        Price.text = (_buyitemPrice * count).ToString();
    }
    void SetCount()
    {
        num.value = count.ToString();
    }


    /// <summary>
    /// Raises count by one only while it is below the cap. The click sound plays either way.
    /// </summary>
    public void OnClickAdd()
    {
        if (count < _buyitemMax)
        {
            count +=1 ;
            SetCount();
            SetPrice();
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    public void OnClickAddMax()
    {
        // Jumps straight to the cap computed by setBuyItemFixInfo.
        count = _buyitemMax;
        SetCount();
        SetPrice();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    public void OnClickMinus()
    {
        // Keeps count at least 1. No sound plays when it is already 1.
        if (count > 1)
        {
            count -=1;
            SetCount();
            SetPrice();
            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
        }
    }

    /// <summary>
    /// buyItems already closes the tooltip on every path, so this call only hides the shop's second
    /// pad afterwards.
    /// </summary>
    public void OnClickBuy()
    {
        buyItems();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);

        UIToolTipManager.Instance.ShowShopSecondPad(false);
    }

    public void Submit()
    {
        try
        {
            // Non-numeric or negative text throws here. The catch returns with count and the
            // labels unchanged.
            count = Convert.ToUInt32(num.value);
        }
        catch
        {            
            return;
        }
        SetCount();
        SetPrice();
    }

    /// <summary>
    /// Hides every tooltip, then re-shows the death tip when its bolDeal flag is set, so closing
    /// the shop does not drop it.
    /// </summary>
    public void closeBuyitem()
    {
        UIToolTipManager.Instance.SetToolTipsHide();
        if (UIToolTipManager.Instance.ToolDeathTip.bolDeal)
        {
            UIToolTipManager.Instance.ToolDeathTip.Show(true);
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    void Clear()
    {
        count = 1;
    }

    /// <summary>
    /// Sends the purchase request that matches buyType. Space purchases pass count plus a target
    /// argument (none, 1 or 2). Only "shop" checks balances first, through checkYbEnough, and
    /// afterwards shows separate shortfall messages for mktp 7, 9 and 3.
    /// </summary>
    protected void buyItems()
    {
        bool bndRich = false; 
        needRecharge = false;

        if (_buyitemData.buyType == "items")
        {
            PlayerManager.bagPacks.inBusinessBuyitem(_buyitemData.tpid, count);
        }
        else if (_buyitemData.buyType == "packageSpace")
        {
            PlayerManager.bagPacks.mod_pkg_spc(count);
        }
        else if (_buyitemData.buyType == "warehouseSpace")
        {
            PlayerManager.bagPacks.mod_pkg_spc(count, 1);
        }
        else if (_buyitemData.buyType == "pShopSpace")
        {
            PlayerManager.bagPacks.mod_pkg_spc(count, 2);
        }
        else if (_buyitemData.buyType == "shop")
        {
            // Total cost as an int for the balance comparisons: 20 times 4 gives 80.
            int cost = (int)(_buyitemPrice * count);

            if (checkYbEnough(cost, (int)_buyitemData.mktp))
            {
                PlayerManager.bagPacks.BuyItemNormal(0, _buyitemData.tpid, count, _buyitemData.mktp, _buyitemData.gift_cid);
            }

            // A bndyb shortfall for mktp 7 sets bndRich. Below, that replaces the plain close with
            // a dialog whose confirm reopens the shop pad on a fixed record (tpid 151, mktp 1).
            if (PlayerManager.characterInfo.bndyb < cost && _buyitemData.mktp == 7)
            {
                bndRich = true;
                string tmp = SystemManager.database.GetLanguagePark("firstcharge", "notenoughlq");
                UIToolTipManager.Instance.ShowPopTipMessage(tmp, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
            }
            if (PlayerManager.characterInfo.lotexpt < cost && _buyitemData.mktp == 9)
            {
                string tmp = SystemManager.database.GetLanguagePark("lottery", "noenough_score");
                UIToolTipManager.Instance.ShowPopTipMessage(tmp, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
            }
            if (PlayerManager.characterInfo.hexp < cost && _buyitemData.mktp == 3)
            {
                string tmp = SystemManager.database.GetLanguagePark("crosswar", "noenough_hexp");
                UIToolTipManager.Instance.ShowPopTipMessage(tmp, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
            }
        }
        if (bndRich)
        {
            closeBuyitem();
            UIToolTipManager.Instance.ShowDialogTip(SystemManager.database.GetLanguagePark("newpanel", "tool45"),
                delegate()
                {
                    TempShop _tsData = new TempShop();
                    _tsData.buyType = "shop";
                    _tsData.npcid = 0;
                    _tsData.usegold = false;
                    _tsData.gift_cid = -1;
                    _tsData.cnt = 1;
                    _tsData.buydata = null;
                    _tsData.tpid = 151;
                    _tsData.mktp = 1;
                    UIToolTipManager.Instance.ShowShopSecondPad(true, _tsData);
                }
            , null, true, "確 定", "取 消");
        }
        else if (needRecharge)
        {
            // When the yb check failed, the tooltip closes and a dialog offers to open PadShop on
            // toggle 2.
            closeBuyitem();
            string tmp = SystemManager.database.GetLanguagePark("firstcharge", "notenoughmoney");
            UIToolTipManager.Instance.ShowDialogTip(tmp,
                delegate()
                {
                    GUIManager.PadShop.SetCurrentToggle(2);
                    GUIManager.PadShop.ShowPad();
                }
            , null, true, "確 定", "取 消");
        }
        else
        {
            closeBuyitem();
        }
    }

    /// <summary>
    /// 检查yb是否足够，不够的情况下，打开toolpad，进行提示用户，用户确认后，打开充值面板。
    /// 用户取消的话，关闭自身。
    /// </summary>
    /// <param name="yb">Yb.</param>
    public bool checkYbEnough(int yb, int mktp = 0)
    {
        // mktp 7, 8, 9 and 3 compare the matching balance and have no side effects. Every other
        // mktp compares yb; on a shortfall it sets needRecharge and opens the dialog that leads to
        // PadShop toggle 2.
        if (mktp == 7)
        {
            int bndyb = (int)PlayerManager.characterInfo.bndyb;
            return bndyb >= yb;
        }
        else if (mktp == 8)
        {
            int shoppt = (int)PlayerManager.characterInfo.shoppt;
            return shoppt >= yb;
        }
        else if (mktp == 9)
        {
            int lotexpt = (int)PlayerManager.characterInfo.lotexpt;
            return lotexpt >= yb;
        }
        else if (mktp == 3)
        {
            int hexp = (int)PlayerManager.characterInfo.hexp;
            return hexp >= yb;
        }
        if (PlayerManager.characterInfo.yb < yb)
        {
            needRecharge = true;
            string tmp = SystemManager.database.GetLanguagePark("firstcharge", "notenoughmoney");
            UIToolTipManager.Instance.ShowDialogTip(tmp,
                delegate()
                {
                    GUIManager.PadShop.SetCurrentToggle(2);
                    GUIManager.PadShop.ShowPad();
                }
            , null, true, "確 定", "取 消");
            return false;
        }
        return true;
    }

    void _yesGo()
    {
    }

    /// <summary>
    /// Scans the bnd-sell config for the entry keyed by the current tpid. mktp 7 returns that
    /// entry's bndyb; any other mktp returns the config yb price. With no match, sdi stays a
    /// freshly constructed Variant.
    /// </summary>
    public int getMoneyNum(int mktp)
    {
        int _num = 0;
        Cross.Variant dbstr = LoadConfigManager.svrMarketConfig.get_bndsell_items();
        Cross.Variant sdi = new Cross.Variant();
        for (int i = 0; i < dbstr.Count; i++)
        {
            var tmpKey = dbstr.IntKeys[i];
            var tmp = dbstr._dct[i];
            if (tmpKey == (int)_buyitemData.tpid)
            {
                sdi = dbstr._dct[i];
                break;
            }
        }
        switch (mktp)
        {
            case 7:
                _num = sdi["bndyb"]._int;
                break;
            default:
                _num = itemConf["conf"]["yb"]._int32;
                break;
        }
        return _num;
    }
}

/*
 * Shows one item in an activity shop and forwards a click on it as a buy request. InitSellItem
 * sets the icon, the name coloured by quality, the price and the remaining count. The click
 * handler registered in Start passes the mark and the remaining count to the activity data only
 * when the status is 1.
 */
using UnityEngine;

public class SellItemMgr : MonoBehaviour {
    public GuiBagItem SellItemObj;
    public UILabel ItemNameLab;
    public UILabel ItemPriceLab;
    public UISprite MoneyTypeSpr;

    int ItemMark;
    int ItemStatus;

    int itemLeft;

	// Use this for initialization
	void Start () {
        var eventListener = UIEventListener.Get(this.gameObject);
        if (null == eventListener) return;
        eventListener.onClick = (obj) =>
        {
            OnClickBuyItem();
        };
	}

    public void InitSellItem(int itemId, int itemCount, int itemStatus, int itemMark)
    {
        SellItemObj.SetValue(itemId);
        var itemPrice = (int)SellItemObj.bagItem.GetBaseItemTempValue("yb");
        // Shows double the yb value between NGUI [s] strike-through tags, then the real value. A
        // value of 50 gives [s] 100 [/s] followed by 50.
        ItemPriceLab.text = "售價:[s] "+itemPrice*2+" [/s]  "+itemPrice;

        ItemNameLab.text = UIUtility.GetItemColorbyQual((int)SellItemObj.bagItem.info.qual) + SellItemObj.bagItem.itemName;
        // Counts at or below 0 are stored as 0 and shown with the sold-out text instead of the
        // limit.
        itemLeft = itemCount <= 0 ? 0 : itemCount;
        SellItemObj.ShowSpecialNum(itemCount <= 0 ? "售罄" : "限購:" + itemCount);
        ItemStatus = itemStatus;
        ItemMark = itemMark;

        
    }

    public void OnClickBuyItem()
    {

        if (ItemStatus == 1)
        {
            GameDataManager.lguiNewKfActivityData._curSelectActId = (int)GUIManager.FestivalPanel.ThlbActId;
            GameDataManager.lguiNewKfActivityData._onEvtBack("buyShopAct", ItemMark.ToString(), itemLeft);
        }
    }
}

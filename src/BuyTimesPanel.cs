/*
 * Runs a quantity picker for buying in either bound currency or the regular one. SetData reads the
 * unit price, the currency choice and the upper limit from a Variant, then resets the count to 1
 * and shows the panel. Every button and the text field change curNum and then call _setPrice,
 * which clamps it and recomputes the total. OnClickBuy checks the balance, sends the purchase
 * request for curNum, and always closes the panel.
 */
using UnityEngine;
using Cross;

public class BuyTimesPanel : MonoBehaviour
{
    public UILabel Desc;
    public UILabel Price;
    public UILabel Num;
    public UILabel YBtype;
    public UISprite YBSptype;

    public UIInput Number;

    private int eachPrice; //道具的花费
    private int allPrice; //总花费
    /// <summary>
    /// Upper limit for curNum; _setPrice clamps to it.
    /// </summary>
    private int max;
    private int curNum;
    private bool isbnd = false; //绑元或者元宝。

    public void SetData(Variant data)
    {
        if (data.ContainsKey("isbnd"))
        {
            isbnd = data["isbnd"]._bool;
        }
        if (data.ContainsKey("tileName"))
        {
            Desc.text = data["tileName"]._str;
        }
        if (data.ContainsKey("need"))
        {
            eachPrice = data["need"]._int;
        }
        if (data.ContainsKey("max"))
        {
            max = data["max"]._int;
        }
        else
        {
            // "need" must be read first because this divides by eachPrice. For example, 250 yb at
            // price 100 gives 2, while 50 yb gives 0 and becomes 1.
            max = (int)PlayerManager.characterInfo.yb / eachPrice <= 0 ? 1 : (int)PlayerManager.characterInfo.yb / eachPrice;
        }
        _setPanel();
        gameObject.SetActive(true);
    }

    private void _setPanel()
    {
        if (isbnd)
        {
            YBtype.text = "绑元";
            YBSptype.spriteName = "绑元";
        }
        else
        {
            YBtype.text = "元宝";
            YBSptype.spriteName = "元宝";
        }
        // Every call to SetData starts the count again at 1.
        curNum = 1;
        _setPrice();
    }

    private void _setPrice()
    {
        // Keeps curNum within 1..max. For example, 7 with max 5 becomes 5, so allPrice is 5 *
        // eachPrice.
        if (curNum <= 0)
            curNum = 1;
        else if (curNum > max)
            curNum = max;
        allPrice = curNum * eachPrice;
        Num.text = curNum.ToString();
        Price.text = allPrice.ToString();
    }

    public void OnClickBuy()
    {
        // Only a bound-currency shortfall sets this; when it is set, the message replaces the
        // purchase request.
        string sContext = string.Empty;
        if (isbnd)
        {
            int curquantity = (int)PlayerManager.characterInfo.bndyb;
            if (curquantity < allPrice)
            {
                sContext = SystemManager.database.GetLanguagePark("ui_text", "nobndYB");
            }
        }
        else
        {
            int curquantity = (int)PlayerManager.characterInfo.yb;
            if (curquantity < allPrice)
            {
             
                string message = SystemManager.database.GetLanguagePark("firstcharge", "notenoughmoney");
                UIToolTipManager.Instance.ShowDialogTip(message, delegate()
                {
                    GUIManager.PadShop.SetCurrentToggle(2);
                    GUIManager.PadShop.ShowPad(true);
                }, null, true, "確 定", "取 消");
            }                
        }
        // The purchase request is sent whenever no message was set.
        if (!string.IsNullOrEmpty(sContext) && sContext != string.Empty)
        {
           
            UIToolTipManager.Instance.ShowPopTipMessage(sContext, PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0, false);
        }
        else
        {
            GameDataManager.playerFunData.getRichman(2, (uint)curNum,isbnd);
        }
        OnClickClose();
    }

    public void Submit()
    {
        try
        {
            // Input that is not a number returns early and keeps the old curNum.
            curNum = System.Convert.ToInt32(Number.value);
        }
        catch
        {
            return;
        }
        _setPrice();
    }
    public void OnClickAdd()
    {
        if (curNum < max)
        {
            curNum += 1;
        }
        _setPrice();
    }
    public void OnClickMinus()
    {
        // Going from 1 to 0 is clamped back to 1 by _setPrice.
        if (curNum > 0)
        {
            curNum -= 1;
        }
        _setPrice();
    }
    public void OnClickMax()
    {
        curNum = max;
        _setPrice();
    }

    public void OnClickClose()
    {
        // Resets the count before hiding, then shows the PadPlayCraps objects again.
        curNum = 1;
        _setPrice();
        gameObject.SetActive(false);
        GUIManager.PadPlayCraps.RoleTrs.gameObject.SetActive(true);
        GUIManager.PadPlayCraps.ShaiziTrs.SetActive(true);
    }
}

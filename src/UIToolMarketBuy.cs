/*
 * Shows one auction item with its name, count and price, and buys it for the price (in yb) when
 * the player has enough. A buy sends c2s_buy_auc_itm and closes the tooltip. A shortfall shows a
 * message and closes the tooltip instead.
 */
using System;
using UnityEngine;
using NetSocket.Request;
using LitJson;

public class UIToolMarketBuy : MonoBehaviour
{
    public GuiBagItem gbi;
    public UILabel labName;
    public UILabel labCnt;
    public UILabel labPrice;

    /// <summary>
    /// Auction entry from the last Show(…, true); OnClickBuy reads its price, seller cid and item
    /// id.
    /// </summary>
    private NetSocket.Request.auc_itm aucItm;

    public void Show(NetSocket.Request.auc_itm auc, bool isShow)
    {
        if (isShow)
        {
            aucItm = auc;
            BagItem bt = BagItem.Create(BagItemType.Generic);
            bt.Init(auc.itm);
            bt.posType = PositionType.None;

            // The name is prefixed with the colour code for the item quality.
            labName.text = UIUtility.GetItemColorbyQual((int)bt.info.qual, false) + bt.itemName;
            labCnt.text = auc.itm.cnt.ToString();
            labPrice.text = auc.yb.ToString();

            this.gbi.SetValue(bt);
        }

        gameObject.SetActive(isShow);
    }


    public void OnClickClose()
    {
        gameObject.SetActive(false);
        UIToolTipManager.Instance.SetToolTipsHide();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    public void OnClickBuy()
    {
        // Compares the player's yb with the price before sending; if the player has less, nothing
        // is sent.
        if (PlayerManager.characterInfo.yb < aucItm.yb)
        {
            UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetLanguagePark("growthfund", "yb"), PopTipMsgType.SYSMSG_TYPE_RB1);
            this.OnClickClose();
        }
        else
        {
            // Uses auction type 0. Because buy_auc_itm also plays jm_ty_1, a buy plays that sound
            // twice.
            this.buy_auc_itm(aucItm.cid, aucItm.itm.id, 0);

            gameObject.SetActive(false);
            UIToolTipManager.Instance.SetToolTipsHide();
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    public void buy_auc_itm(UInt32 cid, UInt32 itmid, UInt32 auctp = 0)
    {
        c2s_buy_auc_itm p = new c2s_buy_auc_itm();
        p.cid = cid;
        p.itmid = itmid;
        p.auctp = auctp;

        NetworkManager.ClientHandle.Send(p);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
}

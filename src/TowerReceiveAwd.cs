/*
 * Shows a tower award popup. Awake builds three item slots, and SetItem fills them in list order.
 * Setdesc sets the text and whether closing should request the sweep award. Close sends that
 * request if it was set, plays a sound and hides the popup.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 千层塔奖励领取
/// </summary>
public class TowerReceiveAwd : MonoBehaviour
{
    public Transform ItemList;

    public UILabel Desc;

    private GuiBagItem[] bagitems;

    private bool isNeedSend = false;

    public void Awake()
    {
        bagitems = GuiBagItemTools.instance.CreateGuiBagItems(ItemList, 3, 85);

    }

    public void SetItem(List<msg_itm> items)
    {
        // Slot i takes item i's id and count.
        for (var i = 0; i < items.Count; i++)
        {
            bagitems[i].SetValue(((int)items[i].id));
            bagitems[i].SetItemNum(((int)items[i].cnt),0);
        }
    }

    public void Setdesc(string txt, bool Send = true)
    {
        isNeedSend = Send;
        if (Desc != null)
        {
            Desc.text = txt;
        }
    }
    public void Close()
    {
        if (isNeedSend)
        {
            GUIManager.pad_CopyMap.getTowerSweepAwd();
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
        gameObject.SetActive(false);
    }

}

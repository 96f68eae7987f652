/*
 * Lets the player pick how many of one bag item to use, then uses them. SetPanel fills the item
 * view, reads the cooldown from the item's cdtm config and starts the count at the full stack. The
 * add, max and minus buttons change count, which SetCount clamps and writes into labNum.
 * OnClickBatchUse reads the amount back from labNum, caps it at the bag count and calls
 * _realUseItem either once for the whole amount or once per item. Per-item calls are spread by a
 * timer when the item has a cooldown and an itempkg entry. OnClickBatchUseItems does the same for
 * an item the caller names.
 */
using System.Collections.Generic;
using UnityEngine;
using NetSocket.Request;
using Mogo.Util;

public  class  UIToolBatchUseTip  :  MonoBehaviour
{
    public UILabel labItemName;
	public UILabel labNum;
	public GuiBagItem guiItem;
    /// <summary>
    /// maxNum is the stack size captured by SetPanel and is the upper bound SetCount clamps to.
    /// </summary>
    private int maxNum;
	private uint id;
    /// <summary>
    /// SetPanel and OnClickBatchUseItems both overwrite cd, and any value above zero selects the
    /// timer path for itempkg items.
    /// </summary>
    private uint cd;
    public static int useItemId;
	int count = 1;
    public Dictionary<uint,int> batchUseItem = new Dictionary<uint,int>() ;
    /// <summary>
    /// Routes clicks on the item view to OnClickGuiBagItem when guiItem is assigned.
    /// </summary>
    private void Awake() 
    {
        if (guiItem != null)
        {
            guiItem.ActionOnClick = OnClickGuiBagItem;
        }
    }
	
	public void Show(BagItem temp, bool isShow)
	{
		if (isShow)
		{
            SetPanel(temp);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
	
    private void SetPanel(BagItem bi)
    {
        maxNum = (int)bi.info.cnt;
        guiItem.SetValue(bi);
        id = bi.info.id;
        if (bi.baseItemTemp["conf"].ContainsKey("cdtm"))
        {
            cd = (uint)bi.baseItemTemp["conf"]["cdtm"];
        }
        else
        {
            cd = 0;
        }

        labItemName.text = SystemManager.database.GetLanguagePark("itemname", bi.info.tpid.ToString());
        labNum.text = bi.info.cnt.ToString();
        // The chosen amount starts at the whole stack, so opening the panel and confirming
        // straight away uses every item.
        count = (int)bi.info.cnt;
        gameObject.SetActive(true);
    }

	public void OnClickAdd()
	{
		count++;
		SetCount();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
	}
    public void OnClickAddMax()
    {
        count = maxNum;
        SetCount();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
	
	public void OnClickMinus()
	{
		count--;
		SetCount();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
	}
	
	private void SetCount()
	{
		// Clamps count into 1..maxNum. With maxNum 5, pressing add at 5 gives 6, which is pulled
		// back to 5, and pressing minus at 1 stays at 1.
		if (count < 1)
		{
			count = 1;
		}
		else  if (count > maxNum)
        {
            count = maxNum;
        }
		labNum.text = count.ToString();
	}

    public void OnClickBatchUseItems(int cnt, uint _id, int tpid)
    {
        // Reloads the cooldown from the server item config for tpid. If that config has no conf
        // entry, cd keeps whatever value it held before.
        Cross.Variant data = LoadConfigManager.svrItemConfig.get_item_conf((uint)tpid);
        if (data != null && data.ContainsKey("conf"))
        {
            if (data["conf"].ContainsKey("cdtm"))
            {
                cd = data["conf"]["cdtm"]._uint;
            }
            else
            {
                cd = 0;
            }
        }
        int free = 0;
        int usenum = cnt;
        uint flag = 0;
        if (PlayerManager.bagPacks.BagItemPackIndexs.ContainsKey(_id))
        {
            free = (int)PlayerManager.bagPacks.BagItemPackIndexs[_id].info.cnt;
            // The requested count is capped at what the bag holds: with cnt 10 and 4 in the bag,
            // usenum becomes 4.
            if (usenum > free)
            {
                usenum = free;
            }
            if (cd>0)
            {
                int t = (int)cd;
                List<int> _list = new List<int>();
                _list.Add((int)_id);
                _list.Add(usenum);
                _list.Add(t);
                _list.Add(tpid);
                int curmum = 0;
                uint timerid = 0;
                if (!data["conf"].ContainsKey("itempkg"))
                {
                    flag = GameDataManager.itemData._realUseItem((int)_id, tpid, -9999999, usenum);
                }
                else
                {
                    // Each tick uses one itempkg item. The callback counts uses in curmum and
                    // deletes its own timer once curmum reaches usenum. The interval is cd times
                    // 200, so cd 5 gives 1000.
                    timerid = TimerHeap.AddTimer(0, t * 200, () =>
                    {
                        if (curmum >= usenum)
                        {
                            TimerHeap.DelTimer(timerid);
                            return;
                        }
                        else
                        {
                            flag = GameDataManager.itemData._realUseItem((int)_id, tpid, -9999999, -9999999);
                            curmum++;
                        }

                    });
                }
            }
            else
            {
                if (!data["conf"].ContainsKey("itempkg"))
                {
                    flag = GameDataManager.itemData._realUseItem((int)_id, tpid, -9999999, usenum);
                }
                else
                {
                    for (int i = 0; i < usenum; i++)
                    {
                        flag = GameDataManager.itemData._realUseItem((int)_id, tpid, -9999999, -9999999);
                    }
                }
            }
        }
        // The tooltip closes and a sound plays when flag is 0, which is also the case when _id is
        // not in the bag and nothing was used.
        if (flag == 0)
        {
            UIToolTipManager.Instance.SetToolTipsHide();
            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
        }
    }

    public void OnClickBatchUse()
    {
        int free = 0;
        // The amount comes from labNum's text, which SetCount keeps in step with count.
        int usenum = int.Parse(labNum.text);
        uint flag = 0;
        if (PlayerManager.bagPacks.BagItemPackIndexs.ContainsKey(id))
        {
            free = (int)PlayerManager.bagPacks.BagItemPackIndexs[id].info.cnt;
            if (usenum > free)
            {
                usenum = free;
            }
            Cross.Variant data = LoadConfigManager.svrItemConfig.get_item_conf(PlayerManager.bagPacks.BagItemPackIndexs[id].info.tpid);
            if (data == null)
            {
                return;
            }
            if (cd > 0)
            {
                int t = (int)cd;
                List<int> _list = new List<int>();
                uint timerid = 0;
                int curmum = 0;
                _list.Add((int)id);
                _list.Add(usenum);
                _list.Add(t);
                // The timer callback uses useId and useTpid, taken now, instead of reading the id
                // field or the bag entry on each tick, because SetPanel can reassign id meanwhile.
                uint useId = id;
                int useTpid = (int)PlayerManager.bagPacks.BagItemPackIndexs[id].info.tpid;
                if (!data["conf"].ContainsKey("itempkg"))
                {
                    flag = GameDataManager.itemData._realUseItem((int)id, (int)PlayerManager.bagPacks.BagItemPackIndexs[id].info.tpid, -9999999, usenum);
                }
                else
                {
                    timerid = TimerHeap.AddTimer(0, t * 200, () =>
                    {
                        if (curmum >= usenum)
                        {
                            TimerHeap.DelTimer(timerid);
                            
                            return;
                        }

                        else
                        {
                            flag = GameDataManager.itemData._realUseItem((int)useId, useTpid, -9999999, -9999999);
                            curmum++;
                        }

                    });
                }
            }
            else
            {
                if (!data["conf"].ContainsKey("itempkg"))
                {
                    flag = GameDataManager.itemData._realUseItem((int)id, (int)PlayerManager.bagPacks.BagItemPackIndexs[id].info.tpid, -9999999, usenum);
                }
                else
                {
                    // Without a cooldown, itempkg items are still used one call at a time, but all
                    // within this loop.
                    for(int i=0;i<usenum;i++)
                    {
                        flag = GameDataManager.itemData._realUseItem((int)id, (int)PlayerManager.bagPacks.BagItemPackIndexs[id].info.tpid, -9999999, -9999999);
                    }
                }
            }
        }

        if (flag == 0)
        {
            UIToolTipManager.Instance.SetToolTipsHide();
            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
        }
    }
	
    public void OnCloseTip()
    {
        UIToolTipManager.Instance.SetToolTipsHide();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
    private void OnClickGuiBagItem(GuiBagItem bi)
    {
        
    }
	 private static void UseItem(uint id)
    {
        // Builds a c2s_use_uitem request for one item id and sends it through the client network
        // handle.
        c2s_use_uitem temp = new c2s_use_uitem();
        temp.id = id;
        NetworkManager.ClientHandle.Send(temp);
    }

}

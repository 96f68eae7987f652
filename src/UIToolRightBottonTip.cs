/*
 * Shows queued item notices in a corner popup, one at a time from Sisterdata. Each notice gets the
 * item's quality-colored name, an icon and a button, plus a seven-second countdown that presses
 * the button automatically. SetShowData starts ShowList on UIToolTipManager's instance, so the
 * coroutine can start while this object is inactive. The lastReturnTrue flag lets ShowList show
 * exactly one entry per run. OnClickBtn and CLoseThis raise the flag again and call SetShowData,
 * which shows the next entry or hides the popup once the queue is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIToolRightBottonTip : MonoBehaviour
{
    public UILabel Name;
    public GameObject Evaluate;
    public UILabel PowerValue;
    public GuiBagItem GUI_Bagitem;
    public UILabel Timer;
    public UILabel BtnName;

    public GameObject chouseNum;
    public UIInput Num;

    private SisterNoticeData _SisterNoticeData;

    private int curMaxNum;
    private int curNum;
    private string _type;
    private int _endtime;
    private int _starttime;
    private object _timerHandle;
    private int atime = 7;

    /// <summary>
    /// Queue of pending notices; ShowList removes from index 0, so entries show in insertion order.
    /// </summary>
    public List<SisterNoticeData> Sisterdata = new List<SisterNoticeData>();

    /// <summary>
    /// Set true before SetShowData to allow one more entry; ShowList clears it as soon as it takes
    /// an entry.
    /// </summary>
    private bool lastReturnTrue = true;
    
    public void SetShowData()
    {
        if (Sisterdata.Count > 0)
        {
            UIToolTipManager.Instance.StartCoroutine(ShowList());
        }
        else
        {
            this.gameObject.SetActive(false);
            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1",false,true);
        }
    }

    IEnumerator ShowList()
    {
        // Waits one frame before reading the queue.
        yield return null;
        while(lastReturnTrue)
        {
            lastReturnTrue = false;
            // The entry is removed even when it is null; a null entry shows nothing, and the loop
            // ends because the flag is already cleared.
            SisterNoticeData _data = Sisterdata[0];;
            _SisterNoticeData = _data;
            Sisterdata.RemoveAt(0);
            if (_data !=null)
            {
                Evaluate.SetActive(false);
                string itemname = SystemManager.database.GetLanguagePark("itemname",_data.data.data.tpid.ToString());
                Cross.Variant itemconf = LoadConfigManager.svrItemConfig.get_item_conf(_data.data.data.tpid)["conf"];
                _setItemName(UIUtility.GetItemColorbyQual(itemconf["qual"]._int, false) + itemname);
                _type = _data.type;
                // Only notices whose desc is "msg_betterequip" show the combat power panel; it is
                // hidden at the start of each entry.
                if (_data.desc == "msg_betterequip")
                {
                    Evaluate.SetActive(true);
                    PowerValue.text = UIUtility.GetCombpt(_data.data.data).ToString();
                }
                // For batch use, the stack count cnt is both the starting quantity and the
                // maximum.
                if (_data.type == "batchuse")
                {
                    curMaxNum = (int)_data.data.data.cnt;
                    curNum = (int)_data.data.data.cnt;
                    Num.value = curNum.ToString();
                }
                _setguibagitem((int)_data.data.data.tpid);
                _setBntlabel(_data.label);
                _setdesc(_data.desc);
                // The countdown restarts at 7 for each entry, and a new loop timer is started with
                // the stored handle.
                atime = 7;
                Timer.text = atime.ToString() + "s";
                SetTimeer(leftTime);
                this.gameObject.SetActive(true);
                GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1",false,true);
            }
        }
    }

    private void _setBntlabel(string txt)
    {
        if (BtnName != null)
        {
            BtnName.text = SystemManager.database.GetLanguagePark("beginner_guide_sister", txt);
        }
    }

    private void _setdesc(string txt)
    {
    }

    private void _setguibagitem(int id)
    {
        if (GUI_Bagitem != null)
        {
            GUI_Bagitem.SetValue(id);
        }
    }

    private void _setItemName(string txt)
    {
        if (Name != null)
        {
            Name.text = txt;
        }
    }

    /// <summary>
    /// The plus and minus buttons keep curNum between 0 and curMaxNum and always rewrite the field.
    /// </summary>
    public void OnClickPlus()
    {
        if(curNum < curMaxNum)
        {
            curNum++;
        }
        Num.value = curNum.ToString();
    }
    public void OnClickMinus()
    {
        if (curNum > 0)
        {
            curNum--;
        }
        Num.value = curNum.ToString();
    }

    public void OnClickBtn()
    {
        if (_type == "batchuse")
        {
            int inputNum;
            // Text that does not parse falls back to the last button value, and values above the
            // stack size are cut to curMaxNum.
            if (!int.TryParse(Num.value, out inputNum))
            {
                inputNum = curNum;
            }
            if (inputNum <= curMaxNum)
            {
                curNum = inputNum;
            }
            else
            {
                curNum = curMaxNum;
            }
            // Batch use passes the chosen quantity; type "item" uses the item directly. Any other
            // type only closes and moves on.
            PlayerManager.bagPacks.SetBatchData(_SisterNoticeData.data,curNum );
        }
        else if(_type == "item")
        {
            PlayerManager.bagPacks.user_Item(_SisterNoticeData.data);
        }
        CLoseThis();
        // CLoseThis has already queued a ShowList. Each run waits a frame, so whichever runs first
        // shows one entry and clears the flag, and the other ends without showing.
        lastReturnTrue = true;
        SetShowData();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1",false,true);
    }

    public void CLoseThis()
    {
        this.gameObject.SetActive(false);
        // Stops the countdown so it cannot fire OnClickBtn for an entry that is already closed.
        APP.Instance.timer.clearTimer(_timerHandle);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
        lastReturnTrue = true;
        SetShowData();
    }

    private void leftTime()
	{
        // Ticks from 7s down to 0s; the tick after 0 clears the timer and presses the button for
        // the player.
        if (atime > 0)
        {
            atime--;
            Timer.text = atime.ToString() + "s";
        }
        else
        {
            APP.Instance.timer.clearTimer(_timerHandle);
            OnClickBtn();
        }

	}

    private void SetTimeer(Action fun)
    {
        _timerHandle = APP.Instance.timer.doLoop(1000, fun, true);
    }
    public void Update()
    {
    }
}

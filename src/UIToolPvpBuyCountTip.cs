/*
 * Runs a dialog for buying extra challenge times with the yb balance. SetMsg must be called before
 * Show(true), because SetPanel reads the unit price and the remaining cap it stores. The add,
 * minus, max and input handlers keep count between 1 and the cap, and each change re-renders the
 * total price. OnClickBuy closes the tooltips and then does one of two things: it opens a
 * shortfall dialog, or it sends the count and raises a flag with a timer. The ladder message
 * registered in Awake clears that timer and shows a purchase confirmation only while the flag is
 * still up, then refreshes the activity hall's challenge times.
 */
using UnityEngine;
using System;
using Mogo.Util;

public class UIToolPvpBuyCountTip : MonoBehaviour
{
	public UILabel ItemName;
	public UILabel itemdesc;
	public UILabel Price;
    public UIInput num;
    public UILabel moneytypetxt;
    public UISprite moneytype;

	/// <summary>
	/// Price of one unit in yb, set by SetMsg; the total shown and checked is count * oneYb.
	/// </summary>
	private uint oneYb;
    private uint count;		
	
	/// <summary>
	/// How many more units can be bought, set in SetMsg as maxCount minus buyCount; every count
	/// change is capped at this value.
	/// </summary>
	uint _buyitemMax = 1;
    private int _buyCount;

    /// <summary>
    /// Handle of the timer started in _onAddCount; 0 means no timer is pending, which
    /// refreshMaxChallengeTimes checks before deleting it.
    /// </summary>
    private uint AddCountClickedTimer = 0;
    /// <summary>
    /// True from sending a purchase until the ladder reply arrives or the timer fires; it decides
    /// whether the reply also shows a confirmation message.
    /// </summary>
    private bool AddCountClicked = false;
	void Start()
	{

	}

	void Awake() 
	{
		// Every message with id 8 reaches refreshMaxChallengeTimes, including ones not caused by a
		// purchase from this dialog.
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_olarena_ladder>(8, refreshMaxChallengeTimes);

	}

	public void Show(bool isShow)
	{
		if (isShow) {
			SetPanel ();
		} else { 
			Clear ();
			gameObject.SetActive(false);
		}
	}

		
	/// <summary>
	/// Example: yb 20, maxCount 10, buyCount 3 gives oneYb 20 and a cap of 7.
	/// </summary>
	public void SetMsg(uint yb, uint maxCount ,int buyCount)
	{
        _buyCount = buyCount;
        oneYb = yb;
        _buyitemMax = maxCount - (uint)_buyCount;
    }
    
	void SetPanel()
	{
		// The quantity restarts at 1 on every show, so the input field and price start at one
		// unit.
		count = 1;
		SetName ();
		SetDesc ();
		SetCount ();
        SetPrice();
		gameObject.SetActive(true);
	}
		

	protected uint getItemPrice()
	{ 
		uint stmp = 0;
		 
		return stmp;
	}

	/// <summary>
	/// Clamps typed input in place. With a cap of 7, typing 12 is rewritten to "7", so count
	/// becomes 7 and the price 7 * oneYb; typing 0 or a negative is rewritten to "1".
	/// </summary>
	public void OnInputChange()
	{
		if (UIInput.current.value.ToInt() <= 0)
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
        ItemName.text = SystemManager.database.GetLanguagePark("newpanel","tool29");
	}
	void SetDesc ()
	{
        // Fills the language template with the unit price and the remaining cap.
        string str = DebugTrace.Printf(SystemManager.database.GetLanguagePark("newpanel", "tool30"), oneYb.ToString(), _buyitemMax.ToString());
        itemdesc.text = str;
	}

	void SetPrice()
	{
        string str = string.Empty;
		// The total turns red when the player cannot afford it. Example: oneYb 20 and count 3 give
		// 60, so a balance of 50 shows "[ff0000]60[-]" and 60 or more shows white.
		if (PlayerManager.characterInfo.yb < (count * oneYb))
		{ // 元宝不足
			str = "[ff0000]" + (count * oneYb) + "[-]";
		}
		else
		{
			str = "[ffffff]" + (count * oneYb) + "[-]";
		}
        moneytype.spriteName = "元宝";
        moneytypetxt.text = SystemManager.database.GetLanguagePark("equip", "t_yb");
		Price.text = str;
    }

	void SetCount()
	{
        num.value = count.ToString(); 
	}
	
	public void OnClickAdd() 
	{
		// Stops at the cap without changing anything, but the click sound still plays.
		// OnClickMinus plays it only when it actually decrements.
		if (count < _buyitemMax)
        {
            count++;
			SetCount();
            SetPrice();
            
		}
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
	}

    public void OnClickAddMax()
    {
        // Jumps straight to the cap computed in SetMsg.
        count = _buyitemMax;
        SetCount();
        SetPrice();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
	
	public void OnClickMinus() 
	{ 
		if (count>1)
        {
            count--;
            SetCount();
            SetPrice();
            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
        }
	}

	public void OnClickBuy()
	{
		// The tooltips are hidden first, so the shortfall dialog or the purchase happens after the
		// dialog is closed.
		buyItems();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
        // Same total as SetPrice. A shortfall opens a confirm dialog whose OK shows the shop pad
        // on toggle 2; otherwise the purchase request is sent.
        if (PlayerManager.characterInfo.yb < (count * oneYb))
        {
            string str = SystemManager.database.GetLanguagePark("firstcharge", "notenoughmoney");
            UIToolTipManager.Instance.ShowDialogTip(str,
            () =>
            {
                GUIManager.PadShop.SetCurrentToggle(2);
                GUIManager.PadShop.ShowPad(true);
                return;
            }, null, true, "確 定", "取 消");
        }
        else {
            _onAddCount();
        }

	}


    /// <summary>
    /// Deleting the pending timer stops it from clearing the flag later. The message shows only
    /// when the reply comes while the flag set by _onAddCount is still up, and it quotes the
    /// current count and its total price.
    /// </summary>
    public void refreshMaxChallengeTimes(NetSocket.Request.s2c_olarena_ladder data)
    {
        if (AddCountClickedTimer != 0)
        {
            FrameTimerHeap.DelTimer(AddCountClickedTimer);
            AddCountClickedTimer = 0;
        }

        if (AddCountClicked)
        {
            UIToolTipManager.Instance.ShowPopTipMessage(
                    DebugTrace.Printf(SystemManager.database.GetLanguagePark("newpanel", "tool32"), 
                    count.ToString(),(count * oneYb).ToString()), PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0, false);
        }
        AddCountClicked = false;
        GUIManager.ActivityHallPanel.SetChallengeTimes(data.cawdcnt, data.buycnt);
    }

    private void _onAddCount()
    {
        AddCountClicked = true;
        // When this timer fires first, the flag and handle are reset, so a later ladder reply only
        // updates the challenge times without a message.
        AddCountClickedTimer = FrameTimerHeap.AddTimer(1000, 0, delegate()
        {
            AddCountClicked = false;
            AddCountClickedTimer = 0;
        });

        GameDataManager.activityData.SendChargeTimes(count);
    }
    /// <summary>
    /// Any value Convert.ToUInt32 rejects (empty, non-numeric, negative or too large) leaves count
    /// unchanged. A parsed value is used as is and then written back to the field and price.
    /// </summary>
    public void Submit()
    {
        try
        {
            count = Convert.ToUInt32(num.value);
        }
        catch
        {
            return;
        }
        SetCount();
        SetPrice();
    }

    public void closeBuyitem()
	{
        UIToolTipManager.Instance.SetToolTipsHide();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

	private void Clear()
	{
	}

    protected void buyItems()
    {
        closeBuyitem();
    }

    /// <summary>
    /// mktp selects the balance to compare: 7 uses bndyb, 8 shoppt, 9 lotexpt and 3 hexp, each
    /// returning only the comparison. Any other value compares yb and, on a shortfall, also opens
    /// the shop dialog.
    /// </summary>
    public bool checkYbEnough(int yb,int mktp = 0)
    {
        if (mktp == 7)
            
        {
            int ownMoney = (int)PlayerManager.characterInfo.bndyb;
            return (ownMoney >= yb) ? true : false;
        }
        if (mktp == 8) { 
            int ownMoney = PlayerManager.characterInfo.shoppt;
            return (ownMoney >= yb) ? true : false;
        }
        if (mktp == 9)// 抽奖卷
        {
            int ownMoney = PlayerManager.characterInfo.lotexpt;
            return (ownMoney >= yb) ? true : false;
        }
        if (mktp == 3)//玉符
        {
            int ownMoney = PlayerManager.characterInfo.hexp;
            return (ownMoney >= yb) ? true : false;  
        }


        if (PlayerManager.characterInfo.yb < yb)
        {
            string str = SystemManager.database.GetLanguagePark("firstcharge", "notenoughmoney");
            UIToolTipManager.Instance.ShowDialogTip(str,
            () =>
            {
                GUIManager.PadShop.SetCurrentToggle(2);
                GUIManager.PadShop.ShowPad(true);
                return;
            }, null, true, "確 定", "取 消");

            return false;
        }
        return true;
    }

}

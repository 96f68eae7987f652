/*
 * Drives the clan-creation dialog by refreshing the creation-item count and the VIP label on open,
 * checking a typed name, and sending a create request. CreatClan rejects the placeholder text,
 * names that ShieldString changes, names over six characters and names containing spaces, then
 * lets only VIP players go on to _creatClan. _creatClan checks the name again with
 * UIUtility.verify. In item mode it needs a "crtclan" bag item and a confirmation dialog before
 * create_clan is sent with that item's tpid. The two shop buttons open a purchase pad whose
 * callback re-runs the matching refresh, so the labels change after buying.
 */
using System;
using UnityEngine;

public class CreatClanPanel : MonoBehaviour
{
	public UIInput _clanName;

	public UILabel Count;

	public UILabel Vipdesc;

	public GameObject buyVIPbtn;

	private bool _isFirstOpenLeagueCreat = true;

	private bool _isInitLeagueCreat = true;

	/// <summary>
	/// Creation mode read by _creatClan: 1 spends a "crtclan" item after a confirmation, and 0
	/// calls create_clan with tpid 0 at once. OpenLeagueCreat resets it to 1 each time the panel is
	/// opened.
	/// </summary>
	private uint _leagueCreatRadioIdx = 1u;

	public void OpenLeagueCreat()
	{
		this.ShowPad(true);
		this._leagueCreatRadioIdx = 1u;
	}

	/// <summary>
	/// Both refreshes run before SetActive(true), so the count and VIP labels match the current bag
	/// and VIP state when the panel appears.
	/// </summary>
	public void ShowPad(bool isShow)
	{
		if (isShow)
		{
			this.refreshCrtCount();
			this.refreshVip();
			GUIManager.ClanPanel._CreatClanPanel.SetActive(true);
		}
		else
		{
			GUIManager.ClanPanel._CreatClanPanel.SetActive(false);
		}
	}

	private void refreshVip()
	{
		// Any nonzero vip level counts as VIP, and the buy-VIP button is hidden only in that case.
		uint vip = PlayerManager.characterInfo.vip;
		if (vip > 0u)
		{
			this.Vipdesc.text = "[5bff2f]您是否VIP：是";
			this.buyVIPbtn.SetActive(false);
		}
		else
		{
			this.Vipdesc.text = "[F90808]您是否VIP：否";
			this.buyVIPbtn.SetActive(true);
		}
	}

	private void refreshCrtCount()
	{
		// The item id comes from the market entry for the "crtclan" prop, and that id is then
		// counted in the player's bag.
		Cross.Variant marketSellItemByProp = UIUtility.GetMarketSellItemByProp("crtclan");
		string text = string.Empty;
		int itemCount = PlayerManager.bagPacks.GetItemCount(marketSellItemByProp["conf"]["id"]._int);
		// Colour prefix for the count: green when at least one item is held, red otherwise. For
		// example, holding 0 shows red "0/1" and holding 3 shows green "3/1".
		if (itemCount >= 1)
		{
			text = "[5bff2f]";
		}
		else
		{
			text = "[F90808]";
		}
		this.Count.text = string.Concat(new object[]
		{
			text,
			itemCount,
			"/1"
		});
	}

	public void FastBuy()
	{
		this._buyCrtclan();
	}

	private void _BuyClanCreatItemCallBack()
	{
		this._creatClan();
	}

	private void _buyCrtclan()
	{
		Cross.Variant marketSellItemByProp = UIUtility.GetMarketSellItemByProp("crtclan");
		// No market entry for the prop means no purchase pad is opened.
		if (marketSellItemByProp != null)
		{
			int @int = marketSellItemByProp["conf"]["id"]._int;
			// The buy callback re-runs refreshCrtCount, so the count label updates after a
			// purchase of one item.
			UIToolTipManager.Instance.ShowShopSecondPad(true, new TempShop
			{
				buyType = "shop",
				tpid = (uint)@int,
				npcid = 0u,
				mktp = 1u,
				buydata = null,
				gift_cid = -1,
				cnt = 1u,
				buyCallback = new Action(this.refreshCrtCount)
			});
		}
	}

	public void _buyVIP()
	{
		int @int = 80;
		// After a purchase refreshVip runs, so the VIP label and buy button update without
		// reopening the panel.
		UIToolTipManager.Instance.ShowShopSecondPad(true, new TempShop
		{
			buyType = "shop",
			tpid = (uint)@int,
			npcid = 0u,
			mktp = 1u,
			buydata = null,
			gift_cid = -1,
			cnt = 1u,
			buyCallback = new Action(this.refreshVip)
		});
	}

	public void hide()
	{
		base.gameObject.SetActive(false);
	}

	private string GetClanName()
	{
		if (this._clanName != null)
		{
			string value = this._clanName.value;
			return value;
		}
		return null;
	}

	public void CreatClan()
	{
		// Input equal to the placeholder text counts as no name entered, and nothing happens.
		bool flag = this._clanName.value != "請輸入軍團名稱";
		if (flag)
		{
			// ShieldString returns a filtered copy of the name. If the copy differs from the
			// input, the name holds blocked text and creation is refused with a message box.
			string value = SystemManager.database.ShieldString(this._clanName.value);
			bool flag2 = value != this._clanName.value;
			if (flag2)
			{
				string languagePark = SystemManager.database.GetLanguagePark("privatemsg", "notcreat");
				UIToolTipManager.Instance.ShowPopTipMessage(languagePark, PopTipMsgType.SYSMSG_TYPE_MSGBOX, 0, false);
			}
			else
			{
				// Length counts UTF-16 characters, so a seven-character name is rejected here.
				bool flag3 = this._clanName.value.Length > 6;
				if (flag3)
				{
					UIToolTipManager.Instance.ShowPopTipMessage("[C7BA9C]輸入6位以內的名稱[-]", PopTipMsgType.SYSMSG_TYPE_RB1, 0, false);
				}
				else
				{
					string text = this._clanName.value;
					// Removing spaces shortens any name that contains them. For example, "ab c"
					// becomes "abc", length 3 against 4, and the name is refused.
					bool flag4 = SystemManager.database.ShieldString(this._clanName.value) != this._clanName.value || text.Replace(" ", string.Empty).Length != this._clanName.value.Length;
					if (flag4)
					{
						UIToolTipManager.Instance.ShowPopTipMessage("[C7BA9C]輸入名稱非法[-]", PopTipMsgType.SYSMSG_TYPE_RB1, 0, false);
					}
					else
					{
						// Only VIP players get to _creatClan from this path; other players see the
						// notvip message.
						uint vip = PlayerManager.characterInfo.vip;
						bool flag5 = vip > 0u;
						if (flag5)
						{
							this._creatClan();
							GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
						}
						else
						{
							string languagePark2 = SystemManager.database.GetLanguagePark("ui_text", "notvip");
							UIToolTipManager.Instance.ShowPopTipMessage(languagePark2, PopTipMsgType.SYSMSG_TYPE_MSGBOX, 0, false);
						}
					}
				}
			}
		}
	}

	private void _creatClan()
	{
		string text = this.GetClanName();
		text.Trim();
		uint num = 1u;
		// Second check through UIUtility.verify with Const.MAX_CLAN_NAME_LENGTH and 1. On failure
		// a short tip and a message box are both shown, and the panel stays open.
		bool flag = !UIUtility.verify(text, Const.MAX_CLAN_NAME_LENGTH, num);
		if (flag)
		{
			string languagePark = SystemManager.database.GetLanguagePark("privatemsg", "notcreat");
			string languagePark2 = SystemManager.database.GetLanguagePark("clientError", Const.CLANNAME_PUT_ERROR.ToString());
			UIToolTipManager.Instance.ShowPopTipMessage(languagePark, PopTipMsgType.SYSMSG_TYPE_RB1, 0, false);
			UIToolTipManager.Instance.ShowPopTipMessage(languagePark2, PopTipMsgType.SYSMSG_TYPE_MSGBOX, 0, false);
		}
		else
		{
			bool flag2 = this._leagueCreatRadioIdx == 1u;
			if (flag2)
			{
				// Looks up a bag item with the "crtclan" feature. If there is none, the method
				// returns early and the panel stays visible.
				BagItem item = GameDataManager.itemData.get_item_by_Features("crtclan", 0u, string.Empty, 0u);
				bool flag3 = item == null;
				if (flag3)
				{
					UIToolTipManager.Instance.ShowPopTipMessage("尚未擁有軍團令", PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0, false);
					return;
				}
				// create_clan is sent only if the dialog is confirmed. The closure captures item
				// and text, so it sends the tpid and name as they were when the dialog opened.
				UIToolTipManager.Instance.ShowDialogTip(string.Format("您確認創建{0}軍團", text), delegate
				{
					GameDataManager.clanData.create_clan(item.info.tpid, text, string.Empty);
				}, null, true, "確 定", "取 消");
			}
			else
			{
				bool flag4 = this._leagueCreatRadioIdx == 0u;
				if (flag4)
				{
					GameDataManager.clanData.create_clan(0u, text, string.Empty);
				}
			}
			// The panel hides as soon as the dialog is shown or the request is sent, without
			// waiting for any server reply.
			base.gameObject.SetActive(false);
		}
	}
}

/*
 * Drives a Unity clan contribution panel: it shows the clan level, upgrade progress, daily salary
 * and per-player donation limits, and lets the player pick amounts of gold, yb and one configured
 * item to donate. UpdateAll refreshes every label from GameDataManager.clanData and the server
 * config, resets the three chosen amounts to zero and shows the upgrade button only when the
 * player's cid equals leaderid. The plus, minus, max and input handlers keep _gold, _yb and _mpl
 * inside limits derived from _max_gold, _max_yb and the bag count. The donate handlers pass those
 * amounts to clanData.clan_donate. UpdateLimit must run before any donation, because it fills
 * max_per_gold, max_per_yb and curDonaNum, which the limits read. Upgrade and salary clicks send
 * c2s_spend_clan_money with tartp 1 or 4.
 */
using UnityEngine;
using System.Collections.Generic;
using Cross;
using NetSocket.Request;
using ProtoBuf;
using LitJson;


public class ClanGongXian : MonoBehaviour {
	public UILabel clanLevel;
	public UILabel _leftclanlevel;
	public UILabel _leftclanskill;
	public UILabel _leftclanshop;
	public UILabel _rightclanlevel;
	public UILabel _rightclanskill;
	public UILabel _rightclanshop;
	public UIProgressBar _progressBar;
	public UILabel _percent;

	public UIButton _btn_upgrade;

	public UILabel canGetText;

	public UILabel max_gold;
	public UILabel max_yb;
	public UILabel left_gold;
	public UILabel left_yb;

	public UILabel personal;
	public UILabel histroy;

	public UIInput gold;
	/// <summary>
	/// Chosen gold amount; each handler writes it back into gold.value so the field and this value
	/// match.
	/// </summary>
	int _gold = 0;
	public UIInput yb;
	int _yb = 0;
	public UIInput mpl;
	int _mpl = 0;

	/// <summary>
	/// Item type id for the item donation, read in Start; stays 0 until then.
	/// </summary>
	int _mplItemid = 0;

    /// <summary>
    /// Personal daily gold and yb caps, loaded from config in UpdateLimit.
    /// </summary>
    private int max_per_gold;
    private int max_per_yb;
    /// <summary>
    /// Compared with the player's cid to decide leader-only actions.
    /// </summary>
    public uint leaderid;
    public GameObject notget;
    /// <summary>
    /// Personal gold quota left today (cap minus already donated), set in UpdateLimit; it can go
    /// negative if more than the cap was donated.
    /// </summary>
    private int curDonaNum = 0;
    public GameObject btn_upgrade; 

	// Use this for initialization
	void Start () {
		// In Unity, OnEnable runs before Start, so UpdateAll runs again here after the item id has
		// been loaded.
		_mplItemid = (int)LoadConfigManager.clientGeneralConfig.GetCommonConf("donate_clan_item");
		UpdateAll ();
	}
	
	void OnEnable()
	{
		// Refreshes each time the panel is shown, so the labels reflect the latest clan data.
		UpdateAll ();
	}

    void Update() {
        // Polled every frame; notget is visible exactly while IsGetClanDaySalary is true.
        if (GameDataManager.clanData.IsGetClanDaySalary)
        {
            notget.SetActive(true);
        }
        else {
            notget.SetActive(false);
        }
    }

	public void UpdateAll()
	{
		// Skips the refresh while hidden; OnEnable performs it when the panel is shown again.
		if (!gameObject.activeSelf)
			return;
		UpdateText ();
		UpdateProgress ();
		UpdateSelf ();
		// Must run before any donation, because it sets max_per_gold, max_per_yb and curDonaNum,
		// which _max_gold, _max_yb and the fixed-amount donations read.
		UpdateLimit ();
    
		// Clears the chosen amounts so a value picked before the refresh is not donated against
		// new limits.
		_gold = 0;
		_yb = 0;
		_mpl = 0;
		gold.value = _gold.ToString ();
		yb.value = _yb.ToString ();
		mpl.value = _mpl.ToString ();
        // getleaderpcid is called before leaderid is compared; the button appears only when the
        // ids match.
        GUIManager.ClanPanel.getleaderpcid();
        if(PlayerManager.characterInfo.cid == leaderid){
            btn_upgrade.SetActive(true);
        }else{
            btn_upgrade.SetActive(false);
        }
	}

	public void UpdateText()
	{
		// With no base info, every label keeps its previous text. The left labels show the current
		// level and the right labels show lvl + 1.
		if (GameDataManager.clanData.getBaseInfo () != null) {
            clanLevel.text = "[y" + GameDataManager.clanData.getBaseInfo().lvl + "]";
            _leftclanlevel.text = GameDataManager.clanData.getBaseInfo().lvl.ToString() + SystemManager.database.GetLanguagePark("LGUIClanImpl", "levels");
            _leftclanskill.text = GameDataManager.clanData.getBaseInfo().lvl.ToChinese()+ SystemManager.database.GetLanguagePark("LGUIClanImpl", "skills");
            _leftclanshop.text = GameDataManager.clanData.getBaseInfo().lvl.ToChinese()+ SystemManager.database.GetLanguagePark("LGUIClanImpl", "leveles");

            _rightclanlevel.text = (GameDataManager.clanData.getBaseInfo().lvl + 1 )+ SystemManager.database.GetLanguagePark("LGUIClanImpl", "levels");
            _rightclanskill.text = (GameDataManager.clanData.getBaseInfo().lvl + 1).ToChinese() + SystemManager.database.GetLanguagePark("LGUIClanImpl", "skills");
            _rightclanshop.text = (GameDataManager.clanData.getBaseInfo().lvl + 1).ToChinese() + SystemManager.database.GetLanguagePark("LGUIClanImpl", "leveles");

            Variant t = LoadConfigManager.svrGeneralConfig.GetCurClanDaySalary(GameDataManager.clanData.getBaseInfo().lvl);
            // The salary text changes only when the config has an "awd" list whose first entry
            // holds "bndyb"; otherwise the old text stays.
            if (t != null && t.ContainsKey("awd") && ((Variant)t["awd"][0]).ContainsKey("bndyb"))
            {
                canGetText.text = t["awd"][0]["bndyb"]._str;
            }
		}
	}

	public void UpdateLimit ()
	{
        max_per_gold = (int)LoadConfigManager.svrGeneralConfig.get_game_general_data("gld_donate_perday");
        string gold1 = SystemManager.database.GetLanguagePark("LGUIClanImpl", "donate_tips_0");
        string gold2 = SystemManager.database.GetLanguagePark("LGUIClanImpl", "leftCanDonateGold");
        // Shown in units of 10000 with a "W" suffix, using integer division. For example, a cap of
        // 5,000,000 with 1,234,567 already donated leaves 3,765,433, which is shown as "376W".
        string gold3 = ((max_per_gold - (long)GameDataManager.clanData.GetSelfInfo().cur_clanagld) / 10000).ToString()+"W";
        this.curDonaNum = (int)(max_per_gold - (long)GameDataManager.clanData.GetSelfInfo().cur_clanagld);
        // The same gold2 format string, with one argument, fills both the gold and the yb "left"
        // labels.
        string gold4 = DebugTrace.Printf(gold2, gold3);
        max_gold.text = gold1;
        left_gold.text = gold4;
        max_per_yb = (int)LoadConfigManager.svrGeneralConfig.get_game_general_data("yb_donate_perday");
        string yb1 = SystemManager.database.GetLanguagePark("LGUIClanImpl", "donate_tips_1");
		max_yb.text = yb1;
        long yb3 = max_per_yb - GameDataManager.clanData.GetSelfInfo().cur_clanayb;
        // The yb remainder is clamped to 0. For example, a cap of 1000 with 1200 donated displays
        // 0.
        if (yb3 <= 0)
        {
            yb3 = 0;
        }
        string yb3temp = yb3.ToString();
        string yb2 = DebugTrace.Printf(gold2, yb3temp);
        left_yb.text = yb2;
	}

	public void UpdateProgress()
	{
		float curPts = (float)GameDataManager.clanData.getBaseInfo().clan_pt;
		float needPts = (float)LoadConfigManager.svrGeneralConfig.get_clanlvl_data(GameDataManager.clanData.getBaseInfo().lvl)["up_pt"];
		// Fraction of the points needed for the next level. For example, 300 of 1200 gives 0.25.
		_progressBar.value = curPts / needPts;
        string fenRanKongZi = string.Empty;
        // NGUI colour tag: green once the requirement is met, red otherwise.
        if (curPts >= needPts) {
            fenRanKongZi = "[5bff2f]";
        } else {
            fenRanKongZi = "[ff3838]";
        }
        _percent.text = "所需贡献 " + fenRanKongZi + GameDataManager.clanData.getBaseInfo().clan_pt + "/" + (string)LoadConfigManager.svrGeneralConfig.get_clanlvl_data(GameDataManager.clanData.getBaseInfo().lvl)["up_pt"];
	}

	public void UpdateSelf()
	{
		// personal shows the character's clang value and histroy shows the self info clana value.
		personal.text = PlayerManager.characterInfo.clang.ToString();
		histroy.text = GameDataManager.clanData.GetSelfInfo().clana.ToString();
	}

	public void OnClickUpgrade()
	{
        GUIManager.ClanPanel.getleaderpcid();
        // The leader check is repeated at click time; non-leaders get a tooltip and no request is
        // sent.
        if (PlayerManager.characterInfo.cid == leaderid)
        {
            c2s_spend_clan_money r = new c2s_spend_clan_money();
            r.tartp = 1;
            NetworkManager.ClientHandle.Send(r);
            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
        }
        else {
            UIToolTipManager.Instance.ShowPopTipMessage("只有軍團長才可以升級", PopTipMsgType.SYSMSG_TYPE_CENTER3, 0, false);
        }
	}

    /// <summary>
    /// 领取每日军团工资
    /// </summary>
    public void OnClickGet()
    {
        // Hides the salary red dot before sending the claim request (tartp 4); this method does
        // not check whether the salary was already claimed.
        GUIManager.ClanPanel.SalaryRed.SetActive(false);
        c2s_spend_clan_money r = new c2s_spend_clan_money();
        r.tartp = 4;
        NetworkManager.ClientHandle.Send(r);

 
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

	private uint _max_gold {
		get {
            // Remaining personal gold quota, capped by the gold the player holds and rounded down
            // to a multiple of 100000. For example, a quota of 2,000,000 with 350,000 gold gives
            // 300,000. If the player holds more than the quota, the quota is returned unrounded.
            // The result is 0 when the quota is used up or the player holds less than 100000.
            long max = max_per_gold - (int)GameDataManager.clanData.GetSelfInfo().cur_clanagld;
			if (max <= 0 || PlayerManager.characterInfo.gold < 100000) return 0;
			if (max > PlayerManager.characterInfo.gold &&  (PlayerManager.characterInfo.gold / 100000) > 0)
			{
				max = (PlayerManager.characterInfo.gold / 100000) * 100000;
			}
			return (uint)max;
		}
	}

	public void OnClickMinGold()
	{
		// Steps down by 100000 and floors at 0.
		if (_gold > 0) {
            _gold -= 100000;
		}
		if (_gold <= 0)
			_gold = 0;
		gold.value = _gold.ToString ();
		GameManager.audioManager.PlayPeristSoundWithName ("jm_ty_1", "jm_ty_1", false, true);
	}

	public void OnClickPlusGold()
	{
		// Steps up by 100000 only while the amount is still below _max_gold.
		if (_gold < _max_gold) {
            _gold += 100000;
		}
		gold.value = _gold.ToString ();
		GameManager.audioManager.PlayPeristSoundWithName ("jm_ty_1", "jm_ty_1", false, true);
	}

	public void OnClickMaxGold()
	{
		_gold = (int)_max_gold;
		gold.value = _gold.ToString ();
		GameManager.audioManager.PlayPeristSoundWithName ("jm_ty_1", "jm_ty_1", false, true);
	}

	public void OnInputGoldChange()
	{
		// UIInput.current is the NGUI input firing this event. Values above _max_gold or below 0
		// are clamped and written back; in-range values are stored without rewriting the field.
		if (UIInput.current.value.ToInt () > _max_gold) {
			_gold = (int)_max_gold;
			gold.value = _gold.ToString ();
		} else if (UIInput.current.value.ToInt () < 0) {
			_gold = 0;
			gold.value = _gold.ToString ();
		}
		else {
			_gold = (int)UIInput.current.value.ToInt();
		}
	}

	private int _max_yb {
		get {
            // Remaining personal yb quota, capped by the player's yb with no rounding. For
            // example, a quota of 1000 with 400 donated and 250 yb held gives 250; the result is 0
            // once the quota is used.
            long max = max_per_yb - (int)GameDataManager.clanData.GetSelfInfo().cur_clanayb;
			if (max <= 0) return 0;
			if (max > PlayerManager.characterInfo.yb)
			{
				max = PlayerManager.characterInfo.yb;
			}
			return (int)max;
		}
	}

	public void OnClickMinYB()
	{
		// yb steps by 100, floored at 0.
		if (_yb > 0) {
			_yb -= 100;
		}
		if (_yb <= 0)
			_yb = 0;
		yb.value = _yb.ToString ();
	}

	public void OnClickPlusYB()
	{
		if (_yb < _max_yb) {
			_yb += 100;
		}
		yb.value = _yb.ToString ();
	}

	public void OnClickMaxYB()
	{
		_yb = _max_yb;
		yb.value = _yb.ToString ();
	}

	public void OnInputYBChange()
	{
		if (UIInput.current.value.ToInt () > _max_yb) {
			_yb = _max_yb;
			yb.value = _yb.ToString ();
		} else if (UIInput.current.value.ToInt () < 0) {
			_yb = 0;
			yb.value = _yb.ToString ();
		} else {
			_yb = (int)UIInput.current.value.ToInt ();
			GameManager.audioManager.PlayPeristSoundWithName ("jm_ty_1", "jm_ty_1", false, true);
		}
	}

	public void OnClickMinMPL()
	{
		// Item amounts step by 1, bounded above by the bag count of _mplItemid.
		if (_mpl > 0) {
			_mpl -= 1;
		}
		mpl.value = _mpl.ToString ();
		GameManager.audioManager.PlayPeristSoundWithName ("jm_ty_1", "jm_ty_1", false, true);
	}

	public void OnClickPlusMPL()
	{
		if (_mpl < PlayerManager.bagPacks.GetItemCount (_mplItemid)) {
			_mpl += 1;
		}
		mpl.value = _mpl.ToString ();
		GameManager.audioManager.PlayPeristSoundWithName ("jm_ty_1", "jm_ty_1", false, true);
	}

	public void OnClickMaxMPL()
	{
		_mpl = (int)PlayerManager.bagPacks.GetItemCount (_mplItemid);
		mpl.value = _mpl.ToString ();
		GameManager.audioManager.PlayPeristSoundWithName ("jm_ty_1", "jm_ty_1", false, true);
	}

	public void OnInputMPLChange()
	{
		// Uses >= and <=, so boundary values are also rewritten into the field.
		if (UIInput.current.value.ToInt () >= PlayerManager.bagPacks.GetItemCount (_mplItemid)) {
			_mpl = (int)PlayerManager.bagPacks.GetItemCount (_mplItemid);
			mpl.value = _mpl.ToString ();
		} else if (UIInput.current.value.ToInt () <= 0) {
			_mpl = 0;
			mpl.value = _mpl.ToString ();
		}
		else {
			_mpl = (int)UIInput.current.value.ToInt ();
		}
	}

	public void OnDonationGold()
	{
		uint max_gold = (uint)LoadConfigManager.svrGeneralConfig.get_game_general_data("clan_day_donate_maxgold");
		day_recordC record = GameDataManager.clanData.GetClanDayRecord();
        bool _flag;
        // The clan-wide daily cap applies only when the day record matches today's local day and
        // month; a stale or missing record skips this check.
        if (record != null && (ulong)System.DateTime.Now.Day == record.d && (ulong)System.DateTime.Now.Month == record.mon)
        {

            // Refuses when the clan total is already at the cap or would pass it. For example, a
            // cap of 10,000,000 with 9,500,000 recorded and 600,000 chosen gives 10,100,000, so
            // the tip is shown.
            _flag = ((record.gold < max_gold) ? (record.gold + _gold > (int)max_gold) : true);
            if (_gold > 0 && _flag)
            {
                string str = SystemManager.database.GetLanguagePark("LGUIClanImpl", "receive_maxgold");
                UIToolTipManager.Instance.ShowPopTipMessage(str, PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0, false);
                return;
            }
        }


        if (_gold > 0)
        {
			GameDataManager.clanData.clan_donate (_gold, -1, null);

			GameManager.audioManager.PlayPeristSoundWithName ("jm_ty_1", "jm_ty_1", false, true);
            
            return;
        }
        else if (curDonaNum > 0)
        {
            string str = SystemManager.database.GetLanguagePark("donategold", "cantdongold");
            UIToolTipManager.Instance.ShowPopTipMessage(str, PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0, false);
            return;
        }
        else
        {
            string str = SystemManager.database.GetLanguagePark("donategold", "dinsuff");
            UIToolTipManager.Instance.ShowPopTipMessage(str, PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0, false);
            return;
        }
    
	}

    public void OnDonationGoldMAx()
	{
		uint max_gold = (uint)LoadConfigManager.svrGeneralConfig.get_game_general_data("clan_day_donate_maxgold");
		day_recordC record = GameDataManager.clanData.GetClanDayRecord();

        // Fills the field with the clan's remaining daily gold capacity, cap minus record.gold,
        // without clamping to the player's own limits.
        _gold = (int)(max_gold - (int)record.gold);
        gold.value = _gold.ToString();
    }

    public void OnDonationGold100()
    {
        // Needs both 1,000,000 gold on hand and at least that much personal quota in curDonaNum
        // from the last UpdateLimit; each failed check shows its own tip.
        if (PlayerManager.characterInfo.gold >= 1000000)
        {
            if (curDonaNum >= 1000000)
            {
                GameDataManager.clanData.clan_donate(1000000, -1, null);
                GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
                return;
            }
            else
            {
                string str = SystemManager.database.GetLanguagePark("donategold", "goldinsuff100");
                UIToolTipManager.Instance.ShowPopTipMessage(str, PopTipMsgType.SYSMSG_TYPE_CENTER3, 0, false);
                return;
            }
        }
        else
        {
            string str = SystemManager.database.GetLanguagePark("donategold", "goldinsuff100_100");
            UIToolTipManager.Instance.ShowPopTipMessage(str, PopTipMsgType.SYSMSG_TYPE_CENTER3, 0, false);
            return;
        }
    }
    public void OnDonationGold300()
    {
        // Same two checks as the 1,000,000 donation, with 3,000,000.
        if (PlayerManager.characterInfo.gold >= 3000000)
        {
            if (curDonaNum >= 3000000)
            {
                GameDataManager.clanData.clan_donate(3000000, -1, null);
                GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
                return;
            }
            else
            {
                string str1 = SystemManager.database.GetLanguagePark("danategold", "goldinsuff300");
                UIToolTipManager.Instance.ShowPopTipMessage(str1, PopTipMsgType.SYSMSG_TYPE_CENTER3, 0, false);
                return;
            }
        }
        else
        {
            string str1 = SystemManager.database.GetLanguagePark("donategold", "goldinsuff300_300");
            UIToolTipManager.Instance.ShowPopTipMessage(str1, PopTipMsgType.SYSMSG_TYPE_CENTER3, 0, false);
            return;
        }
    }
    public void OnDonationGold500()
    { 
    // Same two checks as the 1,000,000 donation, with 5,000,000.
    if (PlayerManager.characterInfo.gold >= 5000000)
        {
            if (curDonaNum >= 5000000)
            {
                GameDataManager.clanData.clan_donate(5000000, -1, null);
                GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
                return;
            }
            else
            { 
                string str1 = SystemManager.database.GetLanguagePark("donategold", "goldinsuff500");
                UIToolTipManager.Instance.ShowPopTipMessage(str1, PopTipMsgType.SYSMSG_TYPE_CENTER3, 0, false);
                return;
            }
        }
        else
        {
            string str1 = SystemManager.database.GetLanguagePark("donategold", "goldinsuff500_500");
            UIToolTipManager.Instance.ShowPopTipMessage(str1, PopTipMsgType.SYSMSG_TYPE_CENTER3, 0, false);
            return;
        }
    }

	public void OnDonationYB()
	{
		uint max_yb= (uint)LoadConfigManager.svrGeneralConfig.get_game_general_data("clan_day_donate_maxyb");
		day_recordC record = GameDataManager.clanData.GetClanDayRecord();

        bool _flag = false;
        if (record != null && (ulong)System.DateTime.Now.Day == record.d && (ulong)System.DateTime.Now.Month == record.mon)
        {
            // Same clan-wide cap rule as gold, using record.yb and the "clan_day_donate_maxyb"
            // config value.
            _flag = ((record.yb < max_yb) ? (record.yb + _yb > (int)max_yb) : true);

            if (_yb > 0 && _flag)
            {
               string str = SystemManager.database.GetLanguagePark("LGUIClanImpl", "receive_maxyb");
                UIToolTipManager.Instance.ShowPopTipMessage(str, PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0, false);
                return;
            }
        }


        if (_yb > 0)
        {
            GameDataManager.clanData.clan_donate(-1, _yb, null);

            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);

            // The success tip is shown right after sending, without waiting for a reply.
            UIToolTipManager.Instance.ShowPopTipMessage("捐獻成功！！", PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0, false);
            return;
        }
        else
        {
            string str = SystemManager.database.GetLanguagePark("LGUIClanImpl", "receive_maxyb");
            string str2 = SystemManager.database.GetLanguagePark("donateyb", "cantdonyb");
            UIToolTipManager.Instance.ShowPopTipMessage(str2, PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0, false);
        }
	}

	public void OnDonationYBMAx()
	{
		uint max_yb= (uint)LoadConfigManager.svrGeneralConfig.get_game_general_data("clan_day_donate_maxyb");
		day_recordC record = GameDataManager.clanData.GetClanDayRecord();

        // Fills the yb field with the clan's remaining daily yb capacity, cap minus record.yb.
        _yb = (int)(max_yb - (int)record.yb);
        yb.value = _yb.ToString ();
	}

	public void OnDonationMPL()
	{
        if (_mpl > 0)
        {
            // Builds a one-entry item list and passes -1 for gold and yb, as the other donate
            // calls do for the kinds they do not send.
            System.Collections.Generic.List<itmsC> items = new System.Collections.Generic.List<itmsC>();
            itmsC item = new itmsC();
            item.tpid = (uint)_mplItemid;
            item.cnt = (uint)_mpl;
            items.Add(item);
            GameDataManager.clanData.clan_donate(-1, -1, items);

            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
            return;
        }
        else {
            string str = SystemManager.database.GetLanguagePark("donatempl", "cantdonmpl");
            UIToolTipManager.Instance.ShowPopTipMessage(str, PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0, false);
        }
	}



}

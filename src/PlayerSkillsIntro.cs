/*
 * Fills a skill book's upgrade tip panel and sends its buy buttons to other game panels. Setdata
 * reads the book's upgrade needs from the skill config and SkillPanel and builds a ShowBookTip in
 * _data. updateSkill then pushes each field to a label. _setneeditem writes into _data and stores
 * the needed item id in _needItemTpid, and OnClickBuySkillitem and onClickOpenWindow read that id.
 * So Setdata must run before the setters and those handlers. Most buy handlers set a PadBase
 * callback that selects LeftTog2 or LeftTog3 on the skill panel and shows that tab.
 */
using UnityEngine;
using System.Collections.Generic;
using Cross;
/// <summary>
/// Holds the current and next skill names and tip texts. Each string starts as the "null" entry of
/// the newpanel language table, which _setnextskillName2 and _setcurintro compare against.
/// </summary>
public class TipDatas
{
    public int curIdx;
    public int nextIdx;
    public string nextSkillName = SystemManager.database.GetLanguagePark("newpanel","null");
    public string nextSkillTips = SystemManager.database.GetLanguagePark("newpanel","null");
    public string curSkillName = SystemManager.database.GetLanguagePark("newpanel","null");
    public string curSkillTips = SystemManager.database.GetLanguagePark("newpanel","null");
}
public class attSkillsData
{
    public skillbooks bookskill;
    public List<skillsInfo> ChildSkills;
}
public class PlayerSkillsIntro : MonoBehaviour
{
    public UILabel curskillName;     //技能名字
    public UILabel nextskillName2;   //技能名字
    public UILabel levelName;        //技能名称
    public UILabel curintro;         //技能简介
    public UILabel nextintro;        //技能简介
    public UILabel needSkexp;        //所需修为
    public UILabel needLevel;        //所需等级
    public UILabel needgold;         //所需金币
    public UILabel needitem;         //所需物品
    public GameObject jiahao;        //增加按钮
    public GameObject goToTips;      //goto
    public GameObject popWindow;	
	
	/// <summary>
	/// Item template ids read from the "jinengID" client config in Awake. A needed item in this
	/// list opens the treasure pad instead of any other route.
	/// </summary>
	private string[] jinengID = new string[]{};
    /// <summary>
    /// Upgrade needs for the book's current level, as returned by getBookUpData; null means no
    /// skexp, level, gold or item need is filled in.
    /// </summary>
    private PlayerSkills.MultiNeed upLvlData;
	
	private string ItemColor = string.Empty;
	
	/// <summary>
	/// Tip data built by Setdata; _setneeditem later rewrites its needitem field.
	/// </summary>
	ShowBookTip _data;
	
	/// <summary>
	/// Template id of the needed item, 0 when there is none; OnClickBuySkillitem picks its branch
	/// from it.
	/// </summary>
	private uint _needItemTpid;
	/// <summary>
	/// Last arguments given to _setneeditem, replayed by the shop buy callback so the item label is
	/// recoloured after a purchase.
	/// </summary>
	private string tmp_item;
	private uint tmp_tpid;
		
	void Awake()
	{
		// The config value is cast to string and split at commas, so "a,b" gives two entries; each
		// must parse as an int when OnClickBuySkillitem runs.
		string jinengStr=(string)LoadConfigManager.clientGeneralConfig.GetCommonConf("jinengID");
		jinengID = jinengStr.split(",");
	}
	
    /// <summary>
    /// Sets each label through its private setter; _setneeditem runs last and also rewrites
    /// _data.needitem and the add button.
    /// </summary>
    public void updateSkill(ShowBookTip data)
    {
        _setlevelName(data.skillname);
        _setcurskillName(data.curskilllevel);
        _setnextskillName2(data.nextskilllevel);
        _setcurintro(data.curskilldcr);
        _setnextintro(data.nextskilldcr);
        _setneedSkexp(data.needSkexp);
        _setneedLevel(data.needlevel);
        _setneedgold(data.needgold);
        _setneeditem(data.needitem, data.needitemTpid);
    }
	
	
	public void Setdata(skillbooks data)
	{
		uint bookid = data.bkid;
		uint level = data.bk_lvl;
		// The book config is looked up by book id, and getBookUpData takes the need for the book's
		// current level from it.
		Variant conf = LoadConfigManager.svrSkillConfig.get_book_conf((int)bookid);
        upLvlData = GUIManager.SkillPanel.getBookUpData(conf, level);
		_data = new ShowBookTip();
        _data.skillname = SystemManager.database.GetLanguagePark("bookName", data.bkid.ToString());
        
        // needitem has no initializer in ShowBookTip, so it is set empty here before any item is
        // known.
        _data.needitem = string.Empty;
		// With no upgrade data, needSkexp, needlevel and needgold stay 0. The level label then
		// shows the met colour, since 0 is never greater than the player level, and needitemTpid 0
		// later blanks the item.
		if (upLvlData == null) {
			_needItemTpid = 0;
		} else {
			_data.needSkexp = upLvlData.up_skexp;
			_data.needlevel = upLvlData.up_level;
			_data.needgold = upLvlData.gld_cost;
			
			// Only the first entry of needItm is used as the needed item.
			if (upLvlData.needItm != null) {
				uint needTpid = upLvlData.needItm [0].upitm;
				uint needcnt = upLvlData.needItm [0].upitmcnt;
				_needItemTpid = needTpid;
                _data.needitemTpid = needTpid;
			} else {
				_needItemTpid = 0;
			}
		}
		
		// SkillPanel supplies the skills to show for the book, and getSkillTipsData turns the book
		// plus those skills into current and next names and tips.
		List<skillsInfo> attskill = GUIManager.SkillPanel.getCurNeedShowBookSkill();
		TipDatas datased = GUIManager.SkillPanel.getSkillTipsData(data, attskill);
		
		_data.curskilllevel = datased.curSkillName;
		_data.curskilldcr = datased.curSkillTips;
		
		_data.nextskilllevel = datased.nextSkillName;
		_data.nextskilldcr = datased.nextSkillTips;
		updateSkill(_data);
	}
	 /// <summary>
	 /// Routes by _needItemTpid, in this order. Ids listed in jinengID open the treasure pad with a
	 /// tab-2 callback. 8002 opens it with a tab-3 callback. 8001 shows goToTips. Any other
	 /// non-zero id opens the shop buy pad, and 0 does nothing.
	 /// </summary>
	 public void OnClickBuySkillitem()
    {
		for (int i=0;i<jinengID.Length;i++)
		{
			// int.Parse throws on a non-numeric entry; uint and int are both widened to long for
			// this comparison.
			if (_needItemTpid == int.Parse(jinengID[i])){
				PadBase.needCallBack = true;
		       PadBase.callback = ()=>{
		           GUIManager.SkillPanel.LeftTog1.Set(false);
		           GUIManager.SkillPanel.LeftTog2.Set(true);
		           GUIManager.SkillPanel.LeftTog3.Set(false);
		           GUIManager.SkillPanel.LeftTog4.Set(false);
		           GUIManager.SkillPanel.showTog2();
		       };
		       
		       GUIManager.GetTreasure.ShowPad(true);
				   // Returning here keeps a listed id from reaching the checks below, so 8002
				   // takes the tab-2 route if it is also in jinengID.
				   return;
			}
		}
		
        if (this._needItemTpid == 8002u)
        {
            PadBase.needCallBack = true;
            PadBase.callback = () =>
            {
                GUIManager.SkillPanel.LeftTog1.Set(false);
                GUIManager.SkillPanel.LeftTog2.Set(false);
                GUIManager.SkillPanel.LeftTog3.Set(true);
                GUIManager.SkillPanel.LeftTog4.Set(false);
                GUIManager.SkillPanel.showTog3();
            };

            GUIManager.GetTreasure.ShowPad(true);
        }
        else if (this._needItemTpid == 8001u)
        {
            this.goToTips.SetActive(true);
        }
        else if (this._needItemTpid > 0)
        {
            // Buys one unit with market type 1 in the shop. The callback reruns _setneeditem with
            // the saved values so the item colour tracks the new bag count.
            TempShop _temp = new TempShop();
            _temp.tpid = _needItemTpid;
            _temp.mktp = 1;
            _temp.gift_cid = -1;
            _temp.cnt = 1;
            _temp.buyType = "shop";
            _temp.buyCallback = () =>
            {
                this._setneeditem(tmp_item, tmp_tpid);
            };

            UIToolTipManager.Instance.ShowShopSecondPad(true, _temp);
            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
        }
    }

	/// <summary>
	/// 物品提示
	/// </summary>
	public void onClickOpenWindow ()
    {
        // Wraps _needItemTpid in a new generic BagItem so UIToolTipManager can show it; with no
        // item this is id 0.
        BagItem item = BagItem.Create(BagItemType.Generic);
        item.Init(this._needItemTpid);
        UIToolTipManager.Instance.ShowItemOrigian(true, item);
    }
	
	
	/// <summary>
	/// 关闭提示
	/// </summary>
	public void closeOpenWindow ()
	{
		// Calling this while popWindow is already hidden does nothing.
		if(popWindow.activeSelf)
		{
			popWindow.SetActive(false);
		}
	}
	
	
	public void onClickOpenShop()
	{
        // Hides popWindow before the shop pad opens, then sets the tab-2 callback and opens
        // PadShop with argument 2.
        closeOpenWindow();
        PadBase.needCallBack = true;
        PadBase.callback = () =>
        {
            GUIManager.SkillPanel.LeftTog1.Set(false);
            GUIManager.SkillPanel.LeftTog2.Set(true);
            GUIManager.SkillPanel.LeftTog3.Set(false);
            GUIManager.SkillPanel.LeftTog4.Set(false);
            GUIManager.SkillPanel.showTog2();
        };
        GUIManager.PadShop.ShowPad(true, 2);
	}
    public void CloseGotoTips()
    {
        // The null check lets other handlers call this when goToTips is not assigned.
        if (this.goToTips != null)
        {
            this.goToTips.SetActive(false);
        }
    }

    public void OnClickBuySkillFirst()
    {
        PadBase.needCallBack = true;
        PadBase.callback = () =>
        {
            GUIManager.SkillPanel.LeftTog1.Set(false);
            GUIManager.SkillPanel.LeftTog2.Set(false);
            GUIManager.SkillPanel.LeftTog3.Set(true);
            GUIManager.SkillPanel.LeftTog4.Set(false);
            GUIManager.SkillPanel.showTog3();
        };
        // The type is set before ShowPad, so it is in place when the pad shows.
        GUIManager.NewServerActive.SetCurrentType(3, 1, 0);
        GUIManager.NewServerActive.ShowPad(true);
    }
    public void OnClickBuySkillVip()
    {
        PadBase.needCallBack = true;
        PadBase.callback = () =>
        {
            GUIManager.SkillPanel.LeftTog1.Set(false);
            GUIManager.SkillPanel.LeftTog2.Set(false);
            GUIManager.SkillPanel.LeftTog3.Set(true);
            GUIManager.SkillPanel.LeftTog4.Set(false);
            GUIManager.SkillPanel.showTog3();
        };
        this.CloseGotoTips();
        // The toggle is chosen before ShowPad, as in OnClickBuySkillFirst.
        GUIManager.PadShop.SetCurrentToggle(3);
        GUIManager.PadShop.ShowPad(true);
    }
    public void OnClickBuySkillAtk1()
    {
        closeOpenWindow();
        // At level 45 or above the treasure pad opens with a tab-2 callback. Below it, the "-1400"
        // ServerErrorCode text pops up and no callback is set.
        if (PlayerManager.characterInfo.level_ >= 45)
        {
            PadBase.needCallBack = true;
            PadBase.callback = () =>
            {
                GUIManager.SkillPanel.LeftTog1.Set(false);
                GUIManager.SkillPanel.LeftTog2.Set(true);
                GUIManager.SkillPanel.LeftTog3.Set(false);
                GUIManager.SkillPanel.LeftTog4.Set(false);
                GUIManager.SkillPanel.showTog2();
            };
            GUIManager.GetTreasure.ShowPad(true);
        }
        else
        {
            UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetLanguagePark("ServerErrorCode", "-1400"), PopTipMsgType.SYSMSG_TYPE_RB1, 0, false);
        }
    }
    /// <summary>
    /// Same level-45 gate as OnClickBuySkillAtk1 but with a tab-3 callback. It closes goToTips
    /// afterwards in both cases rather than popWindow first.
    /// </summary>
    public void OnClickBuySkillAtk()
    {
        if (PlayerManager.characterInfo.level_ >= 45)
        {
            PadBase.needCallBack = true;
            PadBase.callback = () =>
            {
                GUIManager.SkillPanel.LeftTog1.Set(false);
                GUIManager.SkillPanel.LeftTog2.Set(false);
                GUIManager.SkillPanel.LeftTog3.Set(true);
                GUIManager.SkillPanel.LeftTog4.Set(false);
                GUIManager.SkillPanel.showTog3();
            };
            GUIManager.GetTreasure.ShowPad(true);
        }
        else
        {
            UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetLanguagePark("ServerErrorCode", "-1400"), PopTipMsgType.SYSMSG_TYPE_RB1, 0, false);
        }
        this.CloseGotoTips();
    }

    public void OnClickBuyEXE()
    {
        TempShop sp = new TempShop();
        sp.buyType = "shop";
        // The item id comes from the client config's "skexp" entry at index 1 and is bought with
        // market type 7. No buyCallback is set, so the labels here are not refreshed.
        sp.tpid = (uint)LoadConfigManager.clientGeneralConfig.getMdlg_Chainof_show_item("skexp", 1);
        sp.mktp = 7;
        sp.gift_cid = -1;
        sp.cnt = 1;
        UIToolTipManager.Instance.ShowShopSecondPad(true, sp);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }


	void _setlevelName(string name)
    {
        if(levelName != null)
        {
            levelName.text = name;
        }
    }
    void _setcurskillName(string lvl)
    {
        if (curskillName != null)
        {
            curskillName.text = lvl;
        }
    }

    void _setnextskillName2(string lvl)
    {
        if (nextskillName2 != null)
        {
            nextskillName2.text = lvl;
        }
        // Blanks the "null" placeholder from TipDatas so no placeholder shows for the next level.
        if (nextskillName2.text == SystemManager.database.GetLanguagePark("newpanel", "null"))
        {
            nextskillName2.text = string.Empty;
        }
    }

    void _setcurintro(string tro)
    {
        if (curintro != null)
        {
            curintro.text = tro;
        }
        // When the current tip is the placeholder, the label's collider is shrunk to zero so it no
        // longer catches touches.
        if (tro == SystemManager.database.GetLanguagePark("newpanel", "null"))
        {
            curintro.GetComponent<BoxCollider>().size = new Vector3(0,0,0);
        }
    }
    void _setnextintro(string tro)
    {
        if (nextintro != null)
        {
            nextintro.text = tro;
        }
        // Unlike _setcurintro, this compares against the literal "无" rather than the language
        // entry.
        if (tro.Equals("无"))
        {
            nextintro.GetComponent<BoxCollider>().size = new Vector3(0,0,0);
        }
    }
    void _setneedSkexp(uint skexp)
    {
        if (needSkexp != null)
        {
			// The text is a colour tag plus owned/needed, e.g. 120 owned against 200 gives the
			// shortfall tag and "120/200". Equal values count as met, since only a strictly
			// greater need switches the tag.
			string color = "[00ff00]";
			if(skexp > PlayerManager.characterInfo.skexp)
			{
				color = "[f90808]";
			}
            needSkexp.text = color + PlayerManager.characterInfo.skexp + "/" + skexp;
        }
    }
    void _setneedLevel(uint level)
    {
        if (needLevel != null)
        {
            string color = "[00ff00]";
            if (level > PlayerManager.characterInfo.level)
            {
                color = "[f90808]";
            }
            // Only the needed level is shown, not the player's own level.
            needLevel.text = color + level;
        }
    }

    void _setneedgold(uint gold)
    {
        if (needgold != null)
        {
            string color = "[00ff00]";
            if (gold > PlayerManager.characterInfo.gold)
            {
                color = "[f90808]";
            }
            // Same owned/needed format and colour rule as the skexp label.
            needgold.text = color  + PlayerManager.characterInfo.gold + "/"+ gold;
        }
    }
    void _setneeditem(string item, uint tpid)
    {
		// Saves the arguments for the shop buy callback and keeps _needItemTpid in step with what
		// is shown.
		tmp_item = item;
		tmp_tpid = tpid;
		_needItemTpid = tpid;
		ItemColor = "[00ff00]";
		// The colour depends only on whether the bag holds at least one, not on the needed count.
		int num = PlayerManager.bagPacks.GetItemCount((int)tpid);
		if(num == 0)
		{
			ItemColor = "[ff0000]";
		}
		
		_data.needitem =  ItemColor + SystemManager.database.GetLanguagePark("itemname", tpid.ToString());
        
        // An id of 0 overrides the looked-up name with empty text.
        if (tpid == 0)
        {
            _data.needitem = string.Empty;
        }
        if (needitem != null)
        {
            needitem.text = _data.needitem;
            jiahao.SetActive(true);
            // Empty text shows the "null" placeholder instead and hides the jiahao add button.
            if (_data.needitem == string.Empty)
            {
                needitem.text = SystemManager.database.GetLanguagePark("newpanel", "null");
                jiahao.SetActive(false);
            }
        }
    }
}

/// <summary>
/// Data passed to updateSkill. The string fields start empty, except needitem, which stays null
/// until set.
/// </summary>
public class ShowBookTip
{
    public uint skillID;
    public uint skillevel;
    public uint skilllevellimit;
    public uint needgold;
    public uint needlevel;
    public uint needitemTpid;
    public string needitem;
    public uint needSkexp;
    public string skillname = string.Empty;
    public string curskilllevel = string.Empty;
    public string nextskilllevel = string.Empty;
    public string curskilldcr = string.Empty;
    public string nextskilldcr = string.Empty;
}

/*
 * Shows the detail popup for one skill. SetSkillDate takes a NeedShowInfo and writes names, level
 * text and descriptions into the labels. It marks each requirement with one colour tag when met
 * and another when not, then sets the upgrade button from the outcome. The _check counter is reset
 * at the start of SetSkillDate and lowered for an unmet player level or qexp, so _setBtn must run
 * after those two setters. RefreshPanel rebuilds the data from config while the popup is open, and
 * Refreshqexp redraws only the qexp line.
 */
using UnityEngine;

/// <summary>
/// Carrier filled by skillprefab.SetData or RefreshPanel and read by SetSkillDate; a numeric
/// requirement of 0 is treated as none, and string fields stay empty unless set.
/// </summary>
public class NeedShowInfo{
	public uint skillID = 0;
    public uint skillevel = 0;              // 技能等级
    public uint skilllevellimit = 0;        // 技能等级上限
    public uint needlevel = 0;              // 需要玩家等级
    public uint need_skill = 0;             // 技能需求
    public uint need_skill_lvl = 0;         // 需要等级
    public uint exepoint = 0;               // 需要修为
    public uint needcarrlvl = 0;            // 转修为      
	                                                        
    public string skillname = string.Empty; // 技能名称
    public string curskilllevel = string.Empty;   // 当前技能等级
    public string nextskilllevel = string.Empty;  // 下级技能等级
    public string curskilldcr = string.Empty;      // 当前技能描述
    public string nextskilldcr = string.Empty;     // 下级技能描述
}
	

public class skillprefabpanel : MonoBehaviour
{
    public UILabel CurSkillName;            // 当前技能名称
    public UILabel CurSkillLevel;           // 当前技能等级
    public UILabel NextSkillLevel;          // 下一级技能
    public UILabel CurSkillTip;             // 提升前技能描述
    public UILabel NextSkillTip;            // 提升后技能描述
    public UILabel NeedPlayerLevel;         // 需求角色等级
    public UILabel NeedQEXP;                // 需求内力
    public UILabel NeedSkiLL;               // 技能需要
    public UILabel NeedCarrlvl;             // 转修为
    public UILabel btnName;                 // 点击
	public UILabel MaxLabel;

    public GameObject upgradeBtn;           // 点击升级
    public GameObject GreyBG;               // 灰色提示
    public GameObject GreyupgradeBtn;       //灰态按钮

    private baseSkillInfo CurSkillinfo;     // 当前武功属性
    /// <summary>
    /// 0 means every checked requirement is met, and each failing player-level or qexp check
    /// subtracts one; the prerequisite skill and carrlvl never change it.
    /// </summary>
    private int _check = 0;                 // 检测属性
    /// <summary>
    /// Kept so Refreshqexp can redraw the qexp line against the player's new qexp without new data.
    /// </summary>
    private uint _needqexp = 0;             // 需要修为

	public void Awake ()
	{
	}
	
	public void SetSkillDate( NeedShowInfo data )
	{
        // Must be reset first, or failures from a previous skill would keep the button greyed.
        _check = 0;
        this.gameObject.SetActive(true);
        // Fresh object per call; btn_QiSkill sends it, so the request uses the id and level shown.
        CurSkillinfo = new baseSkillInfo();
        CurSkillinfo.skid = data.skillID;
        CurSkillinfo.sklvl = data.skillevel;
        _setCurSkillName(data.skillname);
        _setCurSkillLevel(data.curskilllevel);
        _setNextSkillLevel(data.nextskilllevel);
        _setCurSkillTip(data.curskilldcr);
        _setNextSkillTip(data.nextskilldcr);
        _setNeedPlayerLevel(data.needlevel);
        _needqexp = data.exepoint;
        _setNeedQEXP(data.exepoint);
        _setNeedSkiLL(data.need_skill, data.need_skill_lvl);
        // Placed after the level and qexp setters because it reads _check, which they lower.
        _setBtn(data.skillevel);
        _setNeedCarrlvl(data.needcarrlvl);
	}
	
	
	private void _setCurSkillName(string txt)
	{
		if( CurSkillName != null )
		{
           CurSkillName.text = txt;
		}
	}

	private void _setCurSkillLevel(string level)
	{
		if( CurSkillLevel != null )
		{
            CurSkillLevel.text = level;
		}
	}

    private void _setNextSkillLevel(string level)
    {
        if (NextSkillLevel != null)
        {
            NextSkillLevel.text = level;
        }
    }

	private void _setCurSkillTip(string tip)
	{
		if( CurSkillTip != null )
		{
            CurSkillTip.text = tip;
		}
	}

    private void _setNextSkillTip(string tip)
    {
        if (NextSkillTip != null)
        {
            NextSkillTip.text = tip;
        }
    }

    private void _setNeedPlayerLevel(uint level)
    {
        if (NeedPlayerLevel != null)
        {
            string s = "[00ff00]";
            // The second tag is used, and _check lowered, only when the required level exceeds the
            // player's; equal counts as met.
            if (level > PlayerManager.characterInfo.level)
            {
                s = "[f90808]";
                _check--;
            }
            NeedPlayerLevel.text = s + level.ToString();
        }
    }

    private void _setNeedQEXP(uint qexp)
    {
        if (NeedQEXP != null)
        {
            string s = "[00ff00]";
            if (qexp > PlayerManager.characterInfo.qexp)
            {
                s = "[f90808]";
                _check--;
            }
            // Shows the player's qexp over the requirement, e.g. 120 held and 300 needed reads
            // "120/300" with the unmet tag.
            NeedQEXP.text = s + PlayerManager.characterInfo.qexp + "/" + qexp.ToString();
        }
    }

    private void _setNeedSkiLL(uint skill, uint skilllvl)
    {
        if (NeedSkiLL != null)
        {
            // The prerequisite is shown only when both its id and level are nonzero; otherwise the
            // "null" language string appears.
            if (skill != 0 && skilllvl != 0)
            {
                string s2 = "[fe9b00]"+SystemManager.database.GetLanguagePark("skillName", skill.ToString());
                NeedSkiLL.text = "[fe9b00]" + s2+"[00ff00]"+skilllvl.ToString() + "[-]" + SystemManager.database.GetLanguagePark("newpanel", "level");
            }
            else
            {
                NeedSkiLL.text = "[fe9b00]" + SystemManager.database.GetLanguagePark("newpanel", "null");
                
            }
        }
    }

    private void _setNeedCarrlvl(uint carrlvl)
    {
        if (NeedCarrlvl != null)
        {
            // 0 means no profession requirement. A requirement equal to the player's carrlvl
            // counts as met, and the result does not affect _check or the button.
            if (carrlvl != 0)
            {
                string s = "[f90808]";
                if (PlayerManager.characterInfo.carrlvl >= carrlvl)
                {
                    s = "[00ff00]";
                }
                NeedCarrlvl.text = s+"(" + SystemManager.database.GetLanguagePark("transfer", "transfar_" + carrlvl) + ")";
            }
            else
            {
                NeedCarrlvl.text = "[fe9b00]" + SystemManager.database.GetLanguagePark("newpanel", "null");
            }
        }
    }

    private void _setBtn( uint sklvl)
    {
        if (btnName != null)
        {
			// Hidden first, so only the max branch below can show it.
			MaxLabel.gameObject.SetActive( false);
            // On any unmet check, the parent's UIButton is disabled, the grey overlay shows and
            // the sprite and text outline go grey.
            if (_check < 0)
            {
				btnName.transform.parent.GetComponent<UIButton>().enabled = false;
				GreyupgradeBtn.SetActive( true );
				btnName.transform.parent.GetComponent<UISprite>().SetGray( true );
				btnName.effectColor = new Color( 0xa3 / 255.0f ,0xa3 / 255.0f ,0xa3 / 255.0f );
            }
            else
            {
				btnName.transform.parent.GetComponent<UIButton>().enabled = true;
                GreyupgradeBtn.SetActive(false);
				btnName.transform.parent.GetComponent<UISprite>().SetGray( false  );
				btnName.effectColor = new Color( 0xcb / 255.0f ,0x48 / 255.0f ,0x00 / 255.0f);
            }
            // Three states. Level 0 gets the "skill7" text and level below the cap gets "skill8",
            // both with the button shown. At or above 20 + limitAddNum the button is hidden and
            // MaxLabel shown, e.g. level 25 with limitAddNum 5.
            if (sklvl == 0)
            {
                 upgradeBtn.SetActive(true);
                btnName.text = SystemManager.database.GetLanguagePark("newpanel", "skill7");
            }
            else if (sklvl < 20 + GUIManager.SkillPanel.limitAddNum)
            {
                upgradeBtn.SetActive(true);
                btnName.text = SystemManager.database.GetLanguagePark("newpanel", "skill8");
            }
            else
            {
                upgradeBtn.SetActive(false);
				MaxLabel.gameObject.SetActive(true);
            }	
        }
    }

    /// <summary>
    /// 关闭当前
    /// </summary>
    public void CloseThisPanel()
    {
        this.gameObject.SetActive(false);
    }

    public void btn_QiSkill()
    {
        GUIManager.SkillPanel.setIsCanSendSkillUpMsg();
        GUIManager.SkillPanel.upLvlQiGong(CurSkillinfo);
    }

    /// <summary>
    /// Does nothing while the popup is hidden. Otherwise it builds a NeedShowInfo from config for
    /// the given id and level, taking the descriptions from UIUtility for sklvl and sklvl + 1, and
    /// then runs SetSkillDate. skilllevellimit stays 0, which SetSkillDate does not read.
    /// </summary>
    public void RefreshPanel(uint skid,uint sklvl)
    {


        if (this.gameObject.activeSelf == true)
        {
            Cross.Variant _sklvl = LoadConfigManager.svrSkillConfig.get_skill_conf((int)skid);
            PlayerSkills.MultiNeed mul = GUIManager.SkillPanel.getSkillUpData(_sklvl, sklvl);
            skillsInfo sinfo = new skillsInfo();
            sinfo.skid = skid;
            sinfo.sklvl = sklvl;

            TipDatas tipdatas = new TipDatas();
            string _text = SystemManager.database.GetLanguagePark("skill", "skill_lvl_name");
            string _Name = SystemManager.database.GetLanguagePark("skillName", skid.ToString());

            tipdatas.curSkillName = DebugTrace.Printf(_text, new string[] { _Name, sklvl.ToString() });
            tipdatas.curSkillTips = UIUtility.GetContentSkill(sinfo, (int)sinfo.sklvl);
            tipdatas.nextSkillName = DebugTrace.Printf(_text, new string[] { _Name, (sinfo.sklvl + 1).ToString() });
            tipdatas.nextSkillTips = UIUtility.GetContentSkill(sinfo, (int)sinfo.sklvl + 1);


            NeedShowInfo data = new NeedShowInfo();
            data = new NeedShowInfo();
            data.skillID = skid;
            data.skillname = SystemManager.database.GetLanguagePark("skillName", skid.ToString());
            data.skillevel = sklvl;
            data.curskilllevel = sklvl.ToString() + SystemManager.database.GetLanguagePark("newpanel", "level");
            if (_sklvl["lv"].Count >= sklvl + 1)
            {
                data.nextskilllevel = (sklvl + 1).ToString() + SystemManager.database.GetLanguagePark("newpanel", "level");
            }
            data.curskilldcr = tipdatas.curSkillTips;
            data.nextskilldcr = tipdatas.nextSkillTips;
            if (mul != null && mul.plv > 0)
            {
                data.needlevel = mul.plv;
            }
            else
            {
                data.needlevel = 0;
            }

            if (mul != null && mul.qexp > 0)
            {
                data.exepoint = mul.qexp;
            }
            else
            {
                data.exepoint = 0;
            }
            if (_sklvl.ContainsKey("need_carrlvl"))
            {
                data.needcarrlvl = _sklvl["need_carrlvl"]._uint;
            }
            // For an unlearned skill the prerequisite id and level are read straight from the
            // config; learned skills get 0 for both.
            if (sklvl == 0)
            {

                data.need_skill = _sklvl["need_skill"]._uint;
                data.need_skill_lvl = _sklvl["need_skill_lvl"]._uint;
            }
            else
            {
                data.need_skill = 0; data.need_skill_lvl = 0;
            }
            SetSkillDate(data);
        }
        else
        {
            return;
        }
    }
    /// <summary>
    /// Only the qexp label is redrawn; _check may drop further, but the button state is not
    /// recomputed.
    /// </summary>
    public void Refreshqexp() //修为发生变化时刷新
    {
        if (this.gameObject.activeSelf == true)
        {
            _setNeedQEXP(_needqexp);
        }
    }
}

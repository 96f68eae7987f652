/*
 * Drives one skill slot in the skill list. SetData reads the skill's config and the player's
 * state, and fills a NeedShowInfo for the detail popup. It also decides whether the slot is greyed
 * and whether its plus button and flash effect show. Clicking the icon hands that NeedShowInfo to
 * the shared skillprefabpanel. A tap on the plus button sends one level-up request through the
 * skill panel, while holding it runs a coroutine on GUIManager that keeps sending requests with
 * rising levels. SetData must run before the plus button is pressed, because the press handler
 * reads info and _skillinfo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class skillprefab : MonoBehaviour
{
   
	public UISprite SkillSpite  ;           // 技能图标
	public UISprite Effect      ;           // 技能升级后特效（闪一下）
	public UISprite Skillframe  ;           // 技能框
    public GameObject LevelObj;           // 技能等级Obj
    public UILabel SkillLevel;            // 技能等级
    public UILabel SkillName;           // 技能名称
    /// <summary>
    /// Rebuilt by every non-null SetData call; ShowSkillInfo passes it on, and the press handler
    /// reads its level and limit to work out how many levels remain.
    /// </summary>
    private NeedShowInfo info;

	private skillsInfo _skillinfo;          //技能值
    public GameObject eff;                //技能学习特效
    public GameObject Mlus;               //技能点击提升

    /// <summary>
    /// Stays true until an icon texture has actually been requested, so later SetData calls retry
    /// the icon load if the name was empty or GUIManager was absent.
    /// </summary>
    private bool _firstset = true;

    /// <summary>
    /// Set on press, and cleared on release or when the coroutine has sent all its requests; the
    /// coroutine loop checks it every frame.
    /// </summary>
    private bool isRuning = false;
    /// <summary>
    /// Levels left before the limit when the press began, for example limit 20 and level 15 give 5.
    /// </summary>
    private int _canUplvlcnt = 0;
    /// <summary>
    /// The smaller of the player's qexp and _canUplvlcnt; it bounds how many requests the
    /// held-button coroutine sends.
    /// </summary>
    private int uplvlcnt = 0;

    public void Awake()
    {
        // Wires the press handler at wake-up, so Mlus must already be assigned; if no listener
        // comes back, an error is logged and holding the button does nothing.
        AddOnPress();
    }

	//数据的初始化
	public void SetData(skillsInfo data, int addlvl)
	{
        // A null argument leaves the slot and its stored info unchanged.
        if (data != null)
        {
            _skillinfo = data;
          
            if (_firstset)
            {
                string tempIconName = LoadConfigManager.svrSkillConfig.GetSkillIconName((int)data.skid);
                if ( !string.IsNullOrEmpty( tempIconName ) )
                {
                	if ( GUIManager.Instance != null )
					{
	                    GUIManager.Instance._LoadTexture( tempIconName, SkillSpite);
	                    _firstset = false;
					}
                }
            }
			
			// Per-skill config; its "lv" list sets the level limit as Count - 1, so 21 entries
			// give a limit of 20.
			Cross.Variant _sklvl = LoadConfigManager.svrSkillConfig.get_skill_conf((int)data.skid);
			
			_setSkillName(data.skid);
			
            PlayerSkills.MultiNeed mul = GUIManager.SkillPanel.getSkillUpData(_sklvl, data.sklvl);
            TipDatas tipdatas = GUIManager.SkillPanel.getQiSkillTipData(data);
            info = new NeedShowInfo();
            info.skillID = data.skid;
            info.skillname = SystemManager.database.GetLanguagePark("skillName", data.skid.ToString());
            info.skillevel = data.sklvl;
            if (_sklvl.ContainsKey("lv"))
            {
                info.skilllevellimit = (uint)(_sklvl["lv"].Count - 1);
            }
            info.curskilllevel = data.sklvl.ToString() + SystemManager.database.GetLanguagePark("newpanel", "level");
            // With 21 "lv" entries this holds for levels 0 through 20; otherwise nextskilllevel
            // keeps its empty default.
            if (_sklvl["lv"].Count >= data.sklvl + 1)
            {
                info.nextskilllevel = (data.sklvl + 1).ToString() + SystemManager.database.GetLanguagePark("newpanel", "level");
            }
            info.curskilldcr = tipdatas.curSkillTips;
            info.nextskilldcr = tipdatas.nextSkillTips;
            // Missing upgrade data or a zero requirement is stored as 0 for both player level and
            // qexp.
            if (mul != null && mul.plv > 0)
            {
                info.needlevel = mul.plv;
            }
            else
            {
                info.needlevel = 0;
            }

            if (mul != null && mul.qexp > 0)
            {
                info.exepoint = mul.qexp;
            }
            else
            {
                info.exepoint = 0;
            }
            if (_sklvl.ContainsKey("need_carrlvl"))
            {
                info.needcarrlvl = _sklvl["need_carrlvl"]._uint;
            }
            // A prerequisite skill is only recorded for a skill that is not learned yet; learned
            // skills always show none.
            if (data.sklvl == 0)
            {
                if (_sklvl.ContainsKey("need_skill"))
                {
                    info.need_skill = _sklvl["need_skill"]._uint;
                }
                else
                {
                    info.need_skill =0;
                }
                if (_sklvl.ContainsKey("need_skill_lvl"))
                {
                    info.need_skill_lvl = _sklvl["need_skill_lvl"]._uint;
                }
                else
                {
                    info.need_skill_lvl = 0;
                }
            }
            else
            {
                info.need_skill = 0; info.need_skill_lvl = 0;
            }


            _setSKlevle(info.skillevel,info.skilllevellimit);
            Dictionary<uint, skillsInfo> p_s_list = new Dictionary<uint, skillsInfo>();
            // With no upgrade data the slot shows no plus and is not grey. At the displayed cap
            // the same holds. If qexp and player level suffice, the carr_lvl and need_skill checks
            // decide between the plus button and grey. Short on resources, a learned skill stays
            // in colour but an unlearned one greys.
            if (mul != null)
            {
                if (data.sklvl == (20 + GUIManager.SkillPanel.limitAddNum))
                {
                    _setlearnEff( false  ,false);
                }
                else if ( ( PlayerManager.characterInfo.qexp >= mul.qexp ) &&  (PlayerManager.characterInfo.level >= mul.plv) )
                {
                    if (_sklvl.ContainsKey("carr_lvl"))
                    {
                        if (PlayerManager.characterInfo.carrlvl >= _sklvl["carr_lvl"]._int)
                        {
                            if (_sklvl.ContainsKey("need_skill"))
                            {
                                p_s_list = GameDataManager.skillData.get_all_skill_list();
                                if (_sklvl["need_skill"]._uint == 0)
                                {
                                    _setMlus(info.skillevel ,info.skilllevellimit);
                                }
                                else
                                {
                                    // addlvl is subtracted from the prerequisite's current level
                                    // before comparing, e.g. prerequisite at 5, addlvl 2 and need
                                    // 4 give 3 < 4, so the slot greys.
                                    if (p_s_list.ContainsKey(_sklvl["need_skill"]._uint) && (p_s_list[_sklvl["need_skill"]._uint].sklvl - addlvl) >= _sklvl["need_skill_lvl"]._uint)
                                    {
                                        _setMlus(info.skillevel, info.skilllevellimit);
                                    }
                                    else
                                    {
                                        _setlearnEff(false, true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            _setlearnEff( false  ,true );
                        }
                    }
                    else
                    {
                        // With no carr_lvl key, the profession check is skipped and _setMlus
                        // decides directly.
                        _setMlus(info.skillevel, info.skilllevellimit);
                    }
                }
				else
				{
                    if (info.skillevel > 0)
                    {
                          _setlearnEff( false ,false  );
                    }
                    else
                    {
                        _setlearnEff( false ,true  );    
                    }
                }
            }
            else
            {
                _setlearnEff( false ,false );
            }
            // A skill at its limit with no upgrade data is forced back to full colour with its
            // level shown.
            if (mul == null && info.skillevel == info.skilllevellimit)
            {
                IsGrey(false);
            }
        }
	} 
	
	private void _setSKlevle(uint level, uint limit)                    
	{
		if( SkillLevel != null )
		{
			// The cap in the text is 20 + limitAddNum, not the limit argument, so level 7 with
			// limitAddNum 5 reads "7/25".
			SkillLevel.text = level.ToString() + "/" + (20 + GUIManager.SkillPanel.limitAddNum);
		}
	}

	private void _setSkillName(uint id)
	{
		if( SkillName != null )
		{
            string tmp = SystemManager.database.GetLanguagePark("skillName", id.ToString());
            SkillName.text = tmp ;
		}
	}
	
	private void _setMlus(uint sklvl, uint limit )                            //技能什么级出现加号
	{
		// The plus shows only below the limit and with some qexp. At the limit the slot greys;
		// below the limit with no qexp nothing changes.
		if (sklvl < limit && PlayerManager.characterInfo.qexp > 0)
        {
            _setlearnEff(true, true);
        }
		else if ( sklvl == limit )
		{
			_setlearnEff(false ,true );
		}
		
	}

	/// <summary>
	/// Showing un-greys the slot and turns on the plus and flash; hiding turns both off and greys
	/// only when isGray is true.
	/// </summary>
	private void _setlearnEff( bool isshow ,bool isGray = true)					   //设置技能升级后特效
	{
		if (isshow)
		{
			IsGrey( false );
			Mlus.SetActive( isshow );
			Effect.gameObject.SetActive( isshow );
		}
		else 
		{
			Mlus.SetActive( isshow );
			GUIManager.Instance.StopCoroutine( SendLevelUpMessage() );
			IsGrey( isGray );
			Effect.gameObject.SetActive( isshow );
		}
	}
	/// <summary>
	/// Greying also hides the level object; un-greying shows it again.
	/// </summary>
	public void IsGrey( bool flag )
	{
		if (flag)
		{
			SkillSpite.SetGray( true );
			Skillframe.SetGray( true );
			LevelObj.SetActive( false );
		}
		else
		{
			SkillSpite.SetGray( false );
			Skillframe.SetGray( false );
			LevelObj.SetActive( true );
		}
	}

	//点击图标  查看当前技能带来的详细属性变化
	public void ShowSkillInfo()
    {
        GUIManager.SkillPanel._skillprefabpanel.SetSkillDate(info);
    }
	

	
	//提升技能
	public void OnClickMlus()
	{
		
        GUIManager.SkillPanel.setIsCanSendSkillUpMsg();
        // Sends the stored skillsInfo unchanged, so the request carries the level last given to
        // SetData.
        GUIManager.SkillPanel.upLvlQiGong(_skillinfo);

		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1","jm_ty_1" );
	}

	/// <summary>
	/// Builds a new skillsInfo with the same id and sklvl set to cnt, leaving _skillinfo untouched.
	/// </summary>
	public void OnClickMlus2(uint cnt )
	{
		skillsInfo skl_info = new skillsInfo();
		skl_info.skid = _skillinfo.skid;
		skl_info.sklvl = cnt;

        GUIManager.SkillPanel.setIsCanSendSkillUpMsg();
        GUIManager.SkillPanel.upLvlQiGong(skl_info);
	}


    private void AddOnPress()
    {
          UIEventListener listener = UIEventListener.Get(Mlus);
          if( listener == null )
		  {
		  	 Debug.LogError("there is no UIEventListener on " + Mlus.name);
			 return;
		  }

		  listener.onPress = _OnPress;
    }


    private void _OnPress(GameObject go, bool isPressed)
    {
        if (isPressed)
        {
            // The result is cast to int before it is compared with qexp.
            _canUplvlcnt = (int)(info.skilllevellimit - info.skillevel );
			isRuning = true;
            uplvlcnt = PlayerManager.characterInfo.qexp <= _canUplvlcnt ? PlayerManager.characterInfo.qexp : _canUplvlcnt;
            GUIManager.Instance.StartCoroutine( SendLevelUpMessage() );
        }
        else
        {
            isRuning = false;
        }
    }
	
	private int index = 0;
	/// <summary>
	/// Every 0.2 seconds a request is sent while index, compared before incrementing, is at most
	/// uplvlcnt, then the loop ends. With CurrentLevel 15 and uplvlcnt 3 it sends levels 15, 16, 17
	/// and 18, and stops on the fifth tick. Releasing the button ends the loop sooner.
	/// </summary>
	private IEnumerator SendLevelUpMessage()
	{
		index = 0;
        float currentTime = Time.time;
        // The starting level is taken once, so changes to _skillinfo during the hold do not shift
        // the sequence.
        uint CurrentLevel = _skillinfo.sklvl;
		while (isRuning)
		{
            if (Time.time - currentTime > 0.2f)
            {
                currentTime = Time.time;
                if (index++ <= uplvlcnt)
                {
                    OnClickMlus2((uint)(index - 1 + CurrentLevel));
                }
                else
                {
                    isRuning = false;
                }
            }
		    yield return null;
		}
		yield break;
	}
	
}

/*
 * Holds one character's combat and appearance attributes and applies client-side visuals for buff
 * states and cultivation (edu) looks. Server states enter through AddStates, which looks up each
 * state's config description, keeps one entry per id in _selfStates and calls CalcStateEffect to
 * apply avatar, titan, name, move-action, hug and particle effects. RemoveStates and
 * RemoveAllStates call the same method with add false before dropping entries. A static
 * constructor registers OnEduModMsg for message 83, which hands it to the local character's or a
 * matching remote player's SetEduMod. That method updates one edu slot, then shows the new look or
 * restores equipped ride, pet or guard looks.
 */
using UnityEngine;
using System.Collections.Generic;
using Cross;
using NetSocket.Request;

public class BaseAttrInfo 
{
	public uint iid;	
	public int mp;
	public int hp;
	public int max_hp;
	public int max_mp;
	
	public int dp;
	public int max_dp;
	
	public uint angry_v;
	public uint dirction;
	public uint invisible;
	public int carr;
	public int carrlvl;
	public uint level;

	public Vector3 pos;
	
	/// <summary>
	/// Sized by Const.MaxAttributeTypeNum; ResetAttrs swaps in a fresh zero-filled array rather
	/// than clearing this one.
	/// </summary>
	public int[] attrs = new int[Const.MaxAttributeTypeNum];
	
	// base attribue
	public string name;
	
	public float _speed;             
	/// <summary>
	/// _speed is stored scaled by 100, so a _speed of 350 reads back as 3.5.
	/// </summary>
	public float speed
	{
		get { return _speed / 100f; }
	}
	
	public uint resetlvl;
	// 性別
	public uint sex;
	public uint camp;
	// 加速状态
	public uint add_speed;

	public uint cid;
	
	public int baseMaxHp;
	

 	public int clothing;
	
    public bool isChangeClothing;

	public byte  hair_refine_;
	public byte  clothing_refine_;
	public bool isChangeClothing_refine;
	public byte  trousers_refine_;
	public byte  foot_refine_;
	public byte  glove_refine_;
	public byte weapon_left_refine_;
	public byte weapon_right_refine_;
	public byte  wing_refine_;
	
	
	public int rightHand;
	public int leftHand;
	public int weapon_left_;
	public int weapon_right_;
	public int BaoBao_id; 
	public int ResonanceLevel;

	public int baseAttack;
	public int attack;
	
	public float power;
	public float con;
	public float dex;
	public float inte;

	public int baseAttackSpeed;
	public int attackSpeed;

	public int baseDefence;
	public int defence;

	public int baseAttackSuccRate;
	public int attackSuccRate;

	public int baseDefenceSuccRate;
	public int defenceSuccRate;

	public int critical;
	public int excellentHit;
	public int doubleDamage;
	
	public int fightvalue;

	public int camp_;
	public int camp_sys_type_;
	public int title_id_;
	
	public List<EquipInfo> eqp;

	public msg_edu_monster edu_monster;
	public msg_edu_equip edu_equip;
	public msg_edu_wing edu_wing;
	public msg_edu_weapon edu_weapon;
	public msg_edu_pet edu_pet;
	public msg_edu_baobao edu_baobao;
	
	// 是否在队伍中
	public uint teamid;
	// 状态信息
	public msg_states states;
	public uint _StateEffectmark = 0;

    /// <summary>
    /// Active states, at most one entry per id because AddStates replaces by id; entries whose
    /// description has "notshow" are never stored.
    /// </summary>
    public List<msg_state_par> _selfStates = new List<msg_state_par>();

    /// <summary>
    /// An empty string means no state-driven move action is active; IsMvaction tests exactly that.
    /// </summary>
    private string _state_mvaction = string.Empty;

    /// <summary>
    /// Each state's particle and visuals are undone before Clear, because the descriptions needed
    /// to undo them are gone afterwards. Unlike RemoveStates, the state tiles are refreshed
    /// unconditionally.
    /// </summary>
    public void RemoveAllStates()
    {
        if (_selfStates.Count == 0)
        {
            return;
        }

        for(int i = 0; i < _selfStates.Count; ++i)
        {
            SkillManager.RemoveStateParticle((int)_selfStates[i].id, this.iid);
            CalcStateEffect(_selfStates[i], false);
        }
        
        _selfStates.Clear();
        _recalcStateEff();

        if (GUIManager.MainGUIPanel != null)
        {
            GUIManager.MainGUIPanel.refreshStateTileInfo();
        }
    }
    /// <summary>
    /// Ids not present in _selfStates are ignored. An empty _selfStates returns at once, skipping
    /// _recalcStateEff and the tile refresh; the refresh otherwise happens only when isMajor is
    /// true.
    /// </summary>
    public void RemoveStates(List<uint> ids, bool isMajor = false)
    {
        if (_selfStates.Count == 0)
        {
            return;
        }

        for(int i = 0; i < ids.Count; ++i)
        {
            for (int j = 0; j < _selfStates.Count; ++j)
            {
                if (_selfStates[j].id == ids[i])
                {
                    SkillManager.RemoveStateParticle((int)ids[i], this.iid);
                    CalcStateEffect(_selfStates[j], false);
                    _selfStates.RemoveAt(j);
                }
            }
        }

        _recalcStateEff();
        if (isMajor && GUIManager.MainGUIPanel != null)
        {
            GUIManager.MainGUIPanel.refreshStateTileInfo();
        }
    }
    /// <summary>
    /// Removes particles against the passed _iid rather than this.iid, and leaves _selfStates and
    /// the other visuals untouched, so RecreateAllStateEff can restore them later.
    /// </summary>
    public void StopAllStateEff(uint _iid)
    {
        for (int j = 0; j < _selfStates.Count; ++j)
        {
            SkillManager.RemoveStateParticle((int)_selfStates[j].id, _iid);
        }
        return;
    }

    /// <summary>
    /// Re-adds only particles for this.iid; avatar, name and move-action effects are not rerun.
    /// </summary>
    public void RecreateAllStateEff()
    {
        for (int j = 0; j < _selfStates.Count; ++j)
        {
            SkillManager.AddStateParticle(1, (int)_selfStates[j].id, iid);
        }
        return;
    }
    /// <summary>
    /// Each description is looked up first as state data, then as bless data. If neither exists the
    /// method returns at once, so later states in the list, the tile refresh and _recalcStateEff
    /// are all skipped.
    /// </summary>
    public void AddStates(List<msg_state_par> _states, bool calculateEff = true)
    {
        if (_states != null)
        {
            for (int i = 0; i < _states.Count; ++i)
            {
                msg_state_par state_par = _states[i];
                Cross.Variant desc = LoadConfigManager.svrSkillConfig.get_state_desc((int)state_par.id);

                if (desc == null)
                    desc = LoadConfigManager.svrSkillConfig.get_bless_data((int)state_par.id);

                if (desc == null)
                {
                    return;
                }

 
                // States 201 and 202 keep whatever desc they arrived with; every other state takes
                // the looked-up description.
                if(state_par.id != 201 && state_par.id != 202)
                    state_par.desc = desc;

                // A "notshow" state is neither stored nor given effects, though its desc may
                // already have been set.
                if (desc.ContainsKey("notshow"))
                {
                    continue;
                }
                bool bFound = false;
                // A state with a known id overwrites the stored entry in place; the old entry's
                // effects are not undone first.
                for (int j = 0; j < _selfStates.Count; ++j)
                {
                    if (_selfStates[j].id == state_par.id)
                    {
                        _selfStates[j] = state_par;
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                {
                    //如果同屏没有找到，则添加
                    _selfStates.Add(state_par);
                }
                // 只有主角计算状态产生的效果
                if (calculateEff)
                {
                    CalcStateEffect(state_par);
                }
            }
        }

        // Runs even when _states is null, so a null call still refreshes the tiles.
        if (GUIManager.MainGUIPanel != null)
        {
            GUIManager.MainGUIPanel.refreshStateTileInfo();
        }
        _recalcStateEff();
    }

    public void UpdateStateEffect()
    {
        for (int i = 0 ; i < _selfStates.Count ; i++)
        {
            CalcStateEffect(_selfStates[i],true);
        }
    }

    /// <summary>
    /// add true applies a state's visuals and false undoes them. A null desc does nothing, so
    /// stored states without a description never show effects. Undoing does not remove the
    /// particle; callers do that through RemoveStateParticle.
    /// </summary>
    public void CalcStateEffect(msg_state_par state_par, bool add = true)
    {
        if (state_par.desc == null)
        {
            return;
        }

        if (add)
        {
            if (state_par.desc != null)
            {
                if (state_par.desc.ContainsKey("avatar") && state_par.desc["avatar"].isArr)
                {
                    List<Variant> avatars = state_par.desc["avatar"]._arr;
                    // The avatar array must hold exactly two ids, placed at fashion slots 3 and 6;
                    // any other length only logs an error.
                    if (avatars.Count == 2)
                    {
                        PlayerManager.Instance.AddFashionEquip(iid, avatars[0]._uint, true, 3);
                        PlayerManager.Instance.AddFashionEquip(iid, avatars[1]._uint, true, 6);
                    }
                    else
                    {
                        Debug.LogError("state avatar length is less than 2" + state_par.id);
                    }
                }

                if(state_par.desc.ContainsKey("taitan") && PlayerManager.Instance !=null)
                {
                    PlayerManager.Instance.ChangeTaitanMode(iid, state_par.id, true);
                }

                if (state_par.desc.ContainsKey("onlyname"))
                {
                    PlayerManager.Instance.HeadInfoShowModeChange(iid, true, (string)state_par.desc["onlyname"]);
                }
            }
            // Removing before adding keeps one particle per state when UpdateStateEffect or a
            // replacement in AddStates applies the same state again.
            SkillManager.RemoveStateParticle((int)state_par.id, this.iid);
            SkillManager.AddStateParticle(1, (int)state_par.id, iid);

            if (LoadConfigManager.clientGeneralConfig.IsNeedStateAddTip((int)state_par.id))
            {
                string strMsg = SystemManager.database.GetLanguagePark("UITileBuff", "stateAddStr");
                // The state's "name" is localized and formatted into the localized add-state
                // template.
                strMsg = DebugTrace.Printf(strMsg, new string[] { SystemManager.database.GetLanguagePark("buffStateName",(string)state_par.desc["name"]) });
                UIToolTipManager.Instance.ShowPopTipMessage(strMsg, PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0);
            }

            if (state_par.desc.ContainsKey("mvaction"))
            {
                // Only one move action is kept, so the latest applied state wins; removing any
                // state with "mvaction" clears it even if another such state remains.
                SetStateMvaction((string)state_par.desc["mvaction"]);
            }

            if (state_par.desc.ContainsKey("hungnpc"))
            {
                PlayerManager.Instance.HugNpc(iid, (uint)state_par.desc["hungnpc"], true);
            }
        }
        else
        {
            if (state_par.desc != null)
            {
                if (state_par.desc.ContainsKey("avatar") && state_par.desc["avatar"].isArr)
                {
                    List<Variant> avatars = state_par.desc["avatar"]._arr;
                    if (avatars.Count == 2)
                    {
                        PlayerManager.Instance.AddFashionEquip(iid, avatars[0]._uint, false, 3);
                        PlayerManager.Instance.AddFashionEquip(iid, avatars[1]._uint, false, 6);
                        // After the avatar pieces are taken off, the cultivation look for this iid
                        // is shown again.
                        PlayerManager.Instance.UpdateEduShow(iid);
 
                    }
                    else
                    {
                        Debug.LogError("state avatar length is less than 2" + state_par.id);
                    }
                }

                if(state_par.desc.ContainsKey("onlyname"))
                {
                    // The head display is restored using this object's own name field.
                    PlayerManager.Instance.HeadInfoShowModeChange(iid, false, name);
                }

                if(state_par.desc.ContainsKey("taitan") && PlayerManager.Instance !=null)
                {
                    PlayerManager.Instance.ChangeTaitanMode( iid, state_par.id, false);
                }
            }

            if (state_par.desc.ContainsKey("mvaction"))
            {
                SetStateMvaction(string.Empty);
            }

            if (state_par.desc.ContainsKey("hungnpc"))
            {
                PlayerManager.Instance.HugNpc(iid, (uint)state_par.desc["hungnpc"], false);
            }
        }
    }

    protected void _recalcStateEff()
    {
    }

    /// <summary>
    /// Replacing the array means a Clone made earlier keeps the old values, since MemberwiseClone
    /// shares the array reference.
    /// </summary>
    public virtual void ResetAttrs()
	{
		attrs = new int[Const.MaxAttributeTypeNum];
	}

	/// <summary>
	/// Runs once, before the first use of BaseAttrInfo, so message 83 is handled only after the
	/// type has been touched.
	/// </summary>
	static BaseAttrInfo()
	{
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(83, OnEduModMsg);
	}

	/// <summary>
	/// 养成外观变了（s2c_ply_msg tp=83）：交给 cid 对应的角色（自己或视野里的其他玩家）
	/// </summary>
	public static void OnEduModMsg(s2c_ply_msg data)
	{
		// A cid of 0 or the local character's cid goes to the local character; otherwise the first
		// remote player with that cid takes it, and an unmatched message is dropped.
		if (PlayerManager.characterInfo != null && (data.cid == 0 || data.cid == PlayerManager.characterInfo.cid))
		{
			PlayerManager.characterInfo.SetEduMod(data);
			return;
		}
		if (RemotePlayerManager.Instance != null)
		{
			foreach (RemotePlayerInfo info in RemotePlayerManager.Instance.RemotePlayerInfos.Values)
			{
				if (info.cid == data.cid)
				{
					info.SetEduMod(data);
					return;
				}
			}
		}
	}

	/// <summary>
	/// ResetBase and ResetAttrs are virtual, so subclass overrides run here, before the subclass
	/// constructor body.
	/// </summary>
	public BaseAttrInfo()
	{
		ResetBase();
		ResetAttrs();
	}


	~BaseAttrInfo()
	{
		attrs = null;
	}

    /// <summary>
    /// Shallow copy: attrs, _selfStates, eqp and the edu message objects are shared with the
    /// original.
    /// </summary>
    public BaseAttrInfo Clone()
    {
        return this.MemberwiseClone() as BaseAttrInfo;
    } 

	public int jobClassifyID {
		get{
			// Folds carr into 1..3 cyclically: carr 1 gives 1, 5 gives 2, 6 gives 3. Carr 0 gives
			// 0, since C#'s % keeps the dividend's sign.
			return (carr - 1) % 3 + 1;
		}
		private set{}
	}

	/// <summary>
	/// Restores defaults for the attack, stat and defence fields only; hp, mp, dp, level and
	/// identity fields are left as they are.
	/// </summary>
	public virtual void ResetBase()
	{
		max_hp = 100;
		max_mp = 100;
		
		attack = 0;			// 攻击
		baseAttack = 0;	// 基础攻击

		power = 0; // 臂力（主力）
		con = 0;  // 体力 (次力)
		dex = 0; // 敏捷
		inte = 0;   //智力
		
		// Both attack-speed values start at 90 rather than 0.
		attackSpeed = 90;	// 攻击速度
		baseAttackSpeed = 90;	// 基础攻击速度
		
		defence = 0;	// 防御力
		baseDefence = 0;	// 基础防御力
		
		attackSuccRate = 0;	// 攻击成功率
		baseAttackSuccRate = 0;	// 基础攻击成功率
		
		defenceSuccRate = 0;	// 防御成功率
		baseDefenceSuccRate = 0;	// 基础防御成功率
		
		critical = 0;		// 暴击
		excellentHit = 0;
		doubleDamage = 0;
		
		fightvalue = 0;	// 战力
	}

	public void on_transfer_up()
	{
		GUIManager.effectManager.ShowEffect("转职成功", true);
		GUIManager.TranferPad.openCallback();
	}

	private Dictionary<string, uint> checksData;
	
	/// <summary>
	/// The dictionary is created once, then all six keys are overwritten on every call, so the same
	/// instance is returned with current values. Callers holding it see later updates. "carr_n"
	/// mirrors carr.
	/// </summary>
	public Dictionary<string, uint> getChecksData()
	{
		if( checksData == null )
		{
			checksData = new Dictionary<string, uint>();
			checksData.Add("camp", camp);
			checksData.Add("level", level);
			checksData.Add("sex", sex);
			checksData.Add("carr", (uint)carr);
			checksData.Add("carr_n", (uint)carr);
			checksData.Add("carrlvl", (uint)carrlvl);
		}
		checksData["camp"] = camp;
		checksData["level"] = level;
		checksData["sex"] = sex;
		checksData["carr"] = (uint)carr;
		checksData["carr_n"] = (uint)carr;
		checksData["carrlvl"] = (uint)carrlvl;
		
		return checksData;
	}

    /// <summary>
    /// True only while SetEduMod runs, from the copy of data.is_active until the reset at its end.
    /// </summary>
    protected bool _isActiveEdu = false;
    /// <summary>
    /// An id of 0 means an empty slot, and both the line config and the base config must exist.
    /// HORSE and PET are compared before the numeric branches, so they take precedence over the
    /// &lt;=2, 3 and 6 cases. The local character always refreshes its equipment afterwards.
    /// </summary>
    public void RemoveEduMod(uint id, uint line)
    {
        if (id == 0)
        {
            return;
        }
        Cross.Variant lineConf = LoadConfigManager.clientGeneralConfig.GetEduConfByIdAndLine(id, line);
        Variant baseConf = LoadConfigManager.svrGeneralConfig.GetEducationConfById(id);
        if (lineConf == null || baseConf == null)
        {
            return;
        }

        // A "cha" list picks the first variant that has no "attchk", or whose first check passes
        // against this character; if none matches, the line config itself is used.
        if (lineConf.ContainsKey("cha"))
        {
            for (int i = 0; i < lineConf["cha"]._arr.Count; i++)
            {
                Cross.Variant chaConf = lineConf["cha"]._arr[i];
                if (!chaConf.ContainsKey("attchk"))
                {
                    lineConf = chaConf;
                    break;
                }
                if (PlayerManager.chks.attchk(this, chaConf["attchk"]._arr[0]))
                {
                    lineConf = chaConf;
                    break;
                }
            }
        }

        if (baseConf["edu_tp"]._int == EducationData.HORSE )
        {
            edu_monster.is_active = false;
            if (lineConf.ContainsKey("ava"))
            {
                PlayerManager.Instance.UpEduRider(iid, false, lineConf["ava"][0]["id"]._uint);
            }
        }
        else if (baseConf["edu_tp"]._int == EducationData.PET)
        {
            edu_pet.is_active = false;
            PlayerManager.Instance.ChangeFollowPet(iid, false, 0);
        }
        else if (baseConf["edu_tp"]._int <= 2)
        {
            if (lineConf != null)
            {
                edu_equip.is_active = false;
                if (lineConf.ContainsKey("ava"))
                {
                    PlayerManager.Instance.AddFashionEquip(iid, lineConf["ava"][0]["id"]._uint, false, (int)lineConf["ava"][0]["pos"]._int);
                }
            }
        }
        else if (baseConf["edu_tp"]._int == 3)
        {
            if (lineConf != null)
            {
                if (edu_weapon != null)
                {
                    edu_weapon.is_active = false;
                }
                if (lineConf.ContainsKey("ava"))
                {
                    PlayerManager.Instance.AddFashionEquip(iid, lineConf["ava"][0]["id"]._uint, false, (int)lineConf["ava"][0]["pos"]._int);
                }
            }
        }
		else if (baseConf["edu_tp"]._int == 6)
        {
			if (lineConf != null)
            {
                if (edu_baobao != null)
                {
                    edu_baobao.is_active = false;
                }
			}
			PlayerManager.Instance.ChangeBaoBao(iid, false, 0);
        }

        if (null != PlayerManager.characterInfo && iid == PlayerManager.characterInfo.iid)
            PlayerManager.characterInfo.UpdateEqp();
    }
    /// <summary>
    /// Uses the same variant selection as RemoveEduMod, so keep the two in sync. The edu_* fields
    /// are not changed here. Horses follow data.is_active, while the pet, baobao and equipment
    /// branches always show.
    /// </summary>
    public void ShowEduMod(s2c_ply_msg data)
    {
        if (data == null || data.id == 0)
        {
            return;
        }
        Cross.Variant lineConf = LoadConfigManager.clientGeneralConfig.GetEduConfByIdAndLine(data.id, data.line);
        Variant baseConf = LoadConfigManager.svrGeneralConfig.GetEducationConfById(data.id);
        if (lineConf == null || baseConf == null)
        {
            return;
        }

        if (lineConf.ContainsKey("cha"))
        {
            for (int i = 0; i < lineConf["cha"]._arr.Count; i++)
            {
                Cross.Variant chaConf = lineConf["cha"]._arr[i];
                if (!chaConf.ContainsKey("attchk"))
                {
                    lineConf = chaConf;
                    break;
                }
                if (PlayerManager.chks.attchk(this, chaConf["attchk"]._arr[0]))
                {
                    lineConf = chaConf;
                    break;
                }
            }
        }
        if (EducationData.HORSE == baseConf["edu_tp"]._int)
        {
            if (lineConf.ContainsKey("ava"))
            {
                PlayerManager.Instance.UpEduRider(iid, data.is_active, lineConf["ava"][0]["id"]._uint);
            }
        }
        else if (EducationData.PET == baseConf["edu_tp"]._int)
        {
            if (lineConf.ContainsKey("followid"))
            {
                PlayerManager.Instance.ChangeFollowPet(iid, true, lineConf["followid"]._uint);
            }
        }
        else if (EducationData.BAOBAO == baseConf["edu_tp"]._int)
        {
            if (lineConf.ContainsKey("followid"))
            {
                PlayerManager.Instance.ChangeBaoBao(iid, true, lineConf["followid"]._uint);
            }
            else if (lineConf.ContainsKey("ava"))
            {
                PlayerManager.Instance.ChangeBaoBao(iid, true, lineConf["ava"][0]["id"]._uint);
            }
        }
        else if (baseConf["edu_tp"]._int <= 3)
        {
            if (lineConf.ContainsKey("ava"))
            {
                PlayerManager.Instance.AddFashionEquip(iid, lineConf["ava"][0]["id"]._uint, true, (int)lineConf["ava"][0]["pos"]._int);
            }
        }
    }
    /// <summary>
    /// edu_tp picks the slot: up to 2 is equipment, 3 weapon, 4 monster, 5 pet, 6 baobao. A slot
    /// that is still null is skipped. An active previous look is removed before the slot is
    /// overwritten, or its avatar would stay on the model.
    /// </summary>
    public void SetEduMod(s2c_ply_msg data)
    {
        if (data == null)
        {
            return;
        }
        _isActiveEdu = data.is_active;
        if (data.id == 0)
        {
            _isActiveEdu = false;
            return;
        }

        Variant baseConf = LoadConfigManager.svrGeneralConfig.GetEducationConfById(data.id);    //读配置  
        if (baseConf == null)
        {
            _isActiveEdu = false;
            return;
        }
        if (baseConf["edu_tp"]._uint <= 2 && edu_equip != null)
        {
            if (edu_equip.is_active)
            {
                RemoveEduMod(edu_equip.id, edu_equip.line);
            }
            edu_equip.id = data.id;
            edu_equip.line = data.line;
            edu_equip.line_lvl = data.line_lvl;
            edu_equip.is_active = data.is_active;
        }
        if (baseConf["edu_tp"]._uint == 3 && edu_weapon != null)
        {
            if (edu_weapon.is_active)
            {
                RemoveEduMod(edu_weapon.id, edu_weapon.line);
            }
            edu_weapon.id = data.id;
            edu_weapon.line = data.line;
            edu_weapon.line_lvl = data.line_lvl;
            edu_weapon.is_active = data.is_active;
        }
        if (baseConf["edu_tp"]._uint == 4 && edu_monster != null)
        {
            if (edu_monster.is_active)
            {
                RemoveEduMod(edu_monster.id, edu_monster.line);
            }
            edu_monster.id = data.id;
            edu_monster.line = data.line;
            edu_monster.line_lvl = data.line_lvl;
            edu_monster.is_active = data.is_active;
        }
        if (baseConf["edu_tp"]._uint == 5 && edu_pet != null)
        {
            if (edu_pet.is_active)
            {
                RemoveEduMod(edu_pet.id, edu_pet.line);
            }
            edu_pet.id = data.id;
            edu_pet.line = data.line;
            edu_pet.line_lvl = data.line_lvl;
            edu_pet.is_active = data.is_active;
        }
		if (baseConf["edu_tp"]._uint == 6 && edu_baobao != null)
        {
            if (edu_baobao.is_active)
            {
                RemoveEduMod(edu_baobao.id, edu_baobao.line);
            }
            edu_baobao.id = data.id;
            edu_baobao.line = data.line;
            edu_baobao.line_lvl = data.line_lvl;
            edu_baobao.is_active = data.is_active;
        }
        // Refreshes the local character's equipment only when this object is that character.
        if (null != PlayerManager.characterInfo && iid == PlayerManager.characterInfo.iid)
            PlayerManager.characterInfo.UpdateEqp();

        if (data.is_active)
        {
            ShowEduMod(data);
        }
        else
        {
            // When deactivated, types 4, 5 and 6 fall back to showing the matching equipped item
            // from eqp; eqp must not be null on these paths.
            Cross.Variant itemCfg = new Cross.Variant();
            EquipInfo equipinfo = new EquipInfo();
            if ((int)baseConf["edu_tp"] == 4)
            {
                foreach (var item in eqp)
                {
                    equipinfo = item;
                    if (equipinfo == null)
                    {
                        continue;
                    }
                    itemCfg = LoadConfigManager.svrItemConfig.get_item_conf(equipinfo.tpid);
                    if (itemCfg == null || itemCfg["conf"] == null)
                    {
                        continue;
                    }
                    if ((int)itemCfg["conf"]["pos"] == Const.EQP_POS_RIDE)
                    {
                        // An avatar_id of 0 means no override, so the ride's own config "obj" is
                        // shown instead.
                        if (equipinfo.avatar_id != 0)
                        {
                            PlayerManager.Instance.UpEduRider(iid, true, equipinfo.avatar_id);
                        }
                        else
                        {
                            Cross.Variant cfg = LoadConfigManager.clientGeneralConfig.GetRideObj((int)equipinfo.tpid);
                            if (cfg != null && cfg.ContainsKey("obj"))
                            {
                                PlayerManager.Instance.UpEduRider(iid, true, cfg["obj"]._uint);
                            }
                        }
                    }
                }
            }
            else if ((int)baseConf["edu_tp"] == 5)
            {
                foreach (var item in eqp)
                {
                    equipinfo = item;
                    if (equipinfo == null)
                    {
                        continue;
                    }
                    itemCfg = LoadConfigManager.svrItemConfig.get_item_conf(equipinfo.tpid);
                    if (itemCfg == null || itemCfg["conf"] == null)
                    {
                        continue;
                    }
                    if ((int)itemCfg["conf"]["pos"] == Const.EQP_POS_PET)
                    {
                        PlayerManager.Instance.AddFashionEquip(iid, equipinfo.tpid, true, (int)itemCfg["conf"]["pos"]);
                    }
                }
            }
            else if ((int)baseConf["edu_tp"] == 6)
            {
                foreach (var item in eqp)
                {
                    equipinfo = item;
                    if (equipinfo == null)
                    {
                        continue;
                    }
                    itemCfg = LoadConfigManager.svrItemConfig.get_item_conf(equipinfo.tpid);
                    if (itemCfg == null || itemCfg["conf"] == null)
                    {
                        continue;
                    }
                    if ((int)itemCfg["conf"]["pos"] == Const.EQP_POS_GUARD)
                    {
                        PlayerManager.Instance.AddFashionEquip(iid, equipinfo.tpid, true, (int)itemCfg["conf"]["pos"]);
                    }
                }
            }
        }
        // Cleared on every path that gets past the early returns, whether the look was shown or
        // deactivated.
        _isActiveEdu = false;
    }

    public void SetStateMvaction(string aid)
    {
        _state_mvaction = aid;
    }

    public bool IsMvaction()
    {
        return _state_mvaction != string.Empty;
    }

    public string GetStateMvaction()
    {
        return _state_mvaction;
    }

    /// <summary>
    /// Returns the id of the first state whose "mvaction" equals the current one, or 0 if none.
    /// Every stored state is expected to have a non-null desc.
    /// </summary>
    public uint GetStateMvactionStateID()
    {
        for(int i = 0; i < _selfStates.Count; ++i)
        {
            if (_selfStates[i].desc.ContainsKey("mvaction") && _state_mvaction.Equals((string)_selfStates[i].desc["mvaction"]))
            {
                return _selfStates[i].id;
            }
        }
        return 0;
    }
};

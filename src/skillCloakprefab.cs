/*
 * Shows one skill in a cloak slot as icon and name, with a grey state, and opens CloakTips for it
 * on click. Both SetData overloads store the id, initialise the BagItem made in Awake and load the
 * icon, so Awake must run before them.
 */
using UnityEngine;
using Cross;

public class skillCloakprefab : MonoBehaviour 
{
	public UISprite SkillSpite;
	public UISprite Skillframe;
	public UILabel SkillName;
    skillsInfo _skillinfo;
	BagItem bagitem;
	public uint id;
	/// <summary>
	/// Set by _setMlus and passed to CloakTips.Show on click.
	/// </summary>
	private bool isActiva;
	public void Awake()
	{
		// Created once per slot and reinitialised with the new id on each SetData.
		bagitem=BagItem.Create(BagItemType.Skill);
		
	}
	
	
		
	public void SetData(uint id)
	{
		this.id = id;
		
		bagitem.Init(id);
		string iconName = LoadConfigManager.svrSkillConfig.GetSkillIconName((int)id);
		if(!string.IsNullOrEmpty( iconName))
		{
			if(GUIManager.Instance != null)
			{
				GUIManager.Instance._LoadTexture(iconName,SkillSpite);
			}
		}
		
		Variant skill_conf = LoadConfigManager.svrSkillConfig.get_skill_conf((int)id);
		
		_setSkillName(id);
	}

    /// <summary>
    /// A null skill leaves the slot as it was.
    /// </summary>
    public void SetData(skillsInfo data)
    {
        if (data != null)
        {
            this._skillinfo = data;
            this.id = data.skid;

            bagitem.Init(id);
            string iconName = LoadConfigManager.svrSkillConfig.GetSkillIconName((int)data.skid);
            if (!string.IsNullOrEmpty(iconName))
            {
                if (GUIManager.Instance != null)
                {
                    GUIManager.Instance._LoadTexture(iconName, SkillSpite);
                }
            }

            Variant skill_conf = LoadConfigManager.svrSkillConfig.get_skill_conf((int)data.skid);

            this._setSkillName(data.skid);
        }
    }
    void _setSkillName(uint id)
    {
        if(SkillName != null)
        {
			string SkillNamestr=SystemManager.database.GetLanguagePark("skillName", id.ToString());
            SkillName.text = SkillNamestr;
        }
    }
    
    
    /// <summary>
    /// True shows normal colours and false greys the slot; the value is also kept for the click
    /// tooltip.
    /// </summary>
    public void _setMlus(bool grey)
    {
        this.isActiva = grey;
        if (grey)
        {
            this._setlearnEff(true);
        }
        else
        {
            this._setlearnEff(false, true);
        }
    }

    /// <summary>
    /// Shown means not grey; otherwise grey follows isGray, which _setMlus passes as true.
    /// </summary>
    void _setlearnEff(bool isshow,bool isGray = true)
    {
        if (isshow)
        {
            this.IsGrey(false);
        }
        else
        {
            this.IsGrey(isGray);
        }
    }
    public void IsGrey(bool flag)
    {
        if (flag)
        {
            SkillSpite.SetGray(true);
			Skillframe.SetGray(true);
        }
        else
        {
            SkillSpite.SetGray(false);
			Skillframe.SetGray(false);
        }
    }
    
    /// <summary>
    /// Shows bagitem as last initialised, so SetData must have run for the tooltip to match this
    /// slot.
    /// </summary>
    public void OnClickSkill()
    {
		CloakTips.Instance.Show(bagitem,true,isActiva);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
}

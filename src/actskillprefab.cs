/*
 * Shows one skill as an icon and name, greyed when the skill is not learned. A click opens the
 * skill tooltip with a sound.
 */
using UnityEngine;

public class actskillprefab : MonoBehaviour {

	
	public UISprite SkillSpite;
	public UISprite Skillframe;
	public UILabel SkillName;
	
	/// <summary>
	/// Stays true until an icon texture has actually loaded, which needs a non-empty icon name and
	/// a live GUIManager. Later SetData calls keep retrying until then and never reload afterwards.
	/// </summary>
	private bool _firstset= true;
	private skillsInfo curdata;
	
	public void SetData(skillsInfo data)
	{
		curdata = data;
        this._setSKspritename();
        this._setSkillName(SystemManager.database.GetLanguagePark("skillName", data.skid.ToString()));
		if(_firstset)
		{
			string iconName= LoadConfigManager.svrSkillConfig.GetSkillIconName((int)data.skid);
			if(!string.IsNullOrEmpty( iconName))
			{
				if(GUIManager.Instance != null)
				{
					GUIManager.Instance._LoadTexture(iconName,SkillSpite);
					_firstset = false;
				}
			}
		}
		// Grey state follows islearn on every call, even when the icon is not reloaded.
		if(!data.islearn)
		{
			IsGrey(true);
		}else {
			IsGrey(false);
		}
	}
	void _setSkillName(string txt)
	{
		if(SkillName != null)
		{
			SkillName.text = txt;
		}
	}
	void _setSKspritename()
	{
		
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
	public void OnClickSkill()
	{
		UIToolTipManager.Instance.ShowPad(true, curdata);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
	}
}

/*
 * Fills a skill tooltip with an icon, a title and a description. Show must set _isShow before it
 * calls SetPanel, which does nothing while _isShow is false; hiding skips the panel update.
 */
using UnityEngine;
using Cross;

public class tipsSkill:MonoBehaviour{
	
	public bool _isShow = false;
	
	public UISprite uispriteIcon;
	public UILabel uilabelTitle;
	public UILabel uiexplain;
	



	public void SetPanel(skillsInfo o){
		
		string SKILL_TIPS_CONTENT = SystemManager.database.GetLanguagePark("skill","skill_lvl_name");
		string SKILL_TIPS_TITLE = SystemManager.database.GetLanguagePark("skillName",o.skid.ToString());
		
		
		if(_isShow == false)
			return;
		
		if(_isShow == true){	
		
		// The icon atlas is assigned from the preloaded atlases only when none is set yet.
		if(uispriteIcon.atlas == null)
			uispriteIcon.atlas = GUIManager.Instance.GetPreloadedAtlas("AllIcon_Atlas");
			
		// Learned skills describe their current level; unlearned ones describe level 1 under the
		// next-skill label.
		if(o.islearn){
		uispriteIcon.spriteName = LoadConfigManager.svrSkillConfig.GetSkillIconName((int)o.skid);
		uilabelTitle.text = SKILL_TIPS_TITLE;
		uiexplain.text = SystemManager.database.GetLanguagePark("newpanel","curSkill") + UIUtility.GetContentSkill(o,(int)o.sklvl,null,true);
		}
		else{		
		
		uispriteIcon.spriteName = LoadConfigManager.svrSkillConfig.GetSkillIconName((int)o.skid);
		uilabelTitle.text = SKILL_TIPS_TITLE;
		uiexplain.text = SystemManager.database.GetLanguagePark("newpanel","nextSkill") + UIUtility.GetContentSkill(o,1,null,true);
		}		
		}
		}
		
		
		



	
	public void Show(skillsInfo o ,bool isShow){
		_isShow = isShow;
		if(isShow == true){
			this.SetPanel(o);			
			this.gameObject.SetActive(true);
		}
		else{
			this.gameObject.SetActive(false);
		}
	}
}

/*
 * Opens the tip panel for skill button 3 while that button is locked and the player is below level
 * 30. The panel's tipsSkill is filled with the button's skill info first.
 */
using UnityEngine;
public class skill3Tips : MonoBehaviour {
    public GameObject preImg;
    public UILabel labInCome;
    public GameObject tipPanel;
    tipsSkill tipskill;
	/// <summary>
	/// Caches the panel's tipsSkill component, which OnClickTip needs.
	/// </summary>
	void Awake (){
		tipskill = tipPanel.GetComponent<tipsSkill>();
	}
	public void OnClickTip()
	{
		if(preImg != null && preImg.activeSelf && labInCome != null && PlayerManager.characterInfo.level < 30 && PlayerSkillUseController.Instance.skillbutton3.skillbtnState == SKillBtnState.Locked)
		{
			tipskill.Show(PlayerSkillUseController.Instance.getSkillInfo(PlayerSkillUseController.Instance.skillbutton3),true);
			tipPanel.SetActive(true);
		}
	}
	public void OnCloseTipPanel()
	{
		tipPanel.SetActive(false);
	}
}

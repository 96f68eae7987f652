/*
 * Button handlers that open the team panel and create a team, or show the team tooltip panel
 * instead.
 */
using UnityEngine;

public class TeamShow : MonoBehaviour {
	
	public void CreatTeam(){
		GUIManager.Teampanel.ShowPad(true ,1);
		GUIManager.Teampanel.creatTeam();
		Pad_MainGUI.titleShow1 = 1;
	}
	
	void _yes ()
	{
		 GUIManager.Teampanel.ShowPad(true ,1); 
	}
		
	public void FindTeam(){
		UIToolTipManager.Instance.ShowTeamPanelTip();
	}
}

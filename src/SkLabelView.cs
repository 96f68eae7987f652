/*
 * Shows a tip panel for skill button 5 while it is locked. If the icon has no atlas yet,
 * "AllIcon_Atlas" is assigned first and the sprite is set to "sk_801".
 */
using UnityEngine;
public class SkLabelView : MonoBehaviour {
    public GameObject preImg;
    public UILabel labInCome;
    public GameObject tipPanel;
    public UISprite uispriteIcon;
	
	public void OnClickTip()
	{
		// Acts only when preImg exists and is active, labInCome is assigned and the button is
		// locked; otherwise the click does nothing.
		if(preImg != null )
		{
			if(preImg.activeSelf)
			{
				if(labInCome != null)
				{
					if(PlayerSkillUseController.Instance.skillbutton5.skillbtnState == SKillBtnState.Locked )
					{
						tipPanel.SetActive(true);
                        if (uispriteIcon.atlas == null)
                        {
                            uispriteIcon.atlas = GUIManager.Instance.GetPreloadedAtlas("AllIcon_Atlas");
                        }
                        uispriteIcon.spriteName = "sk_801";
					}
				}
			}
		}
	}
	public void OnCloseTipPanel()
	{
		tipPanel.SetActive(false);
	}
}

/*
 * Click handler for a skill panel entry. Awake publishes the latest instance through the static
 * Instance. Once LockImgSystem(true) marks it ready, clicks open SkillPanel page 4. Before that, a
 * click while skill button 4 is locked shows a tip panel with sprite "sk_19".
 */
using UnityEngine;

public class skillPiFengStr : MonoBehaviour {

	public GameObject lockImg;
    public UILabel lockLab;
    public GameObject TipPanel;
    public UISprite uispriteIcon;

    /// <summary>
    /// Set true by LockImgSystem or through IsReadyToset; it decides which branch OnClickPanel
    /// takes.
    /// </summary>
    private bool _isReadyToSet;
	
	public bool IsReadyToset { get { return _isReadyToSet; } set { _isReadyToSet = value; } }
	
	public static skillPiFengStr _instance;
	
	void Awake()
    {
        _instance = this;
    }
	
	public static skillPiFengStr Instance
    {
        get
        {
            return _instance;
        }
    }
	
	public void OnClickPanel()
	{
		if(IsReadyToset)
		{
			if(GUIManager.SkillPanel != null)
			{
				if(GUIManager.SkillPanel != null)
				{
					GUIManager.SkillPanel.OpenShowPad(true, 4);
				}
			}
		}else{
			if(PlayerSkillUseController.Instance.skillbutton4.skillbtnState == SKillBtnState.Locked )
			{
                TipPanel.SetActive(true);
                if (uispriteIcon.atlas == null)
                {
                    uispriteIcon.atlas = GUIManager.Instance.GetPreloadedAtlas("AllIcon_Atlas");
                }
                uispriteIcon.spriteName = "sk_19";
			}
		}
	}
    public void OnClosePanel()
    {
        TipPanel.SetActive(false);
    }
	/// <summary>
	/// Only true does anything, and only when both lockImg and lockLab are assigned. It shows
	/// lockImg with its sprite disabled and the "skill0" text, then marks the entry ready.
	/// </summary>
	public void LockImgSystem(bool bol)
	{
		if(bol)
		{
			if(lockImg != null)
			{
				if(lockLab != null)
				{
					lockImg.SetActive(true);
                    lockImg.GetComponent<UISprite>().enabled = false;
					lockLab.text = SystemManager.database.GetLanguagePark("newpanel","skill0");		
					this._isReadyToSet = true;
				}
			}
		}
	}
}

/*
 * Shows the player's rage skill tip. Awake sets a static handle other code reads through Instance.
 * OnClickPanel looks up the skill for the player's nobility level and career, loads its icon and
 * opens TipPanel, and OnClosePanel hides it again.
 */
using UnityEngine;

public class AngrySKillInfo : MonoBehaviour
{
    public GameObject lockImg;

    public UILabel lockLab;

    public GameObject TipPanel;

    public UISprite uispriteIcon;

    public static AngrySKillInfo _instance;

    public AngrySKillInfo()
    {
    }

    private void Awake()
    {
        AngrySKillInfo._instance = this;
    }

    public static AngrySKillInfo Instance
    {
        get
        {
            return AngrySKillInfo._instance;
        }
    }

    public void OnClickPanel()
    {
        // The rage skill id comes from nobility level plus career. When no icon name is configured
        // for that id, the panel stays closed.
        uint nobilityRageByPinfo = LoadConfigManager.svrGeneralConfig.GetNobilityRageByPinfo(PlayerManager.characterInfo.noblv, (uint)PlayerManager.characterInfo.carr);
        string skillIconName = LoadConfigManager.svrSkillConfig.GetSkillIconName((int)nobilityRageByPinfo);
        if (string.IsNullOrEmpty(skillIconName))
        {
            return;
        }
        if (GUIManager.Instance != null)
        {
            GUIManager.Instance._LoadTexture(skillIconName, this.uispriteIcon);
        }
        this.TipPanel.SetActive(true);
    }

    public void OnClosePanel()
    {
        this.TipPanel.SetActive(false);
    }

    public void LockImgSystem(bool bol)
    {
        // Only a true argument changes anything. The lock object is activated while its UISprite
        // is disabled, and the label gets localized text.
        if (bol && this.lockImg != null && this.lockLab != null)
        {
            this.lockImg.SetActive(true);
            this.lockImg.GetComponent<UISprite>().enabled = false;
            this.lockLab.text = SystemManager.database.GetLanguagePark("newpanel", "skill0");
        }
    }
}

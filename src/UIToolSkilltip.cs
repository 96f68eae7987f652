/*
 * Shows a skill tooltip with its icon, name and description, filled from a skillsInfo when Show(o,
 * true) is called. SetPanel fills nothing unless the public _isShow flag is already true; even
 * then, Show still activates the object. A learned skill is described at its current sklvl with
 * the curSkill prefix. An unlearned one is described at level 1 with the nextSkill prefix. The
 * icon atlas is taken from the preloaded icon atlas only when none is assigned.
 */
using UnityEngine;

public class UIToolSkilltip : MonoBehaviour
{

    public bool _isShow = false;
    public UISprite uispriteIcon;
    public UILabel uilabelTitle;
    public UILabel uiexplain;

    /// <summary>
    /// 加载面板
    /// </summary>
    public void SetPanel(skillsInfo o)
    {
        string skilv = SystemManager.database.GetLanguagePark("skill", "skill_lvl_name");
        string skname = SystemManager.database.GetLanguagePark("skillName", o.skid.ToString());
        // The name and level strings are looked up before this check, so they are read even when
        // nothing is filled.
        if (!_isShow)
        {
            return;
        }
        if (_isShow)
        {
            if (uispriteIcon.atlas == null)
            {
                uispriteIcon.atlas = GUIManager.Instance.GetPreloadedAtlas("AllIcon_Atlas");
            }
            if (o.islearn)
            {
                uispriteIcon.spriteName = LoadConfigManager.svrSkillConfig.GetSkillIconName((int)o.skid);
                uilabelTitle.text = skname;
                uiexplain.text = SystemManager.database.GetLanguagePark("newpanel","curSkill") + UIUtility.GetContentSkill(o, (int)(o.sklvl));
            }
            else
            {
                uispriteIcon.spriteName = LoadConfigManager.svrSkillConfig.GetSkillIconName((int)o.skid);
                uilabelTitle.text = skname;
                uiexplain.text = SystemManager.database.GetLanguagePark("newpanel", "nextSkill") + UIUtility.GetContentSkill(o, (int)1);
            }
            
        }
    }

    /// <summary>
    /// 显示隐藏
    /// </summary>
    /// <param name="isShow"></param>
    public void Show(skillsInfo o, bool isShow)
    {
        if (isShow == true)
        {
            SetPanel(o);
            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

   
}

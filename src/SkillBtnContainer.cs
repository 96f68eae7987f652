/*
 * Keeps one skill slot's state and widgets in step: SetSkill stores a skill id, marks the slot
 * Normal, shows its icon and hides the lock, while Clear returns the id to 0, marks it Locked,
 * hides the icon, shows the lock and blanks the name label.
 */
using System;
using UnityEngine;

/// <summary>
/// 技能按钮的状态
/// </summary>
public enum SKillBtnState
{
    Locked,     // 技能位上还没有技能（锁住）
    Normal,     // 技能位上有技能，可点
}

/// <summary>
/// 主界面技能区的一个技能位：按钮、图标、锁、名字标签，以及放在上面的技能
/// </summary>
[Serializable]
public class SkillBtnContainer
{
    /// <summary>技能位（0 普攻，1~5 技能，同 SkillTemplate.skillPos）</summary>
    public int index;
    public GameObject skillGo;
    public UISprite skillIcon;
    public GameObject lockGo;
    public UILabel skillLab;

    /// <summary>
    /// 0 is what Clear stores for an empty slot.
    /// </summary>
    public int skillId;
    public SKillBtnState skillbtnState = SKillBtnState.Locked;

    /// <summary>放上技能：显示图标，去掉锁</summary>
    public void SetSkill(int id)
    {
        skillId = id;
        skillbtnState = SKillBtnState.Normal;
        if (skillIcon != null)
        {
            // The icon name is looked up only when an icon sprite is assigned; with no GUIManager
            // instance the name is set directly as the sprite name instead of being loaded.
            string iconName = LoadConfigManager.svrSkillConfig.GetSkillIconName(id);
            if (GUIManager.Instance != null)
            {
                GUIManager.Instance._LoadTexture(iconName, skillIcon);
            }
            else
            {
                skillIcon.spriteName = iconName;
            }
            skillIcon.enabled = true;
        }
        if (lockGo != null)
        {
            lockGo.SetActive(false);
        }
    }

    /// <summary>清空技能位：锁住</summary>
    public void Clear()
    {
        skillId = 0;
        skillbtnState = SKillBtnState.Locked;
        if (skillIcon != null)
        {
            skillIcon.spriteName = string.Empty;
            skillIcon.enabled = false;
        }
        if (lockGo != null)
        {
            lockGo.SetActive(true);
        }
        if (skillLab != null)
        {
            skillLab.text = string.Empty;
        }
    }
}

/*
 * Shows the skills for the player's noblv and carr as icons in SkillList, then the name and
 * description of one selected skill. While _firstset is true, SetSkills fills skillid and the
 * icons. It then selects the first child. OnClickSkill reads skillid, so SetSkills must run before
 * any click.
 */
using System;
using UnityEngine;

public class TaitanSkillPage : MonoBehaviour
{
	public Transform SkillList;
	public UILabel SkillName;
	public UILabel SkillDesc;
	public GameObject[] Selects;

    private int[] skillid;

	private bool _firstset= true;
	public void SetSkills(Cross.Variant data)
    {
        if (_firstset)
        {
            skillid = LoadConfigManager.clientGeneralConfig.GetNobilitySkillID(PlayerManager.characterInfo.noblv,
                                                                   (uint)PlayerManager.characterInfo.carr);
            // Child i of SkillList pairs with skillid[i]. In each child, child 0 holds the icon
            // sprite and child 1 is hidden once an icon name is found.
            for (int i = 0; i < skillid.Length; i++)
            {
                string iconname = LoadConfigManager.svrSkillConfig.GetSkillIconName(skillid[i]);
                if (!string.IsNullOrEmpty(iconname) && GUIManager.Instance != null)
                {
                    UISprite sprite = SkillList.GetChild(i).GetChild(0).GetComponent<UISprite>();
                    GameObject go1 = SkillList.GetChild(i).GetChild(1).gameObject;
                    GUIManager.Instance._LoadTexture(iconname,
                                                     sprite);
                    sprite.SetGray(false);
                    go1.SetActive(false);
                    sprite.height = 80;
                    sprite.width = 80;
                }
			}
        }
		// Shows the first skill by default. This needs child 0's name to parse as 0.
		OnClickSkill(SkillList.GetChild(0).gameObject);
    }

    /// <summary>
    /// go.name must be a number that indexes both skillid and Selects. For example, the name "2"
    /// shows skillid[2]'s texts and activates only Selects[2].
    /// </summary>
    public void OnClickSkill(GameObject go)
    {
        string skillDesc = SystemManager.database.GetLanguagePark("skill", "skilldesc_" + skillid[Convert.ToInt32(go.name)]);
        string sname = SystemManager.database.GetLanguagePark("skillName", skillid[Convert.ToInt32(go.name)].ToString());
        SkillDesc.text = skillDesc;
        SkillName.text = sname;
            for (int i = 0; i < Selects.Length; i++)
            {
                Selects[i].SetActive((Convert.ToInt32(go.name) == i ? 1 : 0) == 1);
            }

    }
}

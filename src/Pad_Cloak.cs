/*
 * Lists appearance items, one per education config entry, and holds the model preview areas for
 * outfit, weapon and mount. Each time the pad is shown the list is rebuilt: every row gets its
 * item tpid, whether the character owns that education, and whether it is worn. Entries that are
 * not owned but whose item is in the bag are collected into CanActiveCloak. The content area is
 * shown only while CurrentItemIndex points at a row.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 坐骑/披风界面：时装、武器、坐骑三个模型预览区
/// </summary>
public class Pad_Cloak : PadBase
{
    /// <summary>属性显示顺序</summary>
    public static string[] _attsSortArr = new string[] { "atk_in_add", "def_in_add", "hp_in_add", "mp_add" };

    /// <summary>可激活（拥有的物品已满足激活条件）的外观 id</summary>
    public List<int> CanActiveCloak = new List<int>();
    /// <summary>列表里的各外观项</summary>
    public CloakItemScript[] CloakItem = new CloakItemScript[0];
    /// <summary>选中的项</summary>
    public int CurrentItemIndex = -1;
    /// <summary>选中项的内容区（属性、激活按钮）</summary>
    public GameObject contentRoot;

    /// <summary>外观项的模板（每个养成一项，生成在 itemGrid 下）</summary>
    public CloakItemScript itemTemplate;
    /// <summary>
    /// The parent of the generated rows; it is repositioned after each fill.
    /// </summary>
    public UIGrid itemGrid;

    /// <summary>
    /// Roots of the three preview areas; a GuiModelBag is added to each on first use.
    /// </summary>
    public Transform ModelParent;
    public Transform WeapenParent;
    public Transform RideParent;

    /// <summary>预览区上的模型展示（没有则加上）</summary>
    private static GuiModelBag Bag(Transform parent)
    {
        // The component is added only if missing, so repeated calls return the same bag.
        GuiModelBag bag = parent.GetComponent<GuiModelBag>();
        if (bag == null)
        {
            bag = parent.gameObject.AddComponent<GuiModelBag>();
        }
        return bag;
    }

    public GuiModelBag GetModelBag()
    {
        return Bag(ModelParent);
    }

    public GuiModelBag GetWeapenBag()
    {
        return Bag(WeapenParent);
    }

    public GuiModelBag GetRideBag()
    {
        return Bag(RideParent);
    }

    /// <summary>显示选中项的内容区</summary>
    public void InitCloakContent()
    {
        // Hidden when nothing is selected (-1) or the index is past the rows.
        NGUITools.SetActive(contentRoot, CurrentItemIndex >= 0 && CurrentItemIndex < CloakItem.Length);
    }

    public override void ShowPad(bool isShow)
    {
        base.ShowPad(isShow);
        if (isShow)
        {
            InitCloakItems();
        }
    }

    /// <summary>每个养成（svr_general education 表）一项：外观物品、是否已拥有（角色身上的该类养成）、是否穿戴；
    /// 未拥有而背包里有其外观物品的为可激活</summary>
    public void InitCloakItems()
    {
        Cross.Variant all = LoadConfigManager.svrGeneralConfig.GetAllEducationConf();
        RoleInfo role = PlayerManager.characterInfo;
        // Row objects are made to match the config count and indexed in config order.
        CloakItem = UIRows.Fill<CloakItemScript>(itemGrid.transform, itemTemplate.gameObject, all.Count).ToArray();
        // Rebuilt from scratch on every fill.
        CanActiveCloak.Clear();
        for (int i = 0; i < all.Count; i++)
        {
            int id = all[i]["id"]._int;
            // The tpid of the item for this education in the custom clothing group; a value of 0
            // or less means no item.
            int tpid = (int)LoadConfigManager.clientGeneralConfig.GetEduTpidNoChk(id, (long)Clth_group.Clth_group_custom);
            bool active;
            bool owned = OwnedEdu(role, all[i]["edu_tp"]._int, id, out active);
            // Can be activated only if not owned, the item exists, and the bag holds at least one.
            if (!owned && tpid > 0 && PlayerManager.bagPacks != null && PlayerManager.bagPacks.GetItemCount(tpid) > 0)
            {
                CanActiveCloak.Add(id);
            }
            // Back reference that the row uses to reach the pad.
            CloakItem[i].padCloak = this;
            CloakItem[i].InitCloakItem(tpid, id, owned, active);
        }
        // Repositioned after every row is filled.
        itemGrid.Reposition();
        InitCloakContent();
    }

    /// <summary>角色身上 edu_tp 类的养成是否为 id，active 为是否穿戴着</summary>
    private static bool OwnedEdu(RoleInfo role, int eduTp, int id, out bool active)
    {
        uint cur = 0;
        active = false;
        // Types 2 and below map to edu_equip and 3 to edu_weapon; the rest match the EducationData
        // constants, and the first matching branch wins.
        if (eduTp <= 2 && role.edu_equip != null) { cur = role.edu_equip.id; active = role.edu_equip.is_active; }
        else if (eduTp == 3 && role.edu_weapon != null) { cur = role.edu_weapon.id; active = role.edu_weapon.is_active; }
        else if (eduTp == EducationData.HORSE && role.edu_monster != null) { cur = role.edu_monster.id; active = role.edu_monster.is_active; }
        else if (eduTp == EducationData.PET && role.edu_pet != null) { cur = role.edu_pet.id; active = role.edu_pet.is_active; }
        else if (eduTp == EducationData.BAOBAO && role.edu_baobao != null) { cur = role.edu_baobao.id; active = role.edu_baobao.is_active; }
        // Worn counts only when the character's current education is this id.
        active = active && cur == id;
        // A current id of 0 means none, so it never counts as owned.
        return cur != 0 && cur == id;
    }

    public void ClosePad()
    {
        ShowPad(false);
    }
}

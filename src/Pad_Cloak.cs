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

    public Transform ModelParent;
    public Transform WeapenParent;
    public Transform RideParent;

    /// <summary>预览区上的模型展示（没有则加上）</summary>
    private static GuiModelBag Bag(Transform parent)
    {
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
        NGUITools.SetActive(contentRoot, CurrentItemIndex >= 0 && CurrentItemIndex < CloakItem.Length);
    }

    public void ClosePad()
    {
        ShowPad(false);
    }
}

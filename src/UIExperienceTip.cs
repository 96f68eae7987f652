/*
 * Drives the experience panel's two-step flow: claim page, then confirm page, then close. It also
 * keeps a label listing the item template ids that can still be bought.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 体验场：先领取（老虎页），再确认（熊猫页）；列出还可购买的体验物品，买过的移除
/// </summary>
public class UIExperienceTip : PadBase
{
    public GameObject BuyTigerPage;
    public GameObject ExperiencePandaPage;
    public UILabel itemsLabel;
    /// <summary>可购买的体验物品</summary>
    public List<int> items = new List<int>();

    /// <summary>领取：进入确认页</summary>
    public void OnClickGet()
    {
        NGUITools.SetActive(BuyTigerPage, false);
        NGUITools.SetActive(ExperiencePandaPage, true);
    }

    /// <summary>确认：关闭</summary>
    public void OnClickSure()
    {
        NGUITools.SetActive(ExperiencePandaPage, false);
        ShowPad(false);
    }

    /// <summary>物品 tpid 已买过：从可购买的物品中去掉</summary>
    public void _selectDeleteItem(int tpid)
    {
        // List.Remove drops only the first matching id. The label is then rebuilt from all
        // remaining ids, one item name per line.
        items.Remove(tpid);
        if (itemsLabel != null)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < items.Count; i++)
            {
                names.Add(SystemManager.database.GetLanguagePark("itemname", items[i].ToString()));
            }
            itemsLabel.text = string.Join("\n", names.ToArray());
        }
    }
}

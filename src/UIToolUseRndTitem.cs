/*
 * Lets the player pick one reward from a random-item package. InitPanel fills four slots from the
 * config's "itempkg" drop packages, showing entries gray and skipping those whose "attchk" fails
 * for the character. Clicking a slot ungrays it, shows its name and enables the Use button.
 * UseItemBtn then sends the item id with the chosen index, and disabling the panel resets both.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIToolUseRndTitem : MonoBehaviour
{

    public UILabel ItemName;
    public UILabel tips;
    public GuiBagItem[] Items;
    public UILabel[] ItemsName;
    public UIButton UseBtn;
    private int itemId = -1;
    private int SelectIndex = -1;
    void Start()
    {
        tips.text = SystemManager.database.GetLanguagePark("useRandom", "tips");
    }

    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }

    List<Cross.Variant> bkg = new List<Cross.Variant>();

    public void InitPanel(Cross.Variant conf, String itemName, int itemid)
    {
        itemId = itemid;
        gameObject.SetActive(true);
        ItemName.text = itemName;
        bkg = conf["itempkg"]._arr;
        UseBtn.isEnabled = false;
        for (int i = 0; i < 4; i++)
        {
            if (i < bkg.Count)
            {
                // Every passing entry in a package is written into the same slot, so the last one
                // wins.
                Cross.Variant bak = LoadConfigManager.clientGeneralConfig.GetDropItmpkg(bkg[i]["dpid"]._uint);
                if (bak != null)
                {
                    foreach (var tempItem in bak["itm"]._dct)
                    {
                        if (tempItem.ContainsKey("attchk"))
                        {
                            if (PlayerManager.chks.attchk(PlayerManager.characterInfo, tempItem))
                            {
                                Items[i].SetValue(tempItem["tpid"]._int);
                                Items[i].SetItemNum(tempItem["cnt"]._int);
                                Items[i].SetIconSpriteGray(true);
                                // Copies i so each click delegate keeps its own slot index instead
                                // of the loop variable's final value.
                                var tempIndex = i;
                                Items[i].ActionOnClick = delegate(GuiBagItem a)
                                {
                                    ClickItem(tempIndex);
                                };
                            }
                        }
                        else
                        {
                            Items[i].SetValue(tempItem["tpid"]._int);
                            Items[i].SetItemNum(tempItem["cnt"]._int);
                            Items[i].SetIconSpriteGray(true);
                            var tempIndex = i;
                            Items[i].ActionOnClick = delegate(GuiBagItem a)
                            {
                                ClickItem(tempIndex);
                            };
                        }
                    }
                }
            }
            else
            {
                // Slots past the number of packages are cleared.
                Items[i].SetValue((BagItem)null);
            }
            ItemsName[i].text = string.Empty;
        }
    }

    void ClickItem(int index)
    {
        if (bkg.Count > 0)
        {
            for (int i = 0; i < bkg.Count; i++)
            {
                // Only the clicked slot is ungrayed and named; the others are grayed with blank
                // names.
                Items[i].SetIconSpriteGray(index != i);
                ItemsName[i].text = index == i ? Items[i].bagItem.itemName : string.Empty;
            }
        }
        SelectIndex = index;
        UseBtn.isEnabled = true;
    }

    void OnDisable()
    {
        itemId = -1;
        SelectIndex = -1;
    }

    public void UseItemBtn()
    {
        // SelectIndex is -1 until a slot is clicked, and the Use button stays disabled until then.
        PlayerManager.bagPacks.UseItem((uint)itemId, SelectIndex);
        ClosePanel();
    }
}

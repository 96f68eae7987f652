/*
 * Drives the bag window. ShowPad sets the tab toggles, redraws the grid and opens or closes the
 * warehouse child; when hiding, it clears the remembered warehouse NPC. Update compares
 * BagPacks.version with the version last drawn, so any bag change triggers RefreshBag on the next
 * frame. RefreshBag creates cells only when more are needed, fills them in dictionary order, locks
 * empty cells past the opened count, and drops a selection whose item has left the bag. Clicking a
 * cell selects its item and shows its tooltip; the use and sell buttons act on that selection.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 背包界面：按页签（背包、仓库…）打开；从仓库 NPC 打开时记下 NPC。
/// 背包页按开启的格子数排出物品格子（背包内容变了就刷新），单击格子选中并弹出物品说明，
/// 选中的物品可以使用（随机礼包先选一项，一堆多个时选个数）、卖出；仓库页打开临时仓库。打开时上方显示货币。
/// </summary>
public class BagPad : PadBase
{
    /// <summary>背包页</summary>
    public const int TAB_BAG = 1;
    /// <summary>仓库页</summary>
    public const int TAB_WAREHOUSE = 2;

    public UIToggle[] tabs = new UIToggle[0];
    /// <summary>转职入口（转职开放后显示）</summary>
    public GameObject transBtn;
    /// <summary>打开仓库的 NPC（0 为不是从仓库 NPC 打开）</summary>
    public uint _wareHouseNpcId;

    public int currentTab = 1;

    /// <summary>背包格子的父节点</summary>
    public Transform itemList;
    /// <summary>已用格子/开启格子</summary>
    public UILabel countLab;
    /// <summary>选中的物品（单击格子）</summary>
    public BagItem selected;

    private GuiBagItem[] _cells = new GuiBagItem[0];
    private int _shownVersion = -1;

    public override void ShowPad(bool isShow, int type)
    {
        currentTab = type;
        base.ShowPad(isShow);
        if (isShow)
        {
            for (int i = 0; i < tabs.Length; i++)
            {
                if (tabs[i] != null)
                {
                    // Tabs are ordered from tab number 1, so type 2 turns on tabs[1] and turns
                    // every other tab off.
                    tabs[i].value = i == type - 1;
                }
            }
            RefreshBag();
            UIToolWareHouse wareHouse = GetComponentInChildren<UIToolWareHouse>(true);
            if (wareHouse != null)
            {
                wareHouse.Open(type == TAB_WAREHOUSE);
            }
        }
        else
        {
            _wareHouseNpcId = 0;
        }
    }

    /// <summary>转职入口按转职系统是否开放显示</summary>
    public void SetTransShow()
    {
        NGUITools.SetActive(transBtn, GUIManager.Instance.CheckSystemOpened("Transfer"));
    }

    void Update()
    {
        if (PlayerManager.bagPacks != null && PlayerManager.bagPacks.version != _shownVersion)
        {
            RefreshBag();
        }
    }

    /// <summary>按背包内容重排格子</summary>
    public void RefreshBag()
    {
        BagPacks bag = PlayerManager.bagPacks;
        if (bag == null)
        {
            return;
        }
        // The version is recorded before the itemList check, so a missing grid does not cause a
        // refresh every frame.
        _shownVersion = bag.version;
        if (itemList == null)
        {
            return;
        }
        // Also covers items beyond the opened count, e.g. 30 open slots and 32 items give 32
        // cells.
        int count = Mathf.Max((int)bag.bagOpenCount, bag.BagItemPackIndexs.Count);
        // Cells are rebuilt only when more are needed; with fewer items, the existing cells are
        // reused and the extras cleared.
        if (_cells.Length < count)
        {
            NGUITools.DestroyChildren(itemList);
            _cells = GuiBagItemTools.instance.CreateGuiBagItems(itemList, 5, 75f, count, 75f);
            for (int i = 0; i < _cells.Length; i++)
            {
                _cells[i].name = "item" + i;
                _cells[i].ActionOnClick = _onClickCell;
            }
        }
        List<BagItem> items = new List<BagItem>(bag.BagItemPackIndexs.Values);
        for (int i = 0; i < _cells.Length; i++)
        {
            _cells[i].SetValue(i < items.Count ? items[i] : null);
            // A cell is locked only when it is both beyond the opened count and empty.
            _cells[i].SetLock(i >= bag.bagOpenCount && i >= items.Count);
        }
        if (selected != null && selected.info != null && !bag.BagItemPackIndexs.ContainsKey(selected.info.id))
        {
            selected = null;
        }
        if (countLab != null)
        {
            // Shows used entries over opened slots, e.g. 12/30.
            countLab.text = items.Count + "/" + bag.bagOpenCount;
        }
    }

    private void _onClickCell(GuiBagItem cell)
    {
        selected = cell.bagItem;
        if (selected != null && UIToolTipManager.Instance != null)
        {
            UIToolTipManager.Instance.ShowPad(true, selected);
        }
    }

    /// <summary>使用选中的物品：随机礼包（配置有 itempkg）先选一项，一堆多个时选使用个数，否则直接使用</summary>
    public void OnClickUse()
    {
        if (selected == null || selected.info == null)
        {
            return;
        }
        Cross.Variant conf = selected.baseItemTemp != null && selected.baseItemTemp.ContainsKey("conf") ? selected.baseItemTemp["conf"] : null;
        // A config with itempkg opens the pick-one panel. Otherwise a stack larger than 1 opens
        // the batch-count tip, and a single item is used directly.
        if (conf != null && conf.ContainsKey("itempkg"))
        {
            UIToolTipManager.Instance.ToolUseRndTitem.InitPanel(conf, selected.itemName, (int)selected.info.id);
        }
        else if (selected.info.cnt > 1)
        {
            UIToolTipManager.Instance.ToolBatchUseTip.Show(selected, true);
        }
        else
        {
            PlayerManager.bagPacks.user_Item(selected);
        }
    }

    /// <summary>把选中的物品卖给商店</summary>
    public void OnClickSell()
    {
        if (selected != null && selected.info != null)
        {
            // Sold by server item id, so the exact stack selected is the one sent.
            GameDataManager.itemData.sell_item(selected.info.id);
        }
    }

    /// <summary>仓库页签</summary>
    public void OnClickWareHouse()
    {
        ShowPad(true, TAB_WAREHOUSE);
    }

    public void ClosePad()
    {
        ShowPad(false, currentTab);
    }
}

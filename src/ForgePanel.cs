/*
 * Runs the equipment forging window: six pages that share three item lists on the left and one
 * current selection. Filling a list records which ItemInfo each cell shows in itemOfGui. It also
 * binds each cell's click to a handler picked from the current page, so the lists must be refilled
 * whenever the page changes. A click sets curItem, and RefreshPage redraws whichever page is
 * active. Forge results from the server are matched to an item by instance id, written into that
 * ItemInfo field by field, and then the cells and the page are redrawn.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 装备打造：强化、镶嵌、洗练、传承、灵魂页
/// 页签：0 强化、1 镶嵌、2 附加、3 宠物转换、4 附魂（灵魂）、5 魂回收。
/// 左侧三个列表：1 身上的装备、2 背包里的装备、3 材料（背包里的非装备物品）。
/// eqp_* / embed_stone / open_slot / FlagexEquip 等为服务器下发的打造结果（msg_eqp_forge_*，值为 -1 的项未下发），写回装备后刷新本页。
/// </summary>
public class ForgePanel : TabPad
{
    public const int PageStrengthen = 0;
    public const int PageInlay = 1;
    public const int PageAttached = 2;
    public const int PagePetChange = 3;
    public const int PageAttSoul = 4;
    public const int PageRecoverySoul = 5;

    public GuiBagItem templateBg;
    public GameObject TogglesObj;
    public UIGrid ToggleGrid;
    public UIToggle toggleBtnInlay;
    public UIToggle toggleBtnAttached;
    public UIToggle toggleBtnStrengthen;
    public UIToggle toggleBtnPetChange;
    public UIToggle toggleBtnEquipmentAttSoul;
    public GameObject PanelStrengthen;
    public GameObject PanelInlay;
    public GameObject PanelAttached;
    public GameObject PanelPetChange;
    public GameObject PanelEquipmentAttSoul;
    public GameObject PanelEecoverySoul;
    public Transform tfList1BagItems;
    public Transform tfList2BagItems;
    public Transform tfList3BagItems;
    public List<GuiBagItem> gbisBagItem1 = new List<GuiBagItem>();
    public List<GuiBagItem> gbisBagItem2 = new List<GuiBagItem>();
    public List<GuiBagItem> gbisBagItem3 = new List<GuiBagItem>();
    public Transform tfTween1;
    public Transform tfTween2;
    public Transform tfTween3;
    public Transform tfTitleTween1;
    public Transform tfTitleTween2;
    public Transform tfTitleTween3;
    public Transform TF1;
    public Transform TF2;
    public Transform TF3;
    public UIScrollView usv1;
    public UIScrollView usv2;
    public UIScrollView usv3;
    public UILabel labTitle;
    public UILabel labList1Name;
    public UILabel labList2Name;
    public UILabel labList3Name;
    public Transform tfTopItem;
    public UIGrid Table;
    public UITexture MainTexture;
    // 强化
    public GameObject goStrenLevelUp;
    public GameObject goStrenStars;
    public GameObject StarEffect;
    public GameObject ForgeEffect;
    public GameObject goStrenAttChange;
    public GameObject goStrenNeed;
    public UILabel labStrenCoinNum;
    public UILabel labStrenRate;
    public UILabel StrenItemName;
    public UILabel StrenItemScore;
    public GuiBagItem StrengIcon;
    public GameObject ismax;
    public GameObject notmax;
    // 镶嵌
    public Transform tfStones;
    public UILabel labOperate;
    public UILabel StoneItemName;
    public UILabel StoneItemScore;
    public GameObject goToTips;
    public Transform panlPos;
    public Transform AttList;
    public GuiBagItem InlayIcon;
    public GameObject InlayEffect;
    // 附加
    public UILabel labLevelFrom;
    public UILabel labLevelTo;
    public UILabel labAttDes;
    public UILabel labAttDesSp;
    public UILabel labAttDesEffSp;
    public UILabel labAttDesEff;
    public UILabel labAttDes1;
    public UILabel labAttFrom;
    public UILabel labAttTo;
    public GameObject goNeed;
    public UILabel labCoinNum;
    public UILabel labRateNum;
    public UILabel AspItemName;
    public UILabel AspItemScore;
    // 宠物转换
    public Transform tfPetAtts;
    public Transform tfPetNeed;
    public UILabel labPetCoinNum;
    public UILabel labPetRateNum;
    public UILabel PetItemName;
    public UILabel PetItemScore;
    // 附魂
    public UILabel labAttSoulLevelFrom;
    public UILabel labAttSoulLevelTo;
    public UISlider sliderCurrentSoulValue;
    public UILabel labSoulAttFrom;
    public UILabel labSoulAttTo;
    public UILabel labSoulCost;
    public UILabel labSoulOwn;
    public UILabel SoulItemName;
    public UILabel SoulItemScore;
    public GuiBagItem SoulIcon;
    // 魂回收
    public UILabel labReSoulLevelFrom;
    public UILabel labReSoulLevelTo;
    public UISlider sliderCurrentReSoulValue;
    public UILabel labReSoulAttFrom;
    public UILabel labReSoulAttTo;
    public UILabel labReSoulNum;
    public UILabel labReSoulOwn;
    public TitleShow _titleShow;
    public UILabel ReSoulItemName;
    public UILabel ReSoulItemScore;
    public GameObject PetModel;
    // 打造结果的特效页（左右箭头翻页）
    public GameObject[] forgTemps = new GameObject[0];
    public GameObject effGo;

    /// <summary>当前选中的装备</summary>
    private ItemInfo curItem;
    /// <summary>选中的材料（附魂/魂回收用）</summary>
    private ItemInfo curMaterial;
    /// <summary>镶嵌页选中的孔（0..3）</summary>
    private int curStone = -1;
    private int effIndex;
    /// <summary>
    /// Maps each visible list cell to the item it shows. Cells that are cleared or hidden are
    /// removed from it, so a click on a stale cell resolves to null.
    /// </summary>
    private readonly Dictionary<GuiBagItem, ItemInfo> itemOfGui = new Dictionary<GuiBagItem, ItemInfo>();

    /// <summary>
    /// The array indices match the Page constants. There are five toggles but six pages, so the
    /// recovery-soul page (5) has no tab of its own.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        tabs = new UIToggle[] { toggleBtnStrengthen, toggleBtnInlay, toggleBtnAttached, toggleBtnPetChange, toggleBtnEquipmentAttSoul };
        pages = new GameObject[] { PanelStrengthen, PanelInlay, PanelAttached, PanelPetChange, PanelEquipmentAttSoul, PanelEecoverySoul };
    }

    #region 列表

    /// <summary>
    /// Can also be run from the component's context menu in the editor. It destroys all three
    /// lists' cells and builds them again from the current bag.
    /// </summary>
    [ContextMenu("creatBag")]
    public void creatBag()
    {
        ClearList(tfList1BagItems, gbisBagItem1);
        ClearList(tfList2BagItems, gbisBagItem2);
        ClearList(tfList3BagItems, gbisBagItem3);
        UpdateBagItems();
    }

    /// <summary>
    /// The cells' mappings are removed before the cells are destroyed, so itemOfGui never holds
    /// destroyed cells.
    /// </summary>
    private void ClearList(Transform tf, List<GuiBagItem> gbis)
    {
        for (int i = 0; i < gbis.Count; i++)
        {
            itemOfGui.Remove(gbis[i]);
        }
        gbis.Clear();
        if (tf != null)
        {
            NGUITools.DestroyChildren(tf);
        }
    }

    /// <summary>在 tf 下按模板生成 column 个格子，横向间距 width</summary>
    public GuiBagItem[] CreateGuiBagItems(Transform tf, int column, float width)
    {
        // Each clone is initialised with Maincreat and starts with an empty icon. Callers fill it
        // in afterwards.
        GuiBagItem[] m_GuiBagItems = new GuiBagItem[column];
        Vector3 v = Vector3.zero;
        for (int i = 0; i < column; i++)
        {
            GameObject g = Instantiate(templateBg.gameObject) as GameObject;
            g.SetActive(true);
            g.transform.parent = tf;
            v.x = width * i;
            g.transform.localPosition = v;
            g.transform.localScale = Vector3.one;
            GuiBagItem gbi = g.GetComponent<GuiBagItem>();
            gbi.Maincreat();
            gbi.SetIcon(string.Empty);
            m_GuiBagItems[i] = gbi;
        }
        return m_GuiBagItems;
    }

    /// <summary>身上的装备</summary>
    private List<ItemInfo> BodyEquips()
    {
        List<ItemInfo> list = new List<ItemInfo>();
        if (PlayerManager.bagPacks != null)
        {
            foreach (KeyValuePair<uint, EquipmentItem> kv in PlayerManager.bagPacks.EquipmentPackIndexs)
            {
                if (kv.Value != null && kv.Value.info != null)
                {
                    list.Add(kv.Value.info);
                }
            }
        }
        return list;
    }

    /// <summary>背包里的物品：isEquip 为 true 取装备，否则取材料</summary>
    private List<ItemInfo> BagItems(bool isEquip)
    {
        List<ItemInfo> list = new List<ItemInfo>();
        if (PlayerManager.bagPacks != null)
        {
            foreach (KeyValuePair<uint, BagItem> kv in PlayerManager.bagPacks.BagItemPackIndexs)
            {
                ItemInfo info = kv.Value == null ? null : kv.Value.data;
                // An item counts as equipment when the item config gives its template a positive
                // equip position. Everything else goes to the materials list.
                if (info != null && (LoadConfigManager.svrItemConfig.getEqpPosByTpid(info.tpid) > 0) == isEquip)
                {
                    list.Add(info);
                }
            }
        }
        return list;
    }

    /// <summary>列表格子数与物品数一致，逐个显示物品，点击按列表与页签分派</summary>
    private void FillList(Transform tf, List<GuiBagItem> gbis, List<ItemInfo> items, int listNo)
    {
        // Cells are only ever added, never destroyed here. When a list shrinks, the surplus cells
        // are hidden and unmapped so they can be reused later.
        if (tf == null || templateBg == null)
        {
            return;
        }
        if (gbis.Count < items.Count)
        {
            GuiBagItem[] more = CreateGuiBagItems(tf, items.Count - gbis.Count, 0);
            gbis.AddRange(more);
        }
        for (int i = 0; i < gbis.Count; i++)
        {
            GuiBagItem gbi = gbis[i];
            // Cells are stacked 90 units apart downwards. This replaces whatever x spacing
            // CreateGuiBagItems gave them.
            gbi.transform.localPosition = new Vector3(0, -i * 90f, 0);
            if (i < items.Count)
            {
                gbi.gameObject.SetActive(true);
                gbi.SetValue((int)items[i].tpid);
                gbi.SetItemNum((int)items[i].cnt);
                itemOfGui[gbi] = items[i];
                // The handler is bound when the list is filled, using the page that is current at
                // that moment.
                gbi.ActionOnClick = ClickActionOf(listNo);
            }
            else
            {
                itemOfGui.Remove(gbi);
                gbi.gameObject.SetActive(false);
            }
        }
    }

    private System.Action<GuiBagItem> ClickActionOf(int listNo)
    {
        // List 3 means different things per page. On the attached and pet pages it only sets
        // curMaterial. On the soul page it selects the soul material. On the inlay, strengthen and
        // recovery pages it falls through to the list-2 handler.
        switch (currentTab)
        {
            case PageInlay:
                return listNo == 1 ? (System.Action<GuiBagItem>)OnClickInlayBagItems1 : OnClickInlayBagItems2;
            case PageAttached:
                return listNo == 3 ? (System.Action<GuiBagItem>)(g => curMaterial = ItemOf(g)) : listNo == 1 ? (System.Action<GuiBagItem>)OnClickAttachedBagItems1 : OnClickAttachedBagItems2;
            case PagePetChange:
                return listNo == 3 ? (System.Action<GuiBagItem>)(g => curMaterial = ItemOf(g)) : listNo == 1 ? (System.Action<GuiBagItem>)OnClickPetBagItems1 : OnClickPetBagItems2;
            case PageAttSoul:
                return listNo == 3 ? (System.Action<GuiBagItem>)OnClickFHItem : listNo == 1 ? (System.Action<GuiBagItem>)OnClickEquipmentAttSoulBagItems1 : OnClickEquipmentAttSoulBagItems2;
            case PageRecoverySoul:
                return listNo == 1 ? (System.Action<GuiBagItem>)OnClickEecoverySoulBagItems1 : OnClickRecoverySoulBagItems2;
            default:
                return listNo == 1 ? (System.Action<GuiBagItem>)OnClickStrengthenBagItems1 : OnClickStrengthenBagItems2;
        }
    }

    private ItemInfo ItemOf(GuiBagItem gbi)
    {
        ItemInfo info;
        return gbi != null && itemOfGui.TryGetValue(gbi, out info) ? info : null;
    }

    /// <summary>身上或背包里 id 的物品</summary>
    private ItemInfo FindItem(uint id)
    {
        // Every call rebuilds the full list of items on the body, bag equipment and bag materials,
        // and returns the first item whose instance id matches, or null.
        List<ItemInfo> all = BodyEquips();
        all.AddRange(BagItems(true));
        all.AddRange(BagItems(false));
        for (int i = 0; i < all.Count; i++)
        {
            if (all[i].id == id)
            {
                return all[i];
            }
        }
        return null;
    }

    /// <summary>背包里的装备（列表2）</summary>
    public void SetBbisBagItem2()
    {
        FillList(tfList2BagItems, gbisBagItem2, BagItems(true), 2);
    }

    /// <summary>重建三个列表</summary>
    public void UpdateBagItems()
    {
        FillList(tfList1BagItems, gbisBagItem1, BodyEquips(), 1);
        SetBbisBagItem2();
        UpdateAttSoulMaterial();
        if (Table != null)
        {
            Table.Reposition();
        }
    }

    /// <summary>材料列表（列表3）</summary>
    public void UpdateAttSoulMaterial()
    {
        FillList(tfList3BagItems, gbisBagItem3, BagItems(false), 3);
        if (curMaterial != null && labSoulOwn != null)
        {
            // Shows the total count the bag holds of the selected material's template, not the
            // stack size of that one item.
            labSoulOwn.text = PlayerManager.bagPacks.GetItemCount((int)curMaterial.tpid).ToString();
        }
    }

    /// <summary>背包新增物品</summary>
    public void AddBagItemForBagItemPack(BagItem item)
    {
        if (item != null && IsShow())
        {
            UpdateBagItems();
        }
    }

    /// <summary>物品离开背包：选中的是它时清空选择</summary>
    public void RemoveBagItem(uint id)
    {
        // Dropping the selection first lets the page be redrawn empty before the lists are
        // rebuilt.
        if (curItem != null && curItem.id == id)
        {
            curItem = null;
            RefreshPage();
        }
        if (curMaterial != null && curMaterial.id == id)
        {
            curMaterial = null;
        }
        if (IsShow())
        {
            UpdateBagItems();
        }
    }

    /// <summary>装备等级变了：刷新显示它的格子与本页</summary>
    public void UpdateEquipItemLevel(uint id)
    {
        // Every cell showing this instance redraws its icon from the template, since forging may
        // have changed its look.
        foreach (KeyValuePair<GuiBagItem, ItemInfo> kv in itemOfGui)
        {
            if (kv.Value.id == id)
            {
                kv.Key.SetValue((int)kv.Value.tpid);
            }
        }
        if (curItem != null && curItem.id == id)
        {
            RefreshPage();
        }
    }

    #endregion

    #region 页签与列表展开

    /// <summary>
    /// type is used as the page index, so opening the panel always starts on that page with nothing
    /// selected.
    /// </summary>
    public override void ShowPad(bool isShow, int type)
    {
        base.ShowPad(isShow, type);
        if (isShow)
        {
            SwitchToggle(type);
        }
    }

    /// <summary>切到第 index 页：清空选择，重建列表</summary>
    public void SwitchToggle(int index)
    {
        // Switching pages clears the equipment, material and stone selection. The lists are
        // rebuilt so their clicks bind to the new page's handlers.
        SelectTab(index);
        curItem = null;
        curMaterial = null;
        curStone = -1;
        // Page 5 has no tab, so opening it leaves the previous title in place.
        if (labTitle != null && index < tabs.Length && tabs[index] != null)
        {
            UILabel lab = tabs[index].GetComponentInChildren<UILabel>();
            if (lab != null)
            {
                labTitle.text = lab.text;
            }
        }
        if (index == PageAttached)
        {
            SetAttachedPanelDefault();
        }
        UpdateBagItems();
        RefreshPage();
    }

    public void OnClickClose(GameObject go)
    {
        CloseEffPanle();
        CloseGotoTips();
        ShowPad(false);
    }

    private void ToggleList(Transform tf)
    {
        if (tf != null)
        {
            NGUITools.SetActive(tf.gameObject, !tf.gameObject.activeSelf);
        }
    }

    private void ListOpened(UIScrollView usv)
    {
        if (Table != null)
        {
            Table.Reposition();
        }
        if (usv != null)
        {
            usv.ResetPosition();
        }
    }

    public void OnTween1Finished() { ListOpened(usv1); }
    public void OnTween2Finished() { ListOpened(usv2); }
    public void OnTween3Finished() { ListOpened(usv3); }

    /// <summary>点列表标题：展开或收起列表</summary>
    public void OnTween1Clicked(GameObject go) { ToggleList(TF1); OnTween1Finished(); }
    public void OnTween2Clicked(GameObject go) { ToggleList(TF2); OnTween2Finished(); }
    public void OnTween3Clicked(GameObject go) { ToggleList(TF3); OnTween3Finished(); }

    /// <summary>本页说明</summary>
    public void OnClickBtnRemark(GameObject go)
    {
        // The inlay page shows its operation text as help. Every other page shows its title.
        UIToolTipManager.Instance.ShowHelpTip(labOperate != null && currentTab == PageInlay ? labOperate.text : (labTitle != null ? labTitle.text : string.Empty));
    }

    /// <summary>带着选中的装备去强化 / 镶嵌 / 附魂页</summary>
    public void OnClickChainStrengthen(GameObject go) { ChainTo(PageStrengthen); }
    public void OnClickChainInlay(GameObject go) { ChainTo(PageInlay); }
    public void OnClickChainSoul(GameObject go) { ChainTo(PageAttSoul); }

    private void ChainTo(int page)
    {
        // SwitchToggle clears curItem, so the selection is saved first and put back afterwards.
        // The same equipment then appears on the new page.
        ItemInfo item = curItem;
        SwitchToggle(page);
        curItem = item;
        RefreshPage();
    }

    private void RefreshPage()
    {
        switch (currentTab)
        {
            case PageStrengthen: SetStrengthenPanelByBageItem(curItem); break;
            case PageInlay: SetInlayPanelByBageItem(curItem); break;
            case PageAttached: SetAttachedPanelByBageItem(curItem); break;
            case PagePetChange: SetPetPanelByBageItem(curItem); break;
            case PageAttSoul: SetEquipmentAttSoulPanelByBageItem(curItem); break;
            case PageRecoverySoul: SetRecoverySoulPanelByBageItem(curItem); break;
        }
    }

    private static string ItemName(ItemInfo item)
    {
        return item == null ? string.Empty : SystemManager.database.GetLanguagePark("itemname", item.tpid.ToString());
    }

    private static void SetText(UILabel lab, string text)
    {
        if (lab != null)
        {
            lab.text = text;
        }
    }

    private static void SetIcon(GuiBagItem icon, ItemInfo item)
    {
        if (icon == null)
        {
            return;
        }
        if (item == null)
        {
            icon.SetIcon(string.Empty);
        }
        else
        {
            icon.SetValue((int)item.tpid);
        }
    }

    /// <summary>打造请求：首版代码里没有这些打造请求的消息（只有结果 msg_eqp_forge_*），发不出时报错</summary>
    private void SendForgeOp(string op, ItemInfo item)
    {
        Debug.LogError("ForgePanel: no request message for " + op + " (item " + item.id + ")");
    }

    /// <summary>没选装备时提示，返回是否已选</summary>
    private bool CheckSelected()
    {
        // Shows the page's operation text as a centered pop-up and reports false when nothing is
        // selected. Most forge buttons check this first.
        if (curItem == null)
        {
            UIToolTipManager.Instance.ShowPopTipMessage(labOperate != null ? labOperate.text : string.Empty, PopTipMsgType.SYSMSG_TYPE_CENTER3);
            return false;
        }
        return true;
    }

    #endregion

    #region 强化

    public void OnClickStrengthenBagItems1(GuiBagItem item) { SetStrengthenPanelByBageItem(ItemOf(item)); }
    public void OnClickStrengthenBagItems2(GuiBagItem item) { SetStrengthenPanelByBageItem(ItemOf(item)); }

    public void OnClickStrengthen(GameObject go)
    {
        if (CheckSelected())
        {
            // The op name matches the server result handler of the same name further down.
            SendForgeOp("eqp_forge", curItem);
        }
    }

    /// <summary>连续强化</summary>
    public void OnClickStrengPlusToM(GameObject go)
    {
        if (CheckSelected())
        {
            SendForgeOp("eqp_super_forge", curItem);
        }
    }

    public void SetStrengthenPanelByBageItem(ItemInfo item)
    {
        curItem = item;
        SetIcon(StrengIcon, item);
        SetStrengthenText();
    }

    /// <summary>强化页文字：名字与当前、下一强化等级</summary>
    public void SetStrengthenText()
    {
        bool has = curItem != null;
        NGUITools.SetActive(goStrenLevelUp, has);
        NGUITools.SetActive(goStrenNeed, has);
        // With flvl 5, the name reads "+5", and the level labels show 5 going to 6. Without a
        // selection all three labels are blanked.
        SetText(StrenItemName, has ? ItemName(curItem) + " +" + curItem.flvl : string.Empty);
        SetText(labLevelFrom, has ? curItem.flvl.ToString() : string.Empty);
        SetText(labLevelTo, has ? (curItem.flvl + 1).ToString() : string.Empty);
    }

    /// <summary>放回强化中的装备</summary>
    public void PutStrengthenEquipmentInBag()
    {
        SetStrengthenPanelByBageItem(null);
    }

    #endregion

    #region 镶嵌

    public void OnClickInlayBagItems1(GuiBagItem item) { SetInlayPanelByBageItem(ItemOf(item)); }
    public void OnClickInlayBagItems2(GuiBagItem item) { SetInlayPanelByBageItem(ItemOf(item)); }

    /// <summary>开孔：先确认</summary>
    public void OnClickInlayPlus(GameObject go)
    {
        if (CheckSelected())
        {
            // Asks for confirmation first. OnOpenSlotSure runs only if the dialog is accepted, and
            // it checks the selection again at that point.
            UIToolTipManager.Instance.ShowDialogTip(labOperate != null ? labOperate.text : string.Empty, OnOpenSlotSure, null);
        }
    }

    /// <summary>去合成宝石</summary>
    public void OnClickHc(GameObject go)
    {
        CloseGotoTips();
        ShowPad(false);
        GUIManager.ComposePanel.ShowPad(true);
    }

    /// <summary>去副本打宝石</summary>
    public void OnClickDbBoss(GameObject go)
    {
        CloseGotoTips();
        ShowPad(false);
        GUIManager.pad_CopyMap.ShowPad(true);
    }

    public void SetInlayPanelByBageItem(ItemInfo item)
    {
        curItem = item;
        // Changing the equipment also clears the selected stone slot.
        curStone = -1;
        SetIcon(InlayIcon, item);
        SetText(StoneItemName, ItemName(item));
        WhenEquipStoneChange();
    }

    public void PutInlayEquipmentInBag()
    {
        SetInlayPanelByBageItem(null);
    }

    /// <summary>第 idx 孔是否镶了宝石</summary>
    public bool hasStn(int idx)
    {
        return StoneAt(idx) != null;
    }

    /// <summary>
    /// Slots are matched by the stone's own idx, not by its position in the list. A stone list with
    /// gaps still maps slot 2 to the stone whose idx is 2.
    /// </summary>
    private StoneInfo StoneAt(int idx)
    {
        if (curItem == null || curItem.stn == null)
        {
            return null;
        }
        for (int i = 0; i < curItem.stn.Count; i++)
        {
            if (curItem.stn[i] != null && curItem.stn[i].idx == idx)
            {
                return curItem.stn[i];
            }
        }
        return null;
    }

    private void SelectStone(int idx)
    {
        if (!CheckSelected())
        {
            return;
        }
        curStone = idx;
        StoneInfo stn = StoneAt(idx);
        SetText(StoneItemScore, stn == null ? string.Empty : SystemManager.database.GetLanguagePark("itemname", stn.tpid.ToString()));
        // The go-to tips for obtaining stones appear only when the chosen slot is empty.
        NGUITools.SetActive(goToTips, stn == null);
    }

    public void OnClickStone0(GameObject go) { SelectStone(0); }
    public void OnClickStone1(GameObject go) { SelectStone(1); }
    public void OnClickStone2(GameObject go) { SelectStone(2); }
    public void OnClickStone3(GameObject go) { SelectStone(3); }

    /// <summary>镶上或换下选中孔的宝石</summary>
    public void OnClickBtnChange(GameObject go)
    {
        // Needs both a selected equipment and a chosen slot, which is set by the OnClickStone
        // handlers.
        if (CheckSelected() && curStone >= 0)
        {
            SendForgeOp("embed_stone", curItem);
        }
    }

    public void OnOpenSlotSure()
    {
        if (curItem != null)
        {
            SendForgeOp("open_slot", curItem);
        }
    }

    /// <summary>孔上的宝石变了：各孔显示宝石</summary>
    public void WhenEquipStoneChange()
    {
        if (tfStones == null)
        {
            return;
        }
        // Child i of tfStones shows slot i. Children without a GuiBagItem are skipped.
        for (int i = 0; i < tfStones.childCount; i++)
        {
            GuiBagItem gbi = tfStones.GetChild(i).GetComponent<GuiBagItem>();
            StoneInfo stn = StoneAt(i);
            if (gbi != null)
            {
                if (stn == null)
                {
                    gbi.SetIcon(string.Empty);
                }
                else
                {
                    gbi.SetValue((int)stn.tpid);
                }
            }
        }
    }

    public void CloseGotoTips()
    {
        NGUITools.SetActive(goToTips, false);
    }

    #endregion

    #region 附加

    public void SetAttachedPanelDefault()
    {
        SetText(AspItemName, string.Empty);
        SetText(labAttFrom, string.Empty);
        SetText(labAttTo, string.Empty);
        SetText(labAttDes, string.Empty);
        NGUITools.SetActive(goNeed, false);
    }

    public void OnClickAttachedBagItems1(GuiBagItem item) { SetAttachedPanelByBageItem(ItemOf(item)); }
    public void OnClickAttachedBagItems2(GuiBagItem item) { SetAttachedPanelByBageItem(ItemOf(item)); }

    /// <summary>附加页：名字与附加属性等级（当前、下一级）</summary>
    public void SetAttachedPanelByBageItem(ItemInfo item)
    {
        curItem = item;
        if (item == null)
        {
            SetAttachedPanelDefault();
            return;
        }
        SetText(AspItemName, ItemName(item));
        NGUITools.SetActive(goNeed, true);
        WhenEquipAttachedChange();
    }

    /// <summary>买附加要的材料（材料列表里选中的）</summary>
    public void OnClickBuyAttachedNeedItem(GameObject go)
    {
        if (curMaterial != null)
        {
            // Buys one of the material selected in list 3. Nothing happens when no material is
            // selected.
            PlayerManager.bagPacks.BuyItemNormal(0, curMaterial.tpid, 1, 0, -1);
        }
    }

    public void OnClickBtnAttached(GameObject go)
    {
        if (CheckSelected())
        {
            SendForgeOp("eqp_adhere", curItem);
        }
    }

    /// <summary>去掉附加属性：先确认</summary>
    public void OnClickRemoveAttached(GameObject go)
    {
        // Only offered when the equipment actually has an attached attribute. The removal goes
        // through a confirmation dialog.
        if (CheckSelected() && curItem.addition_att != null)
        {
            UIToolTipManager.Instance.ShowDialogTip(labAttDes != null ? labAttDes.text : string.Empty, OnRemoveAttachedSure, null);
        }
    }

    public void OnRemoveAttachedSure()
    {
        if (curItem != null)
        {
            SendForgeOp("eqp_adhere_del", curItem);
        }
    }

    /// <summary>附加属性变了</summary>
    public void WhenEquipAttachedChange()
    {
        if (curItem == null)
        {
            return;
        }
        AdditionAttInfo att = curItem.addition_att;
        SetText(labAttFrom, att == null ? "0" : att.att_lvl.ToString());
        // With no attached attribute, this shows level 0 going to 1. With att_lvl 3, it shows 3
        // going to 4.
        SetText(labAttTo, att == null ? "1" : (att.att_lvl + 1).ToString());
    }

    #endregion

    #region 宠物转换

    public void OnClickPetBagItems1(GuiBagItem item) { SetPetPanelByBageItem(ItemOf(item)); }
    public void OnClickPetBagItems2(GuiBagItem item) { SetPetPanelByBageItem(ItemOf(item)); }

    public void SetPetPanelByBageItem(ItemInfo item)
    {
        curItem = item;
        SetText(PetItemName, ItemName(item));
        NGUITools.SetActive(PetModel, item != null);
    }

    public void OnClickBtnPetChange(GameObject go)
    {
        if (CheckSelected())
        {
            SendForgeOp("eqp_transfar", curItem);
        }
    }

    public void OnClickBuyPetNeeditem(GameObject go)
    {
        // The pet page buys its material the same way as the attached page, from curMaterial.
        OnClickBuyAttachedNeedItem(go);
    }

    /// <summary>转换完成：刷新本页</summary>
    public void WhenPetChange()
    {
        SetPetPanelByBageItem(curItem);
    }

    #endregion

    #region 附魂、魂回收

    public void SetEquipmentAttSoulPanelByBageItem(ItemInfo item)
    {
        curItem = item;
        SetIcon(SoulIcon, item);
        SetText(SoulItemName, ItemName(item));
        WhenSoluLevelChange();
    }

    public void OnClickEquipmentAttSoulBagItems1(GuiBagItem item) { SetEquipmentAttSoulPanelByBageItem(ItemOf(item)); }
    public void OnClickEquipmentAttSoulBagItems2(GuiBagItem item) { SetEquipmentAttSoulPanelByBageItem(ItemOf(item)); }

    public void OnClickBtnAttSoul(GameObject go)
    {
        // Needs a soul material chosen from list 3 as well as a selected equipment.
        if (CheckSelected() && curMaterial != null)
        {
            SendForgeOp("eqp_fh", curItem);
        }
    }

    /// <summary>附魂等级变了：当前、下一级</summary>
    public void WhenSoluLevelChange()
    {
        uint fh = curItem == null ? 0 : curItem.fh;
        SetText(labAttSoulLevelFrom, curItem == null ? string.Empty : fh.ToString());
        // With fh 2, the labels read 2 and 3. Without a selection both are blank.
        SetText(labAttSoulLevelTo, curItem == null ? string.Empty : (fh + 1).ToString());
    }

    /// <summary>附魂进度（0..1）</summary>
    public void UpdateSoluValue(float value)
    {
        if (sliderCurrentSoulValue != null)
        {
            sliderCurrentSoulValue.value = value;
        }
    }

    /// <summary>选附魂材料</summary>
    public void OnClickFHItem(GuiBagItem item)
    {
        curMaterial = ItemOf(item);
        SetText(labSoulCost, curMaterial == null ? string.Empty : ItemName(curMaterial));
        SetText(labSoulOwn, curMaterial == null ? string.Empty : PlayerManager.bagPacks.GetItemCount((int)curMaterial.tpid).ToString());
    }

    public void OnClickEecoverySoulBagItems1(GuiBagItem item) { SetRecoverySoulPanelByBageItem(ItemOf(item)); }
    public void OnClickRecoverySoulBagItems2(GuiBagItem item) { SetRecoverySoulPanelByBageItem(ItemOf(item)); }

    public void OnClickButtonRecoverySoul(GameObject go)
    {
        // Only equipment with a soul level above 0 can be recovered.
        if (CheckSelected() && curItem.fh > 0)
        {
            SendForgeOp("eqp_fh_recover", curItem);
        }
    }

    /// <summary>魂回收页：回收前后的附魂等级</summary>
    public void SetRecoverySoulPanelByBageItem(ItemInfo item)
    {
        curItem = item;
        SetText(ReSoulItemName, ItemName(item));
        SetText(labReSoulLevelFrom, item == null ? string.Empty : item.fh.ToString());
        // Recovery always shows the level dropping to 0, and the slider is full whenever there is
        // a soul level to recover.
        SetText(labReSoulLevelTo, item == null ? string.Empty : "0");
        if (sliderCurrentReSoulValue != null)
        {
            sliderCurrentReSoulValue.value = item == null || item.fh == 0 ? 0f : 1f;
        }
    }

    #endregion

    #region 服务器下发的打造结果

    /// <summary>结果写回装备（-1 的项未下发），返回该装备</summary>
    private ItemInfo ApplyForgeResult(msg_eqp_forge_failed data)
    {
        // Returns null when there is no message, the id is negative, or no item on the body or in
        // the bag has that id. Callers then skip all redrawing.
        if (data == null || data.id < 0)
        {
            return null;
        }
        ItemInfo item = FindItem((uint)data.id);
        if (item == null)
        {
            return null;
        }
        // Negative fields were not sent and keep their old values. For example, flvl -1 and fh 3
        // update only fh, to 3.
        if (data.flvl >= 0) item.flvl = (uint)data.flvl;
        if (data.fp >= 0) item.fp = (uint)data.fp;
        if (data.fpt >= 0) item.fpt = (uint)data.fpt;
        if (data.fh >= 0) item.fh = (uint)data.fh;
        // The bound flag can only be switched on by a result, never off.
        item.bnd = item.bnd || data.bnd;
        if (data.addition_att != null)
        {
            // An attached attribute in the result replaces the old one with a new copy. A missing
            // one leaves the old attribute in place.
            item.addition_att = new AdditionAttInfo();
            item.addition_att.att_id = data.addition_att.att_id;
            item.addition_att.att_lvl = data.addition_att.att_lvl;
        }
        // Only the success message type carries these fields. Other result types skip this block.
        msg_eqp_forge_succ succ = data as msg_eqp_forge_succ;
        if (succ != null)
        {
            if (succ.flag >= 0) item.flag = (uint)succ.flag;
            if (succ.exatt >= 0) item.exatt = succ.exatt;
            if (succ.tpid >= 0) item.tpid = (uint)succ.tpid;
            if (succ.t_lvl >= 0) item.t_lvl = (uint)succ.t_lvl;
        }
        return item;
    }

    private void AfterForge(msg_eqp_forge_failed data, bool effect)
    {
        ItemInfo item = ApplyForgeResult(data);
        if (item == null)
        {
            return;
        }
        // Redraws every cell that shows the item, and the current page if the item is selected.
        UpdateEquipItemLevel(item.id);
        if (effect)
        {
            NGUITools.SetActive(StarEffect, true);
            NGUITools.SetActive(ForgeEffect, true);
        }
    }

    /// <summary>强化结果</summary>
    public void eqp_forge(msg_eqp_forge_succ data) { AfterForge(data, true); }

    /// <summary>强化等级转移结果：两件装备都刷新</summary>
    public void eqp_shift(msg_eqp_forge_succ data)
    {
        AfterForge(data, false);
        // targetid is the second equipment taking part. Its cells are redrawn too, but its fields
        // are not written here.
        if (data != null && data.targetid > 0)
        {
            UpdateEquipItemLevel(data.targetid);
        }
    }

    /// <summary>附加属性结果</summary>
    public void eqp_adhere(msg_eqp_forge_succ data)
    {
        AfterForge(data, true);
        WhenEquipAttachedChange();
    }

    /// <summary>附加属性去掉</summary>
    public void eqp_adhere_del(msg_eqp_forge_succ data)
    {
        // The attribute is cleared before the result is applied. ApplyForgeResult only writes
        // addition_att when the message carries one, so the clear sticks otherwise.
        ItemInfo item = data == null ? null : FindItem((uint)data.id);
        if (item != null)
        {
            item.addition_att = null;
        }
        AfterForge(data, false);
        WhenEquipAttachedChange();
    }

    /// <summary>装备标记变了</summary>
    public void FlagexEquip(msg_eqp_forge_succ data) { AfterForge(data, false); }

    /// <summary>修改附加属性结果</summary>
    public void eqp_modify_add_att(msg_eqp_forge_succ data)
    {
        AfterForge(data, false);
        WhenEquipAttachedChange();
    }

    /// <summary>连续强化结果（含消耗）</summary>
    public void eqp_super_forge(msg_eqp_forge_batch data)
    {
        AfterForge(data, true);
        // Items consumed by the batch are removed one at a time. Each removal rebuilds the lists
        // if the panel is showing and clears any selection that pointed at them.
        if (data != null && data.cost != null && data.cost.rmvids != null)
        {
            for (int i = 0; i < data.cost.rmvids.Count; i++)
            {
                RemoveBagItem(data.cost.rmvids[i]);
            }
        }
    }

    /// <summary>清掉超级强化的属性</summary>
    public void clear_eqp_super_forge_att(msg_eqp_forge_succ data) { AfterForge(data, false); }

    /// <summary>激活 380 级属性</summary>
    public void eqp_active_att380(msg_eqp_forge_succ data) { AfterForge(data, true); }

    /// <summary>鉴定额外属性</summary>
    public void eqp_veri_exatt(msg_eqp_forge_succ data) { AfterForge(data, false); }

    /// <summary>转换结果</summary>
    public void eqp_transfar(msg_eqp_forge_succ data)
    {
        AfterForge(data, true);
        WhenPetChange();
    }

    /// <summary>附魂结果</summary>
    public void eqp_fh(msg_eqp_forge_succ data)
    {
        AfterForge(data, true);
        WhenSoluLevelChange();
        UpdateAttSoulMaterial();
    }

    /// <summary>魂回收结果</summary>
    public void eqp_fh_recover(msg_eqp_forge_succ data)
    {
        AfterForge(data, false);
        SetRecoverySoulPanelByBageItem(curItem);
    }

    /// <summary>镶嵌结果：宝石写回装备</summary>
    public void embed_stone(msg_eqp_forge_succ data, msg_eqp_forge_stn stn)
    {
        ItemInfo item = data == null ? null : FindItem((uint)data.id);
        if (item != null && stn != null)
        {
            if (item.stn == null)
            {
                item.stn = new List<StoneInfo>();
            }
            // Any stone already in that slot is dropped first. A tpid of 0 therefore leaves the
            // slot empty, while a positive tpid puts the new stone in it.
            item.stn.RemoveAll(s => s != null && s.idx == stn.idx);
            if (stn.tpid > 0)
            {
                StoneInfo s = new StoneInfo();
                s.id = stn.id;
                s.tpid = stn.tpid;
                s.idx = stn.idx;
                s.bnd = stn.bnd;
                item.stn.Add(s);
            }
        }
        AfterForge(data, true);
        WhenEquipStoneChange();
    }

    /// <summary>开孔结果</summary>
    public void open_slot(msg_eqp_forge_succ data)
    {
        AfterForge(data, true);
        WhenEquipStoneChange();
    }

    /// <summary>分解结果：去掉分解掉的装备</summary>
    public void eqp_decomp(msg_eqp_forge_batch data)
    {
        if (data != null && data.cost != null && data.cost.rmvids != null)
        {
            for (int i = 0; i < data.cost.rmvids.Count; i++)
            {
                RemoveBagItem(data.cost.rmvids[i]);
            }
        }
    }

    /// <summary>装备升级结果（模板id变）</summary>
    public void eqp_up(msg_eqp_forge_succ data) { AfterForge(data, true); }

    #endregion

    #region 打造特效页

    public void initForgEffPanel()
    {
        // Resets to the first page and hides all result pages and their container.
        effIndex = 0;
        for (int i = 0; i < forgTemps.Length; i++)
        {
            NGUITools.SetActive(forgTemps[i], false);
        }
        NGUITools.SetActive(effGo, false);
    }

    public void CloseEffPanle()
    {
        NGUITools.SetActive(effGo, false);
    }

    /// <summary>显示第 index 页特效</summary>
    public void ShowEffPanle(int index)
    {
        if (forgTemps.Length == 0)
        {
            return;
        }
        // The index is clamped, so the arrows stop at the ends. With three pages, index 3 becomes
        // 2 and -1 becomes 0.
        effIndex = Mathf.Clamp(index, 0, forgTemps.Length - 1);
        NGUITools.SetActive(effGo, true);
        for (int i = 0; i < forgTemps.Length; i++)
        {
            NGUITools.SetActive(forgTemps[i], i == effIndex);
        }
    }

    public void ClickLeftjt(GameObject go) { ShowEffPanle(effIndex - 1); }
    public void ClickRightjt(GameObject go) { ShowEffPanle(effIndex + 1); }

    #endregion
}

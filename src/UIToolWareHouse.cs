/*
 * Shows a temporary warehouse as a grid of item slots built once in Awake. temp_set_items stores
 * the server list and slot capacity and locks slots beyond capacity. setTempWarehouseTileList
 * rebuilds slot contents from that list and counts them into num for the "num/total" label. The
 * add, remove, modify and sort methods edit the same list and redraw, most of them only while the
 * panel is active. Double-clicking a slot, or the transfer-all button, asks item data to move
 * entries back to the bag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIToolWareHouse : MonoBehaviour
{
    public Transform ItemList;
    public GuiBagItem[] Items;
    public UILabel numLab;

    private bool FirstOpen = true;
    List<ItemInfo> _showTempWarehouseItems;

    /// <summary>
    /// Capacity sent with the list. Slots at or beyond it are locked.
    /// </summary>
    public uint _tempWarehouseItemsCountMax = 0;    //临时仓库的格子数
    /// <summary>
    /// Occupied-slot count shown by WareItemNumber. It is recomputed by the tile-list rebuild and
    /// by RemoveBagItem.
    /// </summary>
    private int num;

    void Awake()
    {
        Items = GuiBagItemTools.instance.CreateGuiBagItems(ItemList, 5, 75f, 50, 75f);
    }

    /// <summary>
    /// Capacity minus held entries: 30 minus 12 gives 18. The list must already be set.
    /// </summary>
    public int GetEmptyGrid()
    {
        return (int)(_tempWarehouseItemsCountMax - _showTempWarehouseItems.Count);
    }
    //对临时仓库的操作
    #region 临时仓库

    //临时仓库
    public void temp_set_items(itemInfo items)
    {
        _showTempWarehouseItems = items.itm;
        _tempWarehouseItemsCountMax = items.maxi;
        setTempWarehouseInfo();
    }

    //点击空白处
    public void OnClickBackground()
    {
        gameObject.SetActive(false);
    }

    //设置临时仓库
    void setTempWarehouseInfo()
    {
        // Only locks, unlocks and wires slots; setTempWarehouseTileList fills their contents.
        for (int i = 0; i < Items.Length; i++)
        {
            if (i < _tempWarehouseItemsCountMax)
            {
                Items[i].SetLock(false);
                Items[i].ActionOnDoubleClick = null;
                Items[i].ActionOnDoubleClick = OnClickWareItem;
                Items[i].posType = PositionType.TempWare;
            }
            else
            {
                Items[i].SetLock(true);
                Items[i].SetValue((BagItem)null);
                Items[i].ActionOnDoubleClick = null;
                Items[i].ActionOnClick = null;
                Items[i].posType = PositionType.TempWare;
            }
        }
    }

    //临时仓库传回背包
    public void AddToBagPad(GuiBagItem gbi)
    {
        if (gbi != null && gbi.bagItem != null && gbi.bagItem.info != null)
        {
            // Sends the bag panel's warehouse NPC id, or 0 when it is unset.
            if (GUIManager.BagPanel._wareHouseNpcId != (uint)0)
            {
                GameDataManager.itemData.trans_repo_itm(gbi.bagItem.info.id, GUIManager.BagPanel._wareHouseNpcId);
            }
            else
            {
                GameDataManager.itemData.trans_repo_itm(gbi.bagItem.info.id, (uint)0);
            }
        }
    }

    void OnClickWareItem(GuiBagItem item)
    {
        AddToBagPad(item);
    }

    public void Open(bool IsShow)
    {
        if (IsShow)
        {
            // With no list yet, it requests one from item data. The tile fill below then returns
            // early until a list is stored and the tiles are rebuilt.
            if (_showTempWarehouseItems != null)
            {
                setTempWarehouseInfo();
            }
            else
            {
                GameDataManager.itemData.temp_get_items();
            }
            gameObject.SetActive(true);
            FirstOpen = false;
            setTempWarehouseTileList();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public bool getWareHouseShow()
    {
        return gameObject.activeSelf;
    }

    protected bool shouldSetTempWarehouseInfo()
    {
        // Redraws are skipped while hidden, and Open rebuilds the tiles when the panel is shown.
        if (!gameObject.activeSelf)
            return false;
        return true;
    }

    /// <summary>
    /// 总设置
    /// </summary>
    public void SetTileList()
    {
        if (shouldSetTempWarehouseInfo())
        {
            setTempWarehouseTileList();
        }
    }

    //设置临时仓库
    protected void setTempWarehouseTileList()
    {
        if (_showTempWarehouseItems == null)
        {
            return;
        }
        num = 0;
        for (int i = 0; i < Items.Length; i++)
        {
            // Each entry gets a fresh BagItem marked WareHouse. The i-th list entry goes to the
            // i-th slot, so list order is display order.
            if (i < _showTempWarehouseItems.Count)
            {
                BagItem bagItem = BagItem.Create(BagItemType.Generic);
                bagItem.Init(_showTempWarehouseItems[i]);
                bagItem.posType = PositionType.WareHouse;
                Items[i].SetValue(bagItem);
                Items[i].ActionOnDoubleClick = OnClickWareItem;
                num++;
            }
            else
            {
                Items[i].SetValue((BagItem)null);
                Items[i].ActionOnDoubleClick = null;
            }
        }
        WareItemNumber();
    }

    public void WareItemNumber()
    {
        numLab.text = num + "/" + Items.Length;
    }
    /// <summary>
    /// 添加物品
    /// </summary>
    /// <param name="items"></param>
    public void temp_add_items(List<EquipInfo> items)
    {
        if (_showTempWarehouseItems == null)
        {
            return;
        }

        // Merges by id: an entry with a known id replaces the old one in place, and a new id is
        // appended.
        for (int i = 0; i < items.Count; i++)
        {
            EquipInfo tempConfig = items[i];
            bool replaced = false;
            for (var j = 0; j < _showTempWarehouseItems.Count; j++)
            {
                if (tempConfig.id == _showTempWarehouseItems[j].id)
                {
                    _showTempWarehouseItems[j] = (ItemInfo)tempConfig;
                    replaced = true;
                    break;
                }
            }
            if (!replaced)
            {
                _showTempWarehouseItems.Add((ItemInfo)tempConfig);
            }
        }

        SetTileList();
    }

    public List<BagItem> RemoveBagItem(List<uint> ids)
    {
        // Recounts occupied slots, leaving out those being removed: 5 filled with 2 removed shows
        // 3. The returned BagItems are built from list entries with matching ids and marked
        // TempWare.
        num = 0;
        List<BagItem> buypois = new List<BagItem>();
        for (int j = 0; j < Items.Length; j++)
        {
            if (Items[j].bagItem != null)
            {
                num++;
                if (ids.Contains(Items[j].bagItem.info.id))
                {
                    Items[j].SetValue((BagItem)null);
                    num--;
                }
            }
        }
        WareItemNumber();
        List<uint> idkeys = new List<uint>();
        for (int i = 0; i < _showTempWarehouseItems.Count; i++)
        {
            if (ids.Contains(_showTempWarehouseItems[i].id))
            {
                idkeys.Add(_showTempWarehouseItems[i].id);
                BagItem bagItem1 = BagItem.Create(BagItemType.Generic);
                bagItem1.Init(_showTempWarehouseItems[i]);
                bagItem1.posType = PositionType.TempWare;
                buypois.Add(bagItem1);
            }
        }
        // Removal runs after the matching entries were copied into buypois, so the returned items
        // are built from the data before removal.
        for (int j = 0; j < idkeys.Count; j++)
        {
            for (int i = 0; i < _showTempWarehouseItems.Count; i++)
            {
                if (_showTempWarehouseItems[i].id == idkeys[j])
                {
                    _showTempWarehouseItems.RemoveAt(i);
                }
            }
        }
        return buypois;
    }
    //临时仓库中子物品数据数量修改
    public void temp_mod_item_data(uint item_id, ItemInfo item)
    {
        ItemInfo sp = null;
        int idx = -1;
        // If the id appears more than once, the last match is replaced.
        for (int i = 0; i < _showTempWarehouseItems.Count; i++)
        {
            if (_showTempWarehouseItems[i].id == item_id)
            {
                sp = _showTempWarehouseItems[i];
                idx = i;
            }
        }
        if (sp == null)
        {
            return;
        }
        //数据需替换
        _showTempWarehouseItems[idx] = item;
        if (shouldSetTempWarehouseInfo())
        {
            setTempWarehouseTileList();
        }
    }

    //临时仓库中子物品数据数量修改
    public void temp_mod_item_data(uint id, uint cnt)
    {
        for (int i = 0; i < _showTempWarehouseItems.Count; i++)
        {
            ItemInfo item = _showTempWarehouseItems[i];
            if (item.id == id)
            {
                // Updates the count on the stored object, then reuses the overload above to
                // trigger the redraw.
                item.cnt = cnt;
                temp_mod_item_data(id, item);
                break;
            }
        }
    }

    /// <summary>
    /// 排序临时物品箱物品
    /// </summary>
    public void SortItem(NetSocket.Request.s2c_item_change msg)
    {
        if (msg.temprepoitmidx != null)
        {
            SortWarehouseItem(msg.temprepoitmidx);
        }
    }
    /// <summary>
    /// 排序临时仓库的物品
    /// </summary>
    /// <param name="sort"></param>
    public void SortWarehouseItem(List<itmidx> sort)
    {
        for (int n = 0; n < Items.Length; n++)
        {
            Items[n].SetValue((BagItem)null); //先清空。
        }

        // Entries are matched by tpid, so those sharing a tpid all take the last matching itemidx.
        // The list is then sorted by index in ascending order and redrawn.
        for (int i = 0; i < _showTempWarehouseItems.Count; i++)
        {
            for (int j = 0; j < sort.Count; j++)
            {
                if ((uint)_showTempWarehouseItems[i].tpid == sort[j].itemid)
                {
                    _showTempWarehouseItems[i].index = sort[j].itemidx;
                }
            }
        }
        _showTempWarehouseItems.Sort(delegate(ItemInfo small, ItemInfo big)
        {
            return small.index.CompareTo(big.index);
        });
        setTempWarehouseTileList();
    }
    /// <summary>
    /// 全部传到包裹
    /// </summary>
    public void RemoveAlltoBagItem()
    {
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
        for (int i = 0; i < _showTempWarehouseItems.Count; i++)
        {
            // Sends one transfer request per entry, all with the bag panel's NPC id.
            GameDataManager.itemData.trans_repo_itm(_showTempWarehouseItems[i].id, GUIManager.BagPanel._wareHouseNpcId);
        }
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void close()
    {
        Open(false);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    /// <summary>
    /// 临时仓库整理
    /// </summary>
    public void sortTempWarehouse()
    {
        GameDataManager.itemData.sort_pkg(3);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    #endregion
}
public class TempWareHouseItem
{
    public uint id = 0;
    public BagItem item = null;
    public int index;
}

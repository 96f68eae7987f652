/*
 * Shows a dropped item's name above it and, when the drop has a lifetime, asks DropItemManager to
 * remove it once that time passes.
 */
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 地上的掉落物：显示名字，到时消失
/// </summary>
public class DropItemController : MonoBehaviour
{
    public dropItem dpitem;
    public int modelId;

    private float expireTime = -1f;
    private int headIndex;
    private bool removed;

    /// <summary>掉落物的名字（金币显示数量，物品显示物品名）</summary>
    public string ItemName
    {
        get
        {
            if (dpitem == null)
            {
                return string.Empty;
            }
            if (dpitem.gold != null)
            {
                return SystemManager.database.GetLanguagePark("equip", "t_gold") + dpitem.gold.gold;
            }
            // Gold is checked first; otherwise the item id is used, then the equipment id, then 0.
            // An item with cnt 3 gets "*3" appended.
            uint tpid = dpitem.itm != null ? dpitem.itm.id : (dpitem.eqp != null ? dpitem.eqp.id : 0);
            string name = SystemManager.database.GetLanguagePark("itemname", tpid.ToString());
            if (dpitem.itm != null && dpitem.itm.cnt > 1)
            {
                name += "*" + dpitem.itm.cnt;
            }
            return name;
        }
    }

    /// <summary>按掉落数据刷新：名字、消失时间</summary>
    public void UpdateData()
    {
        if (dpitem == null)
        {
            return;
        }
        // left_tm 30 at Time.time 100 gives expireTime 130; zero or less means the drop never
        // expires.
        expireTime = dpitem.left_tm > 0 ? Time.time + dpitem.left_tm : -1f;
        if (GUIManager.headsDisplay != null)
        {
            headIndex = GUIManager.headsDisplay.AddHeadInfo(gameObject, 0, ItemName, null, true);
        }
    }

    void Update()
    {
        // The request repeats each frame until RemoveDropItemFromScene sets removed.
        if (!removed && expireTime > 0 && Time.time >= expireTime && dpitem != null && DropItemManager.Instance != null)
        {
            DropItemManager.Instance.RemoveDropobj(dpitem.dpid);
        }
    }

    /// <summary>从场景移除（名字随之消失）</summary>
    public void RemoveDropItemFromScene()
    {
        // removed makes removal happen only once, even if this is called again.
        if (removed)
        {
            return;
        }
        removed = true;
        Destroy(gameObject);
    }
}

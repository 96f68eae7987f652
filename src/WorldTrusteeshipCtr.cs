/*
 * Fills one drop-item row with its map and level requirement, and keeps the map id, coordinates
 * and required level for the two buttons. When the player's level is below the requirement, the
 * level text turns red and both buttons are disabled. Each click handler checks the level again,
 * then asks the treasure panel to walk or teleport there and closes the panel.
 */
using UnityEngine;

/// <summary>
/// 夺宝界面“世界托管”页签的一项：一种掉落物品、掉落它的地图和挂机坐标；
/// 可寻路过去或传送过去，到了自动挂机
/// </summary>
public class WorldTrusteeshipCtr : MonoBehaviour
{
    public GuiBagItem Item;
    public UILabel ItemName;
    public UILabel MapName;
    public UILabel Level;
    public UIButton GoBtn;
    public UIButton TransBtn;

    private uint _mapid;
    private uint _x;
    private uint _y;
    private uint _lvl;

    public void InitTrusteeship(int index, uint tpid, uint mapid, string mapname, uint x, uint y, uint lvl)
    {
        _mapid = mapid;
        _x = x;
        _y = y;
        _lvl = lvl;
        gameObject.SetActive(true);
        if (Item != null)
        {
            Item.SetValue((int)tpid);
        }
        if (ItemName != null)
        {
            ItemName.text = SystemManager.database.GetLanguagePark("itemname", tpid.ToString());
        }
        if (MapName != null)
        {
            MapName.text = mapname;
        }
        bool open = PlayerManager.characterInfo.level >= lvl;
        if (Level != null)
        {
            // For example, lvl 40 with the player at level 35 gives "[ff0000]40級[-]", an NGUI red
            // tag. At level 40 or above it is plain "40級".
            Level.text = (open ? string.Empty : "[ff0000]") + lvl + "級" + (open ? string.Empty : "[-]");
        }
        if (GoBtn != null)
        {
            GoBtn.isEnabled = open;
        }
        if (TransBtn != null)
        {
            TransBtn.isEnabled = open;
        }
    }

    /// <summary>寻路到挂机点</summary>
    public void OnClickGo()
    {
        // This uses the player's current level, which may have risen since the row was filled.
        if (PlayerManager.characterInfo.level < _lvl)
        {
            return;
        }
        GUIManager.GetTreasure._gotoMap(_mapid, _x, _y);
        GUIManager.GetTreasure.Close();
    }

    /// <summary>传送到挂机点</summary>
    public void OnClickTrans()
    {
        if (PlayerManager.characterInfo.level < _lvl)
        {
            return;
        }
        GUIManager.GetTreasure._transMap(_mapid, _x, _y);
        GUIManager.GetTreasure.Close();
    }
}

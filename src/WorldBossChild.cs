/*
 * One row of the world-boss list. InitBossChild fills the labels from a Variant row, hides the
 * selection mark, and then selects the row again if the data asks for it or if its index matches
 * the treasure panel's stored SmallType. ClickMessage stores the index in that panel and lights
 * Select only on this row among the panel's WorldBossChilds. It then has the panel show this
 * boss's details.
 */
using Cross;
using UnityEngine;

/// <summary>
/// 夺宝界面世界 BOSS 列表的一项
/// data: {mid,lvl,name,map,img,bg,script,pos,respawntm,left,die,dark,select,color}
/// </summary>
public class WorldBossChild : MonoBehaviour
{
    public UILabel BossName;
    public UILabel Level;
    public UILabel MapName;
    public UILabel LeftTime;
    public UISprite Icon;
    public GameObject Dark;
    public GameObject Select;

    private int CurrentIndex;
    private Variant _data;

    public void InitBossChild(Variant data, int index)
    {
        _data = data;
        CurrentIndex = index;
        gameObject.SetActive(true);
        string color = data.ContainsKey("color") ? data["color"]._str : string.Empty;
        // The color prefix is an NGUI color tag, and it is closed by "[-]" only when a color was
        // given. With no color key the name is shown as is.
        BossName.text = color + data["name"]._str + (color != string.Empty ? "[-]" : string.Empty);
        Level.text = data["lvl"]._str;
        MapName.text = data["map"]._str;
        LeftTime.text = data["left"]._str;
        if (Icon != null && data.ContainsKey("img"))
        {
            Icon.spriteName = data["img"]._str;
        }
        NGUITools.SetActive(Dark, data["dark"]._bool);
        NGUITools.SetActive(Select, false);
        // Select was hidden just above, so this call restores the selection when the row data
        // marks it or when the treasure panel already remembers this index.
        if (data["select"]._bool || GUIManager.GetTreasure.SmallType == CurrentIndex)
        {
            ClickMessage();
        }
    }

    public void ClickMessage()
    {
        // Until InitBossChild has run there is no row data, so a click does nothing.
        if (_data == null)
        {
            return;
        }
        GUIManager.GetTreasure.SmallType = CurrentIndex;
        foreach (WorldBossChild child in GUIManager.GetTreasure.WorldBossChilds)
        {
            NGUITools.SetActive(child.Select, child == this);
        }
        GUIManager.GetTreasure.InitWorldBoss(CurrentIndex, _data);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
}

/*
 * Drives the big map panel. Each time the pad is shown, it rebuilds the world map list from the
 * worldmap config: one mapLine row per entry, with its name and required level, and the current
 * map highlighted. Markers for monsters and for other players are kept in two dictionaries keyed
 * by id. OnChangeMap destroys both marker sets and updates the map name, while the Update…Pos
 * calls create a marker the first time an id is seen and only move it after that. The line count
 * is stored here so callers can read it back.
 */
using System.Collections.Generic;
using Cross;
using UnityEngine;

/// <summary>
/// 大地图：当前地图名、分线数、怪物与其他玩家的标记；世界地图列表（每张一行 mapLine：看这张地图、传送过去）
/// </summary>
public class mapPanel : PadBase
{
    public UILabel mapNameLabel;
    /// <summary>标记的父节点与模板</summary>
    public GameObject markRoot;
    public GameObject monsterMarkTemplate;
    public GameObject playerMarkTemplate;
    /// <summary>地图上 1 个世界单位对应的界面像素</summary>
    public float scale = 1f;

    /// <summary>世界地图列表的父节点与行模板（mapLine）</summary>
    public UIGrid lineGrid;
    public GameObject lineTemplate;

    private uint mapid;
    private int lineCount = 1;
    /// <summary>
    /// Maps each id to its marker object; Place adds entries and only OnChangeMap empties them.
    /// </summary>
    private readonly Dictionary<int, GameObject> monsterMarks = new Dictionary<int, GameObject>();
    private readonly Dictionary<int, GameObject> remoterMarks = new Dictionary<int, GameObject>();

    public override void ShowPad(bool isShow)
    {
        base.ShowPad(isShow);
        if (isShow)
        {
            // The list is rebuilt on every show, so the highlighted row follows the map the player
            // is on now.
            RefreshLines();
        }
    }

    /// <summary>世界地图（worldmap 表）每张一行：地图名、进入等级，所在的地图标为选中</summary>
    private void RefreshLines()
    {
        if (lineGrid == null || lineTemplate == null)
        {
            return;
        }
        List<Variant> maps = LoadConfigManager.clientGeneralConfig.getAllWorldmap();
        // Without a MapManager the current id is 0, so only a worldmap entry with mapid 0 would be
        // highlighted.
        uint current = MapManager.Instance != null ? MapManager.Instance.currentId : 0;
        List<mapLine> lines = UIRows.Fill<mapLine>(lineGrid.transform, lineTemplate, maps.Count);
        for (int i = 0; i < maps.Count; i++)
        {
            mapLine line = lines[i];
            line.index = i;
            line._data = maps[i];
            MapInfoConfig info = SystemManager.database.GetMapInfo(maps[i]["mapid"]._int);
            line.name.text = info != null ? info.name : string.Empty;
            line.level.text = info != null ? info.NeedLevel + SystemManager.database.GetLanguagePark("newpanel", "level") : string.Empty;
            line.background.spriteName = maps[i]["mapid"]._uint == current ? "line_sel" : "line_bg";
        }
    }

    /// <summary>换地图：清标记，显示地图名</summary>
    public void OnChangeMap(uint newMapid)
    {
        mapid = newMapid;
        Clear(monsterMarks);
        Clear(remoterMarks);
        MapInfoConfig info = SystemManager.database.GetMapInfo((int)newMapid);
        if (mapNameLabel != null && info != null)
        {
            mapNameLabel.text = info.name;
        }
    }

    /// <summary>设置本地图的分线数</summary>
    public void SetLineCount(int count)
    {
        // Clamped to at least 1: SetLineCount(0) or a negative count stores 1, and SetLineCount(3)
        // stores 3, so getLinCount never returns less than 1.
        lineCount = Mathf.Max(1, count);
    }

    public int getLinCount()
    {
        return lineCount;
    }

    public void UpdateMonsterPos(int id, Vector3 pos)
    {
        Place(monsterMarks, monsterMarkTemplate, id, pos);
    }

    public void UpdateRemoterPos(int id, Vector3 pos)
    {
        Place(remoterMarks, playerMarkTemplate, id, pos);
    }

    private void Place(Dictionary<int, GameObject> marks, GameObject template, int id, Vector3 pos)
    {
        GameObject mark;
        // A stored marker destroyed elsewhere compares equal to null in Unity, so it is recreated
        // rather than moved.
        if (!marks.TryGetValue(id, out mark) || mark == null)
        {
            mark = template != null ? NGUITools.AddChild(markRoot, template) : NGUITools.AddChild(markRoot);
            mark.name = id.ToString();
            mark.SetActive(true);
            marks[id] = mark;
        }
        // World x and z become panel x and y, and height is dropped: pos (10, 3, 20) with scale 2
        // lands at (20, 40, 0).
        mark.transform.localPosition = new Vector3(pos.x * scale, pos.z * scale, 0f);
    }

    private static void Clear(Dictionary<int, GameObject> marks)
    {
        foreach (KeyValuePair<int, GameObject> kv in marks)
        {
            if (kv.Value != null)
            {
                Destroy(kv.Value);
            }
        }
        marks.Clear();
    }
}

/*
 * One safety zone point: map id, order number and x, y coordinates.
 */
using System;
using UnityEngine;
using LitJson;

/// <summary>
/// 安全区域配置表
/// </summary>
[System.Serializable]
public class MapSafetyZoneConfig
{
    [ColumnMapping("mapID")]
    public int mapid;
    [ColumnMapping("序号")]
    public int nodeid;
    [ColumnMapping("x坐标")]
    public float pos_x;
    [ColumnMapping("y坐标")]
    public float pos_y;

    public Vector2 pos
    {
        get
        {
            // Returns a new Vector2 of the two stored coordinates on each read.
            return new Vector2(pos_x, pos_y);
        }
    }
}

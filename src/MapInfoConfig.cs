/*
 * Holds one map's settings from the map info table, such as scene file, open and PK flags, level
 * requirement, size, music and light colour, and derives boolean and vector views from its raw int
 * columns.
 */
using System;
using UnityEngine;
using LitJson;

/// <summary>
/// 地图信息表
/// </summary>
[System.Serializable]
public class MapInfoConfig
{
    [ColumnMapping("数字ID")]
    public int id;
    [ColumnMapping("场景ID")]
    public string fileName;
    [ColumnMapping("场景名称")]
    public string name;
    [ColumnMapping("是否开放")]
    public int isOpen;
    [ColumnMapping("地点传送是否显示")]
    public int transShow;
    [ColumnMapping("允许PK")]
    public int pk;
    [ColumnMapping("等级条件")]
    public int NeedLevel;
    /// <summary>
    /// Not tied to a column, so it stays null until other code assigns a texture.
    /// </summary>
    public Texture2D map2D = null;
    [ColumnMapping("是否副本")]
    public int IsCopyMap;
    [ColumnMapping("地图尺寸")]
    public int Width;
    [ColumnMapping("是否大地图显示")]
    public int isWroldMap;
    [ColumnMapping("是否强交互")]
    public int _isStrongNetwork;
    [ColumnMapping("图片大小")]
    public int size;
    [ColumnMapping("场景类型")]
    public int type;
    [ColumnMapping("场景音乐1")]
    public string sound1;
    [ColumnMapping("场景音乐2")]
    public string sound2;
    [ColumnMapping("场景音乐3")]
    public string sound3;
    [ColumnMapping("R")]
    public int R;

    [ColumnMapping("G")]
    public int G;

    [ColumnMapping("B")]
    public int B;
    [ColumnMapping("Intensity")]
    public float Intensity;
    [ColumnMapping("是否同步怪物")]
    public int _IsSynMonster;

    public bool isStrongNetwork
    {
        get
        {
            // Any positive value counts as strong interaction, unlike IsSynMonster, which needs
            // exactly 1.
            return _isStrongNetwork > 0;
        }
    }
    [ColumnMapping("相机效果")]
    public int CameraEffectType = 0;
    [ColumnMapping("角色朝向")]
    public int roleNR;
	[ColumnMapping("显示场景名称")]
	public string showSceneName;

    public bool  IsCity()
    {
        // Checks the numeric id only; 100 is the single id that returns true.
        if (id == 100)
        {
            return true;
        }
        return false;
    }
    public bool IsPvp()
    {
        // True for exactly three ids, 606, 675 and 664; any other map is not PvP by this check.
        if (id == 606 ||id == 675 || id== 664)
        {
            return true;
        }
        return false;
    }

    public bool IsStrongNetwordFight()
    {
        return isStrongNetwork;
    }

    public Vector2 sizeMap
    {
        get
        {
            // The map is square: one Width column sets both axes, so Width 512 gives (512, 512).
            return new Vector2(Width, Width);
        }
    }

    public bool IsSynMonster
    {
        get { return (_IsSynMonster == 1); }
    }
}

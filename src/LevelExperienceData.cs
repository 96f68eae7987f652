/*
 * One level table row giving the level, its range label, the experience it needs and the running
 * total.
 */
using System;

/// <summary>
/// 等级经验表
/// </summary>
[System.Serializable]
public class LevelExperienceData
{
    [ColumnMapping("等级")]
    public int Level;
    [ColumnMapping("级别空间")]
    public string LevelRang;
    [ColumnMapping("所需经验")]
    public float NeedExp;
    [ColumnMapping("累计经验")]
    public float TotalExp;
}

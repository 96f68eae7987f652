/*
 * One loading screen tip row: its id, the level range minlevel to maxlevel, and the tip text.
 */
using System;

/// <summary>
/// Loading界面随机Tips配置表
/// </summary>
[System.Serializable]
public class LoadingTips
{
    [ColumnMapping("ID")]
    public int id;

    [ColumnMapping("最大等级")]
    public int maxlevel;

    [ColumnMapping("最小等级")]
    public int minlevel;

    [ColumnMapping("随机出现的内容")]
    public string str;
}

/*
 * One quiz question row: id, level range, the question text, four answers, the correct answer and
 * the experience reward.
 */
using System;
using LitJson;

/// <summary>
/// 题目信息表
/// </summary>
[System.Serializable]
public class Questions
{
    [ColumnMapping("题目ID")]
    public int id;
    [ColumnMapping("最小等级")]
    public int min;
    [ColumnMapping("最大等级")]
    public int max;
    [ColumnMapping("题目")]
    public string title;
    [ColumnMapping("答案1")]
    public string a1;
    [ColumnMapping("答案2")]
    public string a2;
    [ColumnMapping("答案3")]
    public string a3;
    [ColumnMapping("答案4")]
    public string a4;
    [ColumnMapping("正确答案")]
    public string answer;
    /// <summary>
    /// exp is kept as a string, so any arithmetic needs a parse by the caller.
    /// </summary>
    [ColumnMapping("经验")]
    public string exp;

}

/*
 * One language pack row: an id, a key and its string value, all kept as strings.
 */
using System;
using LitJson;


/// <summary>
/// 语言包配置表
/// </summary>
[System.Serializable]
public class LanguagePackConfig
{
    [ColumnMapping("id")]
    public string id;
    [ColumnMapping("key")]
    public string key;
    [ColumnMapping("val")]
    public string val;

}

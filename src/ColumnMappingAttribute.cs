/*
 * Attribute that tags a config field or property with the column names it is read from, plus an
 * optional ImportParam whose meaning depends on the member type; only one may be placed on each
 * member.
 */
using System;

/// <summary>
/// 配置表字段对应的列名（可有多个别名，取表中先出现的那一个）
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
public class ColumnMappingAttribute : Attribute
{
    public string[] ColumnNames;

    /// <summary>
    /// 导入参数：bool字段为表示true的格子值；资源字段为资源路径的格式（{0}为格子内容）
    /// </summary>
    public object ImportParam { get; set; }

    public ColumnMappingAttribute(params string[] columnNames)
    {
        ColumnNames = columnNames;
    }
}

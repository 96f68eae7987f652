/*
 * Turns CSV bytes into typed records by reflection. The text is decoded and split into rows by a
 * quote-aware scanner, and the header row maps column names to indexes. Each public or attributed
 * member is bound once to a column. Every later row then creates a fresh T, and each bound member
 * receives its converted cell; a cell that cannot be converted is logged and skipped. A separate
 * entry point flattens every non-blank cell of a word list into strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

/// <summary>
/// 配置表(csv)导入
/// 表格式：UTF-8（可带BOM），逗号分隔，第一行是列名，之后每行一条记录；
/// 含逗号、引号或换行的格子用双引号括起，格子里的双引号写两个。
/// 字段按ColumnMapping的列名（多个别名取表中先出现的）取值，没有ColumnMapping的字段按字段名取值；
/// 表中没有的列、空格子、转换失败的格子保留字段的默认值（字符串字段的空格子为空串）。
/// </summary>
public static class CsvImporter
{
    /// <summary>
    /// 解析一张表，每行生成一个T
    /// </summary>
    public static T[] Parser<T>(byte[] data) where T : new()
    {
        List<T> ret = new List<T>();
        if (data == null || data.Length == 0)
        {
            return ret.ToArray();
        }

        List<string[]> rows = ReadRows(DecodeText(data));
        if (rows.Count == 0)
        {
            return ret.ToArray();
        }

        // Header names are trimmed and the first occurrence of a repeated name wins; blank header
        // cells bind nothing. For example, header "id, name ,id" maps id to 0 and name to 1.
        string[] header = rows[0];
        Dictionary<string, int> columnIndexs = new Dictionary<string, int>();
        for (int i = 0; i < header.Length; i++)
        {
            string name = header[i].Trim();
            if (name.Length > 0 && !columnIndexs.ContainsKey(name))
            {
                columnIndexs.Add(name, i);
            }
        }

        List<FieldBinding> bindings = BindFields(typeof(T), columnIndexs);

        // Row 0 is the header, so records start at 1; blank lines were already removed by
        // ReadRows.
        for (int r = 1; r < rows.Count; r++)
        {
            string[] row = rows[r];
            T item = new T();
            // Members are written through one boxed reference so that, for a struct T, reflection
            // updates the object that is later unboxed instead of a temporary copy.
            object boxed = item;
            for (int i = 0; i < bindings.Count; i++)
            {
                FieldBinding binding = bindings[i];
                // A row shorter than the header yields an empty cell, which sets string members to
                // an empty string and leaves others at their defaults.
                string cell = binding.column < row.Length ? row[binding.column] : string.Empty;
                object value;
                if (ConvertCell(cell, binding, r, out value))
                {
                    binding.SetValue(boxed, value);
                }
            }
            ret.Add((T)boxed);
        }
        return ret.ToArray();
    }

    /// <summary>
    /// 解析屏蔽字表：每个格子是一个屏蔽词（一行一个或逗号隔开都可以），空格子略过
    /// </summary>
    public static string[] ParserShieldStrings(byte[] data)
    {
        List<string> ret = new List<string>();
        if (data == null || data.Length == 0)
        {
            return ret.ToArray();
        }
        // No header is assumed: every row, including the first, contributes its trimmed non-empty
        // cells in reading order.
        List<string[]> rows = ReadRows(DecodeText(data));
        for (int r = 0; r < rows.Count; r++)
        {
            string[] row = rows[r];
            for (int i = 0; i < row.Length; i++)
            {
                string word = row[i].Trim();
                if (word.Length > 0)
                {
                    ret.Add(word);
                }
            }
        }
        return ret.ToArray();
    }

    #region 字段绑定

    /// <summary>
    /// One member-to-column link; exactly one of field and property is set, by BindFields after
    /// Bind chooses the column.
    /// </summary>
    class FieldBinding
    {
        public FieldInfo field;
        public PropertyInfo property;
        public int column;
        public string columnName;
        public object importParam;

        public Type ValueType
        {
            get { return field != null ? field.FieldType : property.PropertyType; }
        }

        public string MemberName
        {
            get { return field != null ? field.Name : property.Name; }
        }

        public void SetValue(object target, object value)
        {
            if (field != null)
            {
                field.SetValue(target, value);
            }
            else
            {
                property.SetValue(target, value, null);
            }
        }
    }

    /// <summary>
    /// Fields are bound before properties. Readonly and const fields are skipped, non-public fields
    /// need ColumnMapping, and properties need ColumnMapping, a setter and no index parameters. A
    /// member whose names match no header column gets no binding and keeps its default.
    /// </summary>
    static List<FieldBinding> BindFields(Type type, Dictionary<string, int> columnIndexs)
    {
        List<FieldBinding> bindings = new List<FieldBinding>();
        BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        foreach (FieldInfo field in type.GetFields(flags))
        {
            if (field.IsInitOnly || field.IsLiteral)
            {
                continue;
            }
            ColumnMappingAttribute mapping = (ColumnMappingAttribute)Attribute.GetCustomAttribute(field, typeof(ColumnMappingAttribute));
            if (mapping == null && !field.IsPublic)
            {
                continue;
            }
            FieldBinding binding = Bind(mapping, field.Name, columnIndexs);
            if (binding != null)
            {
                binding.field = field;
                bindings.Add(binding);
            }
        }

        foreach (PropertyInfo property in type.GetProperties(flags))
        {
            ColumnMappingAttribute mapping = (ColumnMappingAttribute)Attribute.GetCustomAttribute(property, typeof(ColumnMappingAttribute));
            if (mapping == null || !property.CanWrite || property.GetIndexParameters().Length > 0)
            {
                continue;
            }
            FieldBinding binding = Bind(mapping, property.Name, columnIndexs);
            if (binding != null)
            {
                binding.property = property;
                bindings.Add(binding);
            }
        }
        return bindings;
    }

    static FieldBinding Bind(ColumnMappingAttribute mapping, string memberName, Dictionary<string, int> columnIndexs)
    {
        // Without usable ColumnNames, the member's own name is the only candidate.
        string[] names = (mapping != null && mapping.ColumnNames != null && mapping.ColumnNames.Length > 0)
            ? mapping.ColumnNames : new string[] { memberName };

        // 多个别名时取表中先出现的那一列
        int column = -1;
        string columnName = null;
        for (int i = 0; i < names.Length; i++)
        {
            int index;
            // For example, ColumnNames {"hp","HP"} with hp at column 4 and HP at column 2 binds
            // column 2 under the name HP.
            if (names[i] != null && columnIndexs.TryGetValue(names[i], out index) && (column < 0 || index < column))
            {
                column = index;
                columnName = names[i];
            }
        }
        if (column < 0)
        {
            return null;
        }
        FieldBinding binding = new FieldBinding();
        binding.column = column;
        binding.columnName = columnName;
        binding.importParam = mapping != null ? mapping.ImportParam : null;
        return binding;
    }

    #endregion

    #region 格子转换

    /// <summary>
    /// Returns true only when value should be written; false leaves the member as constructed.
    /// Checks run in the order string, bool, enum, floating, other primitives, Unity assets, so
    /// each type takes the first branch that matches.
    /// </summary>
    static bool ConvertCell(string cell, FieldBinding binding, int row, out object value)
    {
        value = null;
        Type type = binding.ValueType;

        if (type == typeof(string))
        {
            // String members get the cell untrimmed, spaces included, and an empty cell becomes an
            // empty string.
            value = cell;
            return true;
        }

        string text = cell.Trim();
        if (text.Length == 0)
        {
            return false;   // 空格子保留默认值
        }

        if (type == typeof(bool))
        {
            if (binding.importParam != null)
            {
                // With ImportParam, the cell is true only when it equals that value, so every
                // other text is false and never reported: with ImportParam "Y", "Y" gives true and
                // "N" gives false.
                value = text == Convert.ToString(binding.importParam, CultureInfo.InvariantCulture);
                return true;
            }
            // Otherwise only 1, 0 and a case-insensitive true or false are accepted.
            if (text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase))
            {
                value = true;
                return true;
            }
            if (text == "0" || string.Equals(text, "false", StringComparison.OrdinalIgnoreCase))
            {
                value = false;
                return true;
            }
            return Bad(binding, row, cell);
        }

        if (type.IsEnum)
        {
            long number;
            // A number is converted directly, even if it names no declared member; otherwise the
            // text is matched as a member name, ignoring case.
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                value = Enum.ToObject(type, number);
                return true;
            }
            try
            {
                value = Enum.Parse(type, text, true);
                return true;
            }
            catch (ArgumentException)
            {
                return Bad(binding, row, cell);
            }
        }

        if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
        {
            double d;
            // All three are parsed as double and then converted, so decimal values carry double
            // precision; exponent forms such as 1e3 are accepted.
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                return Bad(binding, row, cell);
            }
            value = Convert.ChangeType(d, type, CultureInfo.InvariantCulture);
            return true;
        }

        if (type.IsPrimitive)   // 整数类型
        {
            long l;
            // An integer member also accepts a whole number written as a float: "3.0" becomes 3,
            // while "2.5" is reported.
            if (!long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
            {
                double d;
                if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d) || d != Math.Floor(d))
                {
                    return Bad(binding, row, cell);
                }
                l = (long)d;
            }
            try
            {
                // A value outside the target range throws OverflowException and is reported, for
                // example 300 for a byte.
                value = Convert.ChangeType(l, type, CultureInfo.InvariantCulture);
                return true;
            }
            catch (OverflowException)
            {
                return Bad(binding, row, cell);
            }
        }

        if (typeof(UnityEngine.Object).IsAssignableFrom(type))
        {
            // 资源字段：ImportParam 是资源路径的格式，格子内容填入 {0}
            string format = binding.importParam as string;
            // For example, ImportParam "Icons/{0}" and cell sword load Icons/sword; a missing or
            // mistyped asset returns false without a warning.
            string path = string.IsNullOrEmpty(format) ? text : string.Format(format, text);
            UnityEngine.Object asset = UnityEngine.Resources.Load(path, type);
            if (asset != null && type.IsInstanceOfType(asset))
            {
                value = asset;
                return true;
            }
            return false;
        }

        return Bad(binding, row, cell);
    }

    static bool Bad(FieldBinding binding, int row, string cell)
    {
        // The reported row is 1-based over non-blank rows including the header, so the first
        // record (r = 1) is row 2.
        Mogo.Util.LoggerHelper.Warning(string.Format("CsvImporter: column {0} row {1}: \"{2}\" is not a {3} ({4})",
            binding.columnName, row + 1, cell, binding.ValueType.Name, binding.MemberName));
        return false;
    }

    #endregion

    #region 文本与行

    static string DecodeText(byte[] data)
    {
        // UTF-8，去掉BOM
        int offset = 0;
        if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
        {
            offset = 3;
        }
        return Encoding.UTF8.GetString(data, offset, data.Length - offset);
    }

    /// <summary>
    /// 按csv规则读出所有行，空行略过
    /// </summary>
    static List<string[]> ReadRows(string text)
    {
        // A character-by-character state machine: quoted is true inside a quoted cell, and
        // cellStarted marks that the current cell already has content or an opening quote.
        List<string[]> rows = new List<string[]>();
        List<string> cells = new List<string>();
        StringBuilder cell = new StringBuilder();
        bool quoted = false;
        bool cellStarted = false;
        int i = 0;
        int n = text.Length;
        while (i < n)
        {
            char c = text[i];
            if (quoted)
            {
                if (c == '"')
                {
                    // Inside quotes, a doubled quote adds one quote and a lone quote ends quoting;
                    // commas and line breaks are kept as text, so a quoted cell may span lines.
                    // Text after an unclosed quote all goes into that cell.
                    if (i + 1 < n && text[i + 1] == '"')
                    {
                        cell.Append('"');
                        i += 2;
                        continue;
                    }
                    quoted = false;
                }
                else
                {
                    cell.Append(c);
                }
                i++;
                continue;
            }
            // A quote opens quoting only at the start of a cell; elsewhere it is an ordinary
            // character, and text after a closing quote is appended to the same cell. For example,
            // a,"b,c","""" reads as a | b,c | ".
            if (c == '"' && cell.Length == 0 && !cellStarted)
            {
                quoted = true;
                cellStarted = true;
            }
            else if (c == ',')
            {
                cells.Add(cell.ToString());
                cell.Length = 0;
                cellStarted = false;
            }
            else if (c == '\r' || c == '\n')
            {
                // A CR LF pair is consumed as one line break.
                if (c == '\r' && i + 1 < n && text[i + 1] == '\n')
                {
                    i++;
                }
                EndRow(rows, cells, cell);
                cellStarted = false;
            }
            else
            {
                cell.Append(c);
                cellStarted = true;
            }
            i++;
        }
        // Flushes the last row when the text does not end with a line break; after a trailing
        // break this row is blank and dropped.
        EndRow(rows, cells, cell);
        return rows;
    }

    /// <summary>
    /// Closes the current cell and row; a row whose cells are all empty or whitespace, such as a
    /// blank line or ",,", is not kept. The cell list and builder are cleared for reuse by the next
    /// row.
    /// </summary>
    static void EndRow(List<string[]> rows, List<string> cells, StringBuilder cell)
    {
        cells.Add(cell.ToString());
        cell.Length = 0;
        bool empty = true;
        for (int i = 0; i < cells.Count; i++)
        {
            if (cells[i].Trim().Length > 0)
            {
                empty = false;
                break;
            }
        }
        if (!empty)
        {
            rows.Add(cells.ToArray());
        }
        cells.Clear();
    }

    #endregion
}

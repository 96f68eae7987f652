/*
 * Extension helpers that turn table and input text into numbers, cut strings into pieces, spell a
 * number in Chinese numerals and let a List act as a stack. The methods are independent of each
 * other. The text converters return 0 or an empty result on bad input instead of throwing, while
 * Pop needs a non-empty list.
 */
using System;

/// <summary>
/// 字符串扩展方法（配置表、界面输入里的文字转数字、切分）
/// </summary>
public static class ExtensionMethods
{
    /// <summary>
    /// 字符串为null或空
    /// </summary>
    public static bool IsNullOrEmpty(this string str)
    {
        return string.IsNullOrEmpty(str);
    }

    /// <summary>
    /// 按分隔符切分（分隔符可多字符，保留空项，与as3的split一致）
    /// </summary>
    public static string[] split(this string str, string separator)
    {
        // A null string gives an empty array, and an empty separator gives the whole string as the
        // only item; otherwise empty pieces are kept, so "a||b" split on "|" gives "a", "", "b".
        if (str == null)
        {
            return new string[0];
        }
        if (string.IsNullOrEmpty(separator))
        {
            return new string[] { str };
        }
        return str.Split(new string[] { separator }, StringSplitOptions.None);
    }

    /// <summary>
    /// 数组的第一项（as3 的 shift；数组长度不变），空数组返回默认值
    /// </summary>
    public static T shift<T>(this T[] arr)
    {
        return arr != null && arr.Length > 0 ? arr[0] : default(T);
    }

    /// <summary>
    /// 转int，非数字返回0
    /// </summary>
    public static int ToInt(this string str)
    {
        int ret;
        // Surrounding spaces are trimmed first, so " 42 " gives 42; decimals such as "4.5" and
        // values past the int range fail the parse and give 0.
        if (str == null || !int.TryParse(str.Trim(), out ret))
        {
            return 0;
        }
        return ret;
    }

    /// <summary>
    /// 转uint，非数字或负数返回0
    /// </summary>
    public static uint ToUint(this string str)
    {
        uint ret;
        // A leading minus fails the unsigned parse, so "-3" gives 0.
        if (str == null || !uint.TryParse(str.Trim(), out ret))
        {
            return 0;
        }
        return ret;
    }

    /// <summary>
    /// 数字写成中文数字（军团等级等界面文字：1→一，10→十，12→十二，105→一百零五）
    /// </summary>
    public static string ToChinese(this uint num)
    {
        string[] digits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
        string[] units = { string.Empty, "十", "百", "千" };
        if (num == 0)
        {
            return digits[0];
        }
        // Ten thousand and above is split into a count of 萬 and a remainder, and a remainder under
        // 1000 gets 零 between them: 10005 gives 一萬零五.
        if (num >= 10000)
        {
            uint high = num / 10000;
            uint low = num % 10000;
            string ret = high.ToChinese() + "萬";
            if (low == 0)
            {
                return ret;
            }
            return ret + (low < 1000 ? digits[0] : string.Empty) + low.ToChinese();
        }
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        bool zero = false;
        // Walks from thousands down to units. A zero digit only sets a pending 零 once something
        // has been written, and that 零 goes before the next non-zero digit, so 105 gives 一百零五 and
        // 1000 gives 一千 with no trailing 零.
        for (int u = 3; u >= 0; u--)
        {
            uint d = num / (uint)Math.Pow(10, u) % 10;
            if (d == 0)
            {
                zero = sb.Length > 0;
                continue;
            }
            if (zero)
            {
                sb.Append(digits[0]);
                zero = false;
            }
            // A leading 1 in the tens place drops its digit, so 12 gives 十二, but inside a larger
            // number it stays, so 110 gives 一百一十.
            if (!(d == 1 && u == 1 && sb.Length == 0))
            {
                sb.Append(digits[d]);
            }
            sb.Append(units[u]);
        }
        return sb.ToString();
    }

    /// <summary>
    /// 按顺序把%s换成参数（同 DebugTrace.Printf）
    /// </summary>
    public static string Printf(this string format, params string[] args)
    {
        return DebugTrace.Printf(format, args);
    }

    /// <summary>
    /// 加到列表末尾（当栈/堆用）
    /// </summary>
    public static void Push<T>(this System.Collections.Generic.List<T> list, T val)
    {
        list.Add(val);
    }

    /// <summary>
    /// 取出并移除列表末尾的元素
    /// </summary>
    public static T Pop<T>(this System.Collections.Generic.List<T> list)
    {
        // The list must not be empty: on an empty list the index is -1 and the indexer throws.
        T val = list[list.Count - 1];
        list.RemoveAt(list.Count - 1);
        return val;
    }
}

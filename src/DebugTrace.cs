/*
 * Routes messages to LoggerHelper by level and offers a small %s substitution helper.
 */
using System;
using System.Text;

/// <summary>
/// 调试输出与格式化：Printf 依次把格式串中的 %s 换成参数
/// </summary>
public class DebugTrace : UnityEngine.MonoBehaviour
{
    public static void add(int level, string msg)
    {
        // Level 2 and above log as errors, lower levels as info.
        if (level >= 2)
            Mogo.Util.LoggerHelper.Error(msg);
        else
            Mogo.Util.LoggerHelper.Info(msg);
    }

    public static void Log(object msg)
    {
        Mogo.Util.LoggerHelper.Debug(msg == null ? "null" : msg.ToString());
    }

    public static string Printf(string format, params string[] args)
    {
        if (format == null)
            return string.Empty;
        StringBuilder sb = new StringBuilder();
        int start = 0;
        int argIndex = 0;
        int found;
        // Stops at whichever runs out first: Printf("%s hit %s for %s", "A", "B") gives "A hit B
        // for %s", and extra args are ignored.
        while (argIndex < args.Length && (found = format.IndexOf("%s", start, StringComparison.Ordinal)) >= 0)
        {
            sb.Append(format, start, found - start);
            sb.Append(args[argIndex++]);
            start = found + 2;
        }
        sb.Append(format, start, format.Length - start);
        return sb.ToString();
    }
}

/*
 * Static helpers that create directories, write text files, trigger memory collection, check a key
 * on a LitJson object and split UTF-8 csv bytes into one flat list of cells.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LitJson;
using UnityEngine;

/// <summary>
/// 通用工具：写盘、目录、垃圾回收、json 键检查、csv 文本拆格
/// </summary>
public static class UtilityTools
{
    public static void CheckDirectory(string dir)
    {
        // Null or empty is skipped. Path.GetDirectoryName of a bare file name gives an empty
        // string, so such a file is written to the current directory.
        if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
    }

    /// <summary>写文件（覆盖），目录不存在则创建</summary>
    public static void WriteFileToDisk(string path, string content)
    {
        CheckDirectory(Path.GetDirectoryName(path));
        // new UTF8Encoding(false) writes no byte-order mark; null content gives an empty file.
        File.WriteAllText(path, content ?? string.Empty, new UTF8Encoding(false));
    }

    /// <summary>写文本文件（覆盖），先写临时文件再替换，避免写到一半</summary>
    public static void WriteTextToDisk(string path, string content)
    {
        CheckDirectory(Path.GetDirectoryName(path));
        string tempPath = path + ".tmp";
        File.WriteAllText(tempPath, content ?? string.Empty, new UTF8Encoding(false));
        if (File.Exists(path))
        {
            // File.Move throws when the target exists, so the old file is deleted first; a .tmp
            // file left behind by an earlier failure is overwritten by the next write.
            File.Delete(path);
        }
        File.Move(tempPath, path);
    }

    /// <summary>
    /// 回收内存：level 的各位依次表示 释放未用资源、GC、再次 GC
    /// </summary>
    public static void GarbageCollect(int level)
    {
        // level is a bit mask: 1 unloads only, 3 unloads and collects once, 7 also waits for
        // finalizers and collects a second time, and 0 does nothing.
        if ((level & 1) != 0)
        {
            Resources.UnloadUnusedAssets();
        }
        if ((level & 2) != 0)
        {
            GC.Collect();
        }
        if ((level & 4) != 0)
        {
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }

    public static bool JsonDataContainsKey(JsonData data, string key)
    {
        // A null value or a JSON array or scalar gives false instead of reaching ContainsKey.
        if (data == null || !data.IsObject)
        {
            return false;
        }
        return data.ContainsKey(key);
    }

    /// <summary>
    /// csv 表的字节转成逐格的字符串（按行，再按逗号；空行跳过；首行是表头）
    /// </summary>
    public static string[] BytesToClass(byte[] bytes)
    {
        if (bytes == null)
        {
            return new string[0];
        }
        string text = Encoding.UTF8.GetString(bytes);
        // A leading UTF-8 byte-order mark decodes to U+FEFF; it is dropped so the first cell does
        // not start with it.
        if (text.Length > 0 && text[0] == '\uFEFF')
        {
            text = text.Substring(1);
        }
        List<string> cells = new List<string>();
        // Splitting on both \r and \n with empty entries removed handles \r\n endings. Rows are
        // not kept apart: "a,b\r\nc,d" gives a, b, c, d. Cells are not trimmed.
        string[] lines = text.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < lines.Length; i++)
        {
            // Lines made only of spaces or tabs are skipped as well.
            if (lines[i].Trim().Length == 0)
            {
                continue;
            }
            cells.AddRange(lines[i].Split(','));
        }
        return cells.ToArray();
    }
}

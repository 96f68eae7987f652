/*
 * Writes and reads whole UTF-8 text files by path.
 */
using System.IO;
using System.Text;

/// <summary>
/// 本地文件读写（UpManager 的版本号与文件列表）
/// </summary>
public static class FileApp
{
    public static void WriteFileToDisk(string path, string content)
    {
        string dir = Path.GetDirectoryName(path);
        // The parent folder is created when it is missing, null content writes an empty file, and
        // the UTF-8 output has no byte order mark.
        if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
        File.WriteAllText(path, content ?? string.Empty, new UTF8Encoding(false));
    }

    /// <summary>读文本文件，不存在时返回空串</summary>
    public static string ReadLocalFile(string path)
    {
        if (!File.Exists(path))
        {
            return string.Empty;
        }
        return File.ReadAllText(path, Encoding.UTF8);
    }
}

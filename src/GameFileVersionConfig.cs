/*
 * Describes one file's entry in a version table, read from named columns: file name, MD5 text,
 * size and a local-use flag.
 */
using System;

using UnityEngine;

[Serializable]
public class GameFileVersionConfig
{
    [ColumnMapping("filename")]
    public string filename;  //文件名
    [ColumnMapping("md5text")]
    public string md5text;  //MD5值
    [ColumnMapping("fileSize")]
    public int fileSize;   //文件长度
    [ColumnMapping("useLocal")]
    public int useLocal = 1;    //选择本地使用

    public GameFileVersionConfig()
    {
    }

    public static int Length = 3;		// 文本文件中对象总共占的行数
}

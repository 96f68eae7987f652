/*
 * Holds one row of the push-message config, where type 1 rows use hour and minutes and type 2 rows
 * use seconds; the seven mapped columns match Length, which the parser uses as the row width.
 */
using System;
using UnityEngine;

[Serializable]
public class PushMesInfor
{
    [ColumnMapping("Id")]
    public int id;
    [ColumnMapping("Type")]
    public int type;
    [ColumnMapping("Title")]
    public string title;
    [ColumnMapping("Content")]
    public string content;
    [ColumnMapping("Hour")]
    public int hour;
    [ColumnMapping("Minutes")]
    public int minutes;
    [ColumnMapping("Seconds")]
    public int seconds;

    public static int Length = 7;
}

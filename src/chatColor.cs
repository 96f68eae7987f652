/*
 * Maps one source chat color string to its target color.
 */
using System;


[Serializable]
public class chatColor
{
    [ColumnMapping("原颜色")]
    public string color;
    [ColumnMapping("目标颜色")]
    public string targetColor;

    public chatColor()
    {
    }
}

/*
 * Grows a grid to at least count rows by cloning a template, shows the first count rows and hides
 * the rest. It then asks the grid to lay out again on its next update.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 列表的行：在 grid 下按模板 item（布局里不显示的一行）补足 count 行并显示，多出的行隐藏；返回显示的各行上的组件 T
/// </summary>
public static class UIRows
{
    public static List<T> Fill<T>(Transform grid, GameObject item, int count) where T : Component
    {
        List<T> rows = new List<T>();
        // With 2 existing children and count 5, clones named item.name+2 through item.name+4 are
        // added. A count of 0 or less adds none and hides every row.
        for (int i = grid.childCount; i < count; i++)
        {
            NGUITools.AddChild(grid.gameObject, item).name = item.name + i;
        }
        for (int i = 0; i < grid.childCount; i++)
        {
            GameObject row = grid.GetChild(i).gameObject;
            NGUITools.SetActive(row, i < count);
            if (i < count)
            {
                rows.Add(row.GetComponent<T>());
            }
        }
        UIGrid layout = grid.GetComponent<UIGrid>();
        if (layout != null)
        {
            layout.repositionNow = true;
        }
        return rows;
    }
}

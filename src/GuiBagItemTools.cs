/*
 * Creates GuiBagItem slots from a Resources prefab and lays them out under a parent in a grid of
 * rows and columns. A single shared instance is created on first use.
 */
using UnityEngine;

/// <summary>
/// 批量生成界面上的物品格子（GuiBagItem）：按列排开，超过一行时换行
/// </summary>
public class GuiBagItemTools
{
    private static GuiBagItemTools _instance;

    /// <summary>物品格子的界面模板（Resources 路径）</summary>
    public string templatePath = "UI/GuiBagItem";

    public static GuiBagItemTools instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GuiBagItemTools();
            }
            return _instance;
        }
    }

    /// <summary>在 parent 下生成一个物品格子</summary>
    public GuiBagItem CreateGuiBagItem(Transform parent)
    {
        // The prefab is loaded on every call; if it is missing, an empty child is made and given
        // the component instead.
        GameObject template = Resources.Load(templatePath) as GameObject;
        GameObject go = template != null ? NGUITools.AddChild(parent.gameObject, template) : NGUITools.AddChild(parent.gameObject);
        go.name = "GuiBagItem";
        GuiBagItem item = go.GetComponent<GuiBagItem>();
        if (item == null)
        {
            item = go.AddComponent<GuiBagItem>();
        }
        item.Maincreat();
        return item;
    }

    /// <summary>一行 count 个，间距 width；active 为格子初始是否显示</summary>
    public GuiBagItem[] CreateGuiBagItems(Transform parent, int count, float width, bool active = true)
    {
        // Column count equals item count and height equals width, so all items go in one row.
        return CreateGuiBagItems(parent, count, width, count, width, active);
    }

    /// <summary>共 count 个，每行 column 个，横向间距 width、纵向间距 height</summary>
    public GuiBagItem[] CreateGuiBagItems(Transform parent, int column, float width, int count, float height)
    {
        return CreateGuiBagItems(parent, column, width, count, height, true);
    }

    private GuiBagItem[] CreateGuiBagItems(Transform parent, int column, float width, int count, float height, bool active)
    {
        if (column <= 0)
        {
            column = 1;
        }
        // A negative count gives an empty array, and a column count of 0 or less is treated as 1.
        GuiBagItem[] items = new GuiBagItem[Mathf.Max(0, count)];
        for (int i = 0; i < items.Length; i++)
        {
            GuiBagItem item = CreateGuiBagItem(parent);
            // Item i goes to column i % column and row i / column, with rows going down: with 4
            // columns, width 100 and height 110, item 5 lands at (100, -110).
            item.transform.localPosition = new Vector3(width * (i % column), -height * (i / column), 0);
            item.transform.localScale = Vector3.one;
            item.gameObject.SetActive(active);
            items[i] = item;
        }
        return items;
    }
}

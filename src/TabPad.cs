/*
 * Keeps the tab toggles and pages in step with one selected index, switching on the toggle and
 * page at that index and all others off; showing the pad reselects the requested page.
 */
using UnityEngine;

/// <summary>
/// 带页签的界面：ShowPad(true, 页) 打开到第几页（0 开始）
/// </summary>
public class TabPad : PadBase
{
    public UIToggle[] tabs = new UIToggle[0];
    public GameObject[] pages = new GameObject[0];
    public int currentTab;

    public override void ShowPad(bool isShow, int type)
    {
        base.ShowPad(isShow);
        if (isShow)
        {
            SelectTab(type);
        }
    }

    public void SelectTab(int index)
    {
        // An index outside both arrays turns every toggle and page off, while the index is still
        // stored in currentTab.
        currentTab = index;
        for (int i = 0; i < tabs.Length; i++)
        {
            if (tabs[i] != null)
            {
                tabs[i].value = i == index;
            }
        }
        for (int i = 0; i < pages.Length; i++)
        {
            NGUITools.SetActive(pages[i], i == index);
        }
    }

    /// <summary>按页签对象名选中</summary>
    public void SelectTab(string name)
    {
        for (int i = 0; i < tabs.Length; i++)
        {
            if (tabs[i] != null && tabs[i].name == name)
            {
                SelectTab(i);
                return;
            }
        }
    }
}

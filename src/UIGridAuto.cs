/*
 * Re-lays out the grid on every frame in which a reposition is requested or the child count has
 * changed.
 */
using UnityEngine;

/// <summary>
/// 自动排列的格子：显示的子物体个数变了（或要求 repositionNow）就重新排列，一直保持启用（UIGrid 排一次就停）
/// </summary>
public class UIGridAuto : UIGrid
{
    private int lastCount = -1;

    protected override void Start()
    {
        Reposition();
        lastCount = GetChildList().Count;
    }

    protected override void Update()
    {
        int count = GetChildList().Count;
        if (mReposition || count != lastCount)
        {
            mReposition = false;
            lastCount = count;
            Reposition();
        }
    }
}

using UnityEngine;

/// <summary>
/// 背包界面：按页签（背包、仓库…）打开；从仓库 NPC 打开时记下 NPC
/// </summary>
public class BagPad : PadBase
{
    public UIToggle[] tabs = new UIToggle[0];
    /// <summary>转职入口（转职开放后显示）</summary>
    public GameObject transBtn;
    /// <summary>打开仓库的 NPC（0 为不是从仓库 NPC 打开）</summary>
    public uint _wareHouseNpcId;

    public int currentTab = 1;

    public override void ShowPad(bool isShow, int type)
    {
        currentTab = type;
        base.ShowPad(isShow);
        if (isShow)
        {
            for (int i = 0; i < tabs.Length; i++)
            {
                if (tabs[i] != null)
                {
                    tabs[i].value = i == type - 1;
                }
            }
        }
        else
        {
            _wareHouseNpcId = 0;
        }
    }

    /// <summary>转职入口按转职系统是否开放显示</summary>
    public void SetTransShow()
    {
        NGUITools.SetActive(transBtn, GUIManager.Instance.CheckSystemOpened("Transfer"));
    }
}

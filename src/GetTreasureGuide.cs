/*
 * Treasure dungeon guide: opening it shows the guide and the left mission panel, filled with the
 * player's current mission text. The player can fold that panel away or open it again.
 */
using System.Collections.Generic;
using Cross;
using UnityEngine;

/// <summary>
/// 夺宝副本的引导：左侧可收起的任务追踪（副本里也显示任务进度）
/// </summary>
public class GetTreasureGuide : CopyGuideBase
{
    public GameObject LeftContainer;
    public UILabel missionText;

    public void _setModeD()
    {
        ShowGuide();
        NGUITools.SetActive(LeftContainer, true);
        _setMission(PlayerManager.Instance.mission._content);
    }

    public bool IsLeftContainerShowed()
    {
        return LeftContainer != null && LeftContainer.activeSelf;
    }

    /// <summary>左侧收起/展开</summary>
    public void OnClickLeft()
    {
        // Flips whatever state activeSelf reports, so no separate flag is kept.
        NGUITools.SetActive(LeftContainer, !IsLeftContainerShowed());
    }

    /// <summary>任务追踪的内容（Mission.getMissionContent 的每项的 str）</summary>
    public void _setMission(List<Variant> content)
    {
        if (missionText == null)
        {
            return;
        }
        string str = string.Empty;
        if (content != null)
        {
            for (int i = 0; i < content.Count; i++)
            {
                // Entries that are null or lack a "str" key are skipped; each of the rest becomes
                // one line.
                if (content[i] != null && content[i].ContainsKey("str"))
                {
                    str += content[i]["str"]._str + "\n";
                }
            }
        }
        missionText.text = str;
    }
}

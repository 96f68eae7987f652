/*
 * Syncs the settings widgets from stored and server data. The graphic level toggle that matches
 * SystemSettingData.GraphicLevel is switched on and the others off. The offline hang-up toggle and
 * the remaining-time label come from an s2c_ply_msg.
 */
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 系统设置：画面等级、周围显示人数、离线挂机选项与剩余时间
/// </summary>
public class pad_system : PadBase
{
    /// <summary>画面等级 0~3 的选项</summary>
    public UIToggle[] settingLevelToggles = new UIToggle[0];
    public UISlider showPlayerNum;
    public UILabel showPlayerLabel;
    public UIToggle offlineRobotToggle;
    public UILabel offlineTimeLabel;

    /// <summary>按保存的画面等级选中选项</summary>
    public void UpdateSettingLevelToggle()
    {
        int level = Singleton<SystemSettingData>.Instance.GraphicLevel;
        for (int i = 0; i < settingLevelToggles.Length; i++)
        {
            if (settingLevelToggles[i] != null)
            {
                // A stored level outside the array's range leaves every toggle off.
                settingLevelToggles[i].value = i == level;
            }
        }
    }

    /// <summary>离线挂机的设置</summary>
    public void RefreshOffLineOption(s2c_ply_msg msg)
    {
        RefreshTimeLabel(msg);
        if (offlineRobotToggle != null)
        {
            offlineRobotToggle.value = msg.offline_time > 0;
        }
    }

    /// <summary>离线挂机剩余时间</summary>
    public void RefreshTimeLabel(s2c_ply_msg msg)
    {
        if (offlineTimeLabel != null)
        {
            // Mathf.Max keeps the value from going below 0 before the cast to uint.
            offlineTimeLabel.text = UIUtility.get_time((uint)Mathf.Max(0, msg.offline_time), true, true);
        }
    }
}

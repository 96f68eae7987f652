/*
 * Sets the boss name and description labels, skipping any that are unset, and shows or hides the
 * pad.
 */
using UnityEngine;

/// <summary>
/// BOSS 介绍（过场里出现 BOSS 时）
/// </summary>
public class Pad_BossInfo : PadBase
{
    public UILabel nameLabel;
    public UILabel descLabel;

    public void ShowBossInfo(string name, string desc, bool show)
    {
        if (nameLabel != null)
        {
            nameLabel.text = name;
        }
        if (descLabel != null)
        {
            descLabel.text = desc;
        }
        // The same call both fills and hides, depending on show.
        ShowPad(show);
    }
}

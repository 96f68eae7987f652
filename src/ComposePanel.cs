/// <summary>
/// 合成界面：宝石、坐骑、护甲、内甲、装备升级、其他、暗器、武勋装备页（页签按对象名）
/// </summary>
public class ComposePanel : TabPad
{
    private string pendingToggle;

    /// <summary>打开时选中名为 name 的页签</summary>
    public void SetCurToggle(string name)
    {
        // The name is kept so that a later ShowPad(true) can select it; if the panel is already
        // visible the tab is switched right away.
        pendingToggle = name;
        if (IsShow())
        {
            SelectTab(name);
        }
    }

    public override void ShowPad(bool isShow)
    {
        base.ShowPad(isShow);
        // pendingToggle is never cleared in this class, so every later open reselects the last
        // requested tab.
        if (isShow && !string.IsNullOrEmpty(pendingToggle))
        {
            SelectTab(pendingToggle);
        }
    }
}

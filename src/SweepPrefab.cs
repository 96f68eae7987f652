/*
 * Fills one row of the sweep results: a null entry hides the row, otherwise the run number is
 * formatted into the localized sweeptimes template and the rewards are rendered through
 * APP.GetAwardItemsText with a newline as the line separator.
 */
using Cross;
using UnityEngine;

/// <summary>
/// 扫荡弹窗（SweepPanel）里的一行：第几次扫荡和这次得到的奖励
/// data: {idx, exp, gld, itm:[{id,cnt}], ...}（奖励字段同副本奖励配置）
/// </summary>
public class SweepPrefab : MonoBehaviour
{
    public UILabel Times;
    public UILabel Awards;

    public void SetData(Variant data)
    {
        if (data == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        if (Times != null)
        {
            string fmt = SystemManager.database.GetLanguagePark("multiLvlInfo", "sweeptimes");
            // A missing idx is formatted as an empty string.
            Times.text = DebugTrace.Printf(fmt, data.ContainsKey("idx") ? data["idx"]._str : string.Empty);
        }
        if (Awards != null)
        {
            Awards.text = APP.Instance.GetAwardItemsText(data, APP.createGroup("flag", true, "short", true, "changeline", "\n"));
        }
    }
}

/*
 * Drives the welfare gift pad. It opens the pad at a given page, fills the offline-experience page
 * from the server's offline data, blanks that page once the experience is claimed, and shows the
 * questionnaire count and claim button. Each fill method skips labels that are not assigned.
 */
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 福利（新手礼包）界面：签到、在线、离线经验、问卷等页
/// </summary>
public class Pad_GiftBag : TabPad
{
    /// <summary>离线挂机结束后第一次打开时跳到离线页</summary>
    public bool isNeedOpenOffLine = true;
    public UILabel offlineTimeLabel;
    public UILabel offlineExpLabel;
    public GameObject offlineGetBtn;
    public UILabel questionsLabel;
    public GameObject questionsGetBtn;

    /// <summary>打开到第 type 页</summary>
    public void openPanel(bool isShow, uint type)
    {
        // The page number is passed straight to ShowPad as the tab index.
        ShowPad(isShow, (int)type);
    }

    public void Closed()
    {
        ShowPad(false);
    }

    /// <summary>离线时长与可领的经验</summary>
    public void InitOffLine(s2c_get_ol_tm_res data)
    {
        if (offlineTimeLabel != null)
        {
            offlineTimeLabel.text = UIUtility.get_time(data.ofla_tm, true, true);
        }
        if (offlineExpLabel != null)
        {
            offlineExpLabel.text = data.bndyb_add.ToString();
        }
        // The claim button shows only when there is some offline time. A time of 0 hides it.
        NGUITools.SetActive(offlineGetBtn, data.ofla_tm > 0);
    }

    /// <summary>离线经验领完：清空显示</summary>
    public void UndoExpRes()
    {
        // Puts the page in the same state InitOffLine gives for zero offline time: time 0,
        // experience "0", and the claim button hidden.
        if (offlineTimeLabel != null)
        {
            offlineTimeLabel.text = UIUtility.get_time(0, true, true);
        }
        if (offlineExpLabel != null)
        {
            offlineExpLabel.text = "0";
        }
        NGUITools.SetActive(offlineGetBtn, false);
    }

    /// <summary>问卷：题数与是否已领奖</summary>
    public void InitQuestions(curr_feed_back info)
    {
        if (questionsLabel != null)
        {
            // A null question list counts as 0.
            questionsLabel.text = info.ques != null ? info.ques.Count.ToString() : "0";
        }
        // The claim button stays visible until the server reports the reward as taken.
        NGUITools.SetActive(questionsGetBtn, !info.isgot);
    }
}

/*
 * Drives the marriage pad and its divorce and love-level child windows. The last marriage response
 * is cached in marryData and the current points in curPt. RefreshMarryInfoData updates both, and
 * refreshMarryPlane, setMarryStone and nowFintingScore read them, so these show old or empty
 * values until a refresh has run. CloseMarry clears the cache, which hides the main-screen
 * marriage icon.
 */
using System.Collections.Generic;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 结婚界面：求婚、婚戒、情缘积分、爱情与甜蜜等级、情缘任务限时、离婚、送花
/// </summary>
public class Pad_Marry : TabPad
{
    /// <summary>离婚窗口</summary>
    public MarryDivorce _toDivorce;
    /// <summary>结婚（爱情等级）窗口</summary>
    public MarryLevelPage _toMarry;

    public GameObject askMarryPage;
    public UILabel askMarryLabel;
    public UISprite ringIcon;
    public UILabel ptLabel;
    public UILabel lvlLabel;
    public UILabel mateLabel;
    public UILabel sweetLvlLabel;
    public UILabel sweetPtLabel;
    public UILabel logLabel;
    public UILabel missionTimeLabel;
    public UILabel scoreLabel;
    public UILabel stoneLabel;
    public GameObject sendFlowerPage;
    public GameObject marryMainIcon;

    private s2c_marry_res marryData;
    private int curPt;

    /// <summary>对方求婚：显示求婚页</summary>
    public void OpenAskMarryPage(s2c_marry_res msg)
    {
        // The proposal sits on tab 1, so the pad opens there before the proposal page is shown.
        ShowPad(true, 1);
        NGUITools.SetActive(askMarryPage, true);
        if (askMarryLabel != null)
        {
            // The proposer's cid is shown as the text.
            askMarryLabel.text = msg.cid.ToString();
        }
    }

    public void SetRingShow(int tpid)
    {
        if (ringIcon != null)
        {
            // The sprite name is the ring's tpid as text, so the atlas needs a sprite named after
            // each ring id.
            ringIcon.spriteName = tpid.ToString();
        }
    }

    /// <summary>关掉求婚、送花等子页</summary>
    public void CloseUI()
    {
        NGUITools.SetActive(askMarryPage, false);
        NGUITools.SetActive(sendFlowerPage, false);
    }

    public void OpenSendFlower()
    {
        NGUITools.SetActive(sendFlowerPage, true);
    }

    /// <summary>积分增加 add，当前总积分 total（0 为只加）</summary>
    public void changelodingbar(int add, int total)
    {
        // A positive total replaces the points; a total of 0 or below adds instead. With curPt 50:
        // add 10 and total 0 gives 60, while add 10 and total 80 gives 80.
        curPt = total > 0 ? total : curPt + add;
        if (ptLabel != null)
        {
            ptLabel.text = curPt.ToString();
        }
    }

    public void RefreshMarryInfoData(s2c_marry_res data)
    {
        marryData = data;
        // A null response blanks the level and mate labels but leaves the points label as it was.
        if (data == null)
        {
            if (lvlLabel != null) lvlLabel.text = string.Empty;
            if (mateLabel != null) mateLabel.text = string.Empty;
            return;
        }
        // Negative fields are skipped and their labels keep the old value. A pt of 0 passes total
        // 0, which adds 0 and keeps the old points.
        if (data.pt >= 0)
        {
            changelodingbar(0, data.pt);
        }
        if (lvlLabel != null && data.lvl >= 0)
        {
            lvlLabel.text = data.lvl.ToString();
        }
        if (mateLabel != null)
        {
            // With no mate, the label is blank.
            mateLabel.text = data.mate != null ? data.mate.cid.ToString() : string.Empty;
        }
    }

    /// <summary>主界面上的结婚图标：已结婚时显示</summary>
    public void refreshMarryPlane()
    {
        // The icon shows only when the cached response has a mate.
        NGUITools.SetActive(marryMainIcon, marryData != null && marryData.mate != null);
    }

    /// <summary>情缘对话记录的条数</summary>
    public void reflshLogInfo(s2c_marry_res data)
    {
        if (logLabel != null)
        {
            // A null log counts as 0.
            logLabel.text = data.dlglog != null ? data.dlglog.Count.ToString() : "0";
        }
    }

    /// <summary>当前积分（评分）</summary>
    public void nowFintingScore()
    {
        if (scoreLabel != null)
        {
            scoreLabel.text = curPt.ToString();
        }
    }

    /// <summary>婚姻石：爱情等级</summary>
    public void setMarryStone()
    {
        if (stoneLabel != null && marryData != null)
        {
            // Reads matelvl from the cached response. Before any refresh, nothing changes.
            stoneLabel.text = marryData.matelvl.ToString();
        }
    }

    public void ReflushSweetlvl(s2c_marry_res sweet, bool anim)
    {
        // A null response leaves both labels unchanged.
        if (sweet == null)
        {
            return;
        }
        if (sweetLvlLabel != null)
        {
            sweetLvlLabel.text = sweet.swlvl.ToString();
        }
        if (sweetPtLabel != null)
        {
            sweetPtLabel.text = sweet.swpt.ToString();
        }
    }

    /// <summary>情缘任务关卡的开始时间</summary>
    public void reflshMissiontime(List<msg_marry_marry_levels> levels)
    {
        // Only the first level's createtm is shown. A null or empty list leaves the label
        // unchanged.
        if (missionTimeLabel != null && levels != null && levels.Count > 0)
        {
            missionTimeLabel.text = SystemClass.getTimestring(levels[0].createtm);
        }
    }

    /// <summary>离婚后关闭</summary>
    public void CloseMarry()
    {
        // The cache is cleared before refreshMarryPlane runs, so the icon hides.
        marryData = null;
        CloseUI();
        refreshMarryPlane();
        ShowPad(false);
    }
}

/// <summary>
/// 离婚窗口：强制离婚的申请、结果
/// </summary>
public class MarryDivorce : MonoBehaviour
{
    public UILabel stateLabel;

    /// <summary>
    /// Shared by every divorce state: shows the window and sets its text from the "marry" language
    /// entries by key.
    /// </summary>
    private void Show(string key)
    {
        gameObject.SetActive(true);
        if (stateLabel != null)
        {
            stateLabel.text = SystemManager.database.GetLanguagePark("marry", key);
        }
    }

    public void DivorceForce()
    {
        Show("divorce_force");
    }

    public void DisappearDivrce()
    {
        gameObject.SetActive(false);
    }

    public void DivorForceSucess()
    {
        Show("divorce_succ");
    }

    public void DivorForceDefeated()
    {
        Show("divorce_fail");
    }
}

/// <summary>
/// 爱情等级页
/// </summary>
public class MarryLevelPage : MonoBehaviour
{
    public UILabel lvlLabel;

    public void ReflshMarryLvl(s2c_marry_res msg)
    {
        // A negative level leaves the label unchanged.
        if (lvlLabel != null && msg.lvl >= 0)
        {
            lvlLabel.text = msg.lvl.ToString();
        }
    }
}

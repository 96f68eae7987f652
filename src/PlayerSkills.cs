/*
 * Drives a four-tab skill panel: qigong skills grouped by career level, attack books, assist books
 * and cloak skills. Server data arrives through refreshSkillList and refreshBookList, which sort
 * skills and books by their config type into lists. _resetAttkBookList and _resetAssisBookList
 * then merge the owned books with the configured book list for the player's career and camp,
 * adding unlearned placeholders. The showTog methods set curTogID, hide every tab with closAllTog,
 * show one tab, and call refreshSkillData, which fills that tab's row prefabs. Upgrade checks turn
 * config into a MultiNeed of requirements, compare it with character stats and bag counts, and
 * send an upgrade message when all are met; CheckRedPoint reuses these checks to set the tab
 * badges.
 */
using Cross;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Extends PadBase; IsShow, ShowPad, OnEnable, OnDisable and CheckRedPoint come from or are
/// overridden against that base, and most refresh paths do nothing unless IsShow reports the pad
/// visible.
/// </summary>
public class PlayerSkills : PadBase
{
    public UITexture MainBg;
    /// <summary>
    /// Parent of the qigong row prefabs created by CreatQiPrefab.
    /// </summary>
    public Transform tfLeftList;
    /// <summary>
    /// Parent of the attack-book rows; row i under it is the row for book i of
    /// _resetAttkBookListarr.
    /// </summary>
    public Transform tfLeftList2;
    /// <summary>
    /// Parent of the assist-book rows; row i is the row for book i of _resetAssisBookListArr.
    /// </summary>
    public Transform tfLeftList3;
    /// <summary>
    /// RefreshCloakDate moves the rows of learned cloak skills under this transform, and its child
    /// count decides whether NoCloakSkillMsg shows.
    /// </summary>
    public Transform tfLeftList4;
    /// <summary>
    /// RefreshCloakDate puts cloak rows here first and moves only the learned ones on to
    /// tfLeftList4, so this holds the cloak skills not yet learned.
    /// </summary>
    public Transform tfLeftList4_1;
    /// <summary>
    /// Right-hand panels for tabs 1 to 4; closAllTog hides all of them, and each showTog method
    /// turns its own panel back on.
    /// </summary>
    public GameObject rightList;
    public GameObject rightList2;
    public GameObject rightList3;
    public GameObject rightList4;
    public UIScrollView QIscrollview;
    public UIScrollView ATTscrollview;
    public UIScrollView Assscrollview;
    public UIGrid LeftToggles;
    public UIToggle LeftTog1;
    public UIToggle LeftTog2;
    public UIToggle LeftTog3;
    public UIToggle LeftTog4;
    public GameObject QISkillPrefab;
    public GameObject AttSkillPrefab;
    public GameObject CloakSkillPrefab;
    public CloakTips tips;
    public PlayerSkillsIntro ShowATTTipPanel;
    public PlayerSkillsIntro ShowASSTipPanel;
    /// <summary>
    /// Selected tab: 1 qigong, 2 attack books, 3 assist books, 4 cloak, 0 before any tab has been
    /// shown. Most dispatch methods branch on it, and addNewSkill can change it without changing
    /// the UI.
    /// </summary>
    public int curTogID;
    /// <summary>
    /// Index of the selected book in _resetAttkBookListarr or _resetAssisBookListArr, depending on
    /// curTogID; changebookTxt sets it, and getCurNeedShowBookSkill and btn_UPbook index with it.
    /// </summary>
    public int curTogTitleID;
    public skillsInfo CurrSkinfo;
    /// <summary>
    /// Book that btn_UPbook tries to upgrade; changebookTxt sets it to the selected book.
    /// </summary>
    public skillbooks CurrBook;
    /// <summary>
    /// RefreshQiDate writes into these rows only when their count equals the number of groups in
    /// the qigong data, which initQiGongSkillData builds with one group per entry of curCarrLVL.
    /// </summary>
    public List<QiskillPrefab> qiSkill = new List<QiskillPrefab>();
    /// <summary>
    /// Attack rows, aligned by index with _resetAttkBookListarr; SetATTSKillData rebuilds them on
    /// the first attack-tab open, and RefreshAttData appends more when the book list grows.
    /// </summary>
    private List<GuiSkillTemple> attSkill = new List<GuiSkillTemple>();
    private List<GuiSkillTemple> assisSkill = new List<GuiSkillTemple>();
    private List<skillCloakprefab> cloakSkill = new List<skillCloakprefab>();
    /// <summary>
    /// True until showTog1 runs its first-open path; while true, SetQIskILL also fills the
    /// career-name and qexp labels.
    /// </summary>
    private bool FirstOpen = true;
    public GameObject ShowQiPanel;
    public skillprefabpanel _skillprefabpanel;
    public UILabel QiSkillPageCarrName;
    public UILabel QiSkillQexp;
    public UITexture QISkillBG;
    public GameObject QiPoint;
    public GameObject AttPoint;
    public GameObject AuxPoint;
    public UIScrollView Attcurskill;
    public UIScrollView Attnextskill;
    public UIScrollView Asscurskill;
    public UIScrollView Assnextskill;
    public UILabel CloakSkillName;
    public GameObject NoCloakSkillMsg;
    public GuiBagItem CloakBagItem;
    public UIGrid gridOne;
    public UIGrid gridTwo;
    /// <summary>
    /// Extra qigong levels allowed beyond the configured cap. OnEnable recomputes it from equipped
    /// items, and upLvlQiGong and _canLearnQiSkills add it to the per-skill maximum.
    /// </summary>
    public int limitAddNum;
    /// <summary>
    /// Effect started by PlayBomEff; Update hides it once it has stopped playing.
    /// </summary>
    public UISpriteAnimation bomEffect;
    /// <summary>
    /// Hint tween shown by ShowTipEff when a book upgrade fails for lack of items; the requirement
    /// check hides it when an upgrade needs no items.
    /// </summary>
    public UIPlayTween playTween;
    /// <summary>
    /// Index of the last learned book found in the attack list by RefreshAttData; showTog2 selects
    /// that book when the tab opens. _AssIDIndex plays the same role for the assist list.
    /// </summary>
    private int _AttIDIndex;
    private int _AssIDIndex;
    /// <summary>
    /// Bag item found by clearQexp and consumed by Doclear when the player confirms the dialog.
    /// </summary>
    private BagItem item;

    /// <summary>
    /// Raw skill lists, one per skill type, rebuilt on every refreshSkillList call from the
    /// server's skill dictionary.
    /// </summary>
    protected List<skillsInfo> _skillArr;
    protected List<skillsInfo> _attkSkillArr;
    protected List<skillsInfo> _assisSkillArr;
    protected List<skillsInfo> _cloakSkillArr;
    /// <summary>
    /// Filtered copies of the raw lists with skills marked "general" removed; the _change methods
    /// update them in place when a skill is learned or upgraded.
    /// </summary>
    private List<skillsInfo> _resetSkillListarr;
    private List<skillsInfo> _resetAttkSkillList;
    private List<skillsInfo> _resetAssisSkillList;
    /// <summary>
    /// Set by the message-collecting isCanUpSkillLvl overload when a required item is short;
    /// upLvlBook reads it to decide whether to play the hint tween.
    /// </summary>
    private bool _showEff;
    /// <summary>
    /// Book ids from the "need_hide_bkid" common config, parsed once from a comma-separated string
    /// and then kept; books with these ids are left out of the assist list and out of
    /// _changeBookListArr.
    /// </summary>
    private List<uint> hideBkidArr;
    private skillbooks _curShowAttkSkillData;

    /// <summary>
    /// Polls every frame so the one-shot effect started in PlayBomEff switches itself off after its
    /// sprite animation ends.
    /// </summary>
    private void Update()
    {
        if (bomEffect.gameObject.activeSelf && !bomEffect.isPlaying)
        {
            bomEffect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 设置气功数据
    /// </summary>
    /// <param name="QI"></param>
    public void SetQIskILL(Dictionary<int, List<skillsInfo>> QI)
    {

        // On the first open the page header also shows the career name, looked up under the "carr"
        // language section with key "carr_" plus the career id, and the current qexp; on later
        // calls only the rows are refreshed.
        if (FirstOpen)
        {
            if (QiSkillPageCarrName != null)
            {
                QiSkillPageCarrName.text = SystemManager.database.GetLanguagePark("carr", "carr_" + PlayerManager.characterInfo.carr.ToString());
            }
            if (QiSkillQexp != null)
            {
                QiSkillQexp.text = PlayerManager.characterInfo.qexp.ToString();
            }
            RefreshQiDate(QI);
        }
        else
        {
            RefreshQiDate(QI);
        }
    }

    /// <summary>
    /// 刷新气功数据
    /// </summary>
    /// <param name="_QI"></param>
    public void RefreshQiDate(Dictionary<int, List<skillsInfo>> _QI)
    {
        // Does nothing when either collection is null; the qexp label is updated whenever both
        // exist, even if the row count does not match.
        if (qiSkill != null && _QI != null)
        {
            QiSkillQexp.text = PlayerManager.characterInfo.qexp.ToString();
            // One equipment bonus value is computed here and passed to every row, so all qigong
            // rows show the same extra level.
            int eqpAddLevel = GetEqpAddLevel();

            // Rows are matched to groups by position: _QI[i] needs keys 0 to Count-1, which
            // initQiGongSkillData produces by keying groups with their index in curCarrLVL.
            if (qiSkill != null && qiSkill.Count == _QI.Count)
            {
                for (int i = 0; i < _QI.Count; i++)
                {
                    qiSkill[i].SetData(_QI[i], i, eqpAddLevel);
                }
            }
        }

    }
    /// <summary>
    /// 获取装备额外增加的技能等级
    /// </summary>
    /// <returns></returns>
    public int GetEqpAddLevel()
    {
        // Sums skill-level bonuses from equipped items. Only the first entry of each item's
        // conf.add_skil_lvl is read, and it counts only when its skid is 601 or more; for example,
        // two equipped items whose first entries give lvl 1 and lvl 2 with qualifying skids return
        // 3.
        int LevelADD = 0;
        foreach (var item in PlayerManager.bagPacks.EquipmentPackIndexs)
        {
            uint key = item.Key;
            EquipmentItem value = item.Value;
            if (value.baseItemTemp.ContainsKey("conf"))
            {
                if (value.baseItemTemp["conf"].ContainsKey("add_skil_lvl"))
                {
                    if (value.baseItemTemp["conf"]["add_skil_lvl"][0].ContainsKey("skid") && value.baseItemTemp["conf"]["add_skil_lvl"][0]["skid"]._int >= 601)
                    {
                        LevelADD += value.baseItemTemp["conf"]["add_skil_lvl"][0]["lvl"]._int;
                    }
                }
            }
        }
        return LevelADD;
    }

    private QiskillPrefab CreatQiPrefab()
    {
        // Each factory instantiates a prefab, parents it under its list and resets localScale to
        // one, because assigning transform.parent in Unity keeps the world scale, which would
        // otherwise carry the root's scale into the list.
        GameObject go = GameObject.Instantiate(QISkillPrefab) as GameObject;
        go.transform.parent = tfLeftList;
        go.transform.localScale = Vector3.one;

        return go.GetComponent<QiskillPrefab>();
    }

    private GuiSkillTemple Creatattack_Skills()
    {
        GameObject go = GameObject.Instantiate(AttSkillPrefab) as GameObject;
        go.transform.parent = tfLeftList2;
        go.transform.localScale = Vector3.one;

        return go.GetComponent<GuiSkillTemple>();
    }

    private GuiSkillTemple Creatassis_Skills()
    {
        // Assist rows use the same prefab as attack rows and differ only in their parent.
        GameObject go = GameObject.Instantiate(AttSkillPrefab) as GameObject;
        go.transform.parent = tfLeftList3;
        go.transform.localScale = Vector3.one;

        return go.GetComponent<GuiSkillTemple>();
    }

    /// <summary>
    /// Picks help text by tab; on tab 4 or 0 the content stays empty and the help tip still opens
    /// with it.
    /// </summary>
    public void ShowRule()
    {
        string content = string.Empty;
        if (curTogID == 1)
        {
            content = UIUtility.tansformTxt("bookItem", "help_1");
        }
        else if (curTogID == 2)
        {
            content = UIUtility.tansformTxt("bookItem", "help_2");
        }
        else if (curTogID == 3)
        {
            content = UIUtility.tansformTxt("bookItem", "help_3");
        }

        UIToolTipManager.Instance.ShowHelpTip(content);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    protected override void OnEnable()
    {
        // Recomputed from scratch on every enable by scanning all equipped items. Each item in pos
        // 1 with one of four template ids adds a fixed amount: 1, 2, 1 or 3. For example, a pos-1
        // item with id 42511 gives limitAddNum 2.
        limitAddNum = 0;
        foreach (var item in PlayerManager.bagPacks.EquipmentPackIndexs)
        {
            if (item.Value.GetBaseItemTempValue("pos")._int == 1)
            {
                if (item.Value.GetBaseItemTempValue("id")._int == 42510)
                {
                    limitAddNum++;

                }
            }
            if (item.Value.GetBaseItemTempValue("pos")._int == 1)
            {
                if (item.Value.GetBaseItemTempValue("id")._int == 42511)
                {
                    limitAddNum = limitAddNum + 2;
                }
            }
            if (item.Value.GetBaseItemTempValue("pos")._int == 1)
            {
                if (item.Value.GetBaseItemTempValue("id")._int == 42517)
                {
                    limitAddNum++;
                }
            }
            if (item.Value.GetBaseItemTempValue("pos")._int == 1)
            {
                if (item.Value.GetBaseItemTempValue("id")._int == 42518)
                {
                    limitAddNum = limitAddNum + 3;
                }
            }
        }


        // The base enable runs after limitAddNum is set; both textures load through callbacks, and
        // each callback ignores a null texture and keeps the current one.
        base.OnEnable();
        LuaHelper.LoadTexture("skillqibg", _setBGTexeutre);
        LuaHelper.LoadTexture("uibg2",
            (tex) =>
            {
                if (tex != null)
                {
                    MainBg.mainTexture = tex;
                }
            });
        // The server is asked for skill info on enable only when the character level is at least
        // 60; below that, showTog1 on a repeat open still sends the same request.
        if (PlayerManager.characterInfo.level >= 60)
        {
            AskSkillInfo();
        }
    }
    private void AskSkillInfo()
    {
        // Sends a get-skill-info request with no fields set.
        NetSocket.Request.c2s_get_skill_info info = new NetSocket.Request.c2s_get_skill_info();
        NetworkManager.ClientHandle.Send(info);
    }
    protected override void OnDisable()
    {
        // Unloads the two textures loaded in OnEnable and clears all four toggles, so the next
        // ShowPad or Levellimit call picks the tab state again. curTogID is kept.
        base.OnDisable();
        LuaHelper.UnloadObject("skillqibg", false);
        LuaHelper.UnloadObject("uibg2", false);
        LeftTog1.Set(false);
        LeftTog2.Set(false);
        LeftTog3.Set(false);
        LeftTog4.Set(false);
    }
    /// <summary>
    /// Callback for the qigong background load; a null texture leaves the previous one in place.
    /// </summary>
    private void _setBGTexeutre(Texture2D txt)
    {
        if (txt != null)
        {
            QISkillBG.mainTexture = txt;
        }
    }

    /// <summary>
    /// 设置武功数据
    /// </summary>
    /// <param name="attbook"></param>
    /// <param name="att"></param>
    public void SetATTSKillData(List<skillbooks> attbook, Dictionary<int, List<skillsInfo>> att)
    {

        // Returns when either the book list or the skill dictionary is null.
        if (attbook == null || att == null)
        {
            return;
        }
        // firstopentog2 is cleared by showTog2 only after this runs, so the destroy-and-rebuild
        // path runs during the first attack-tab open; later calls reuse the rows, and
        // RefreshAttData appends rows if the book list has grown.
        if (firstopentog2)
        {
            if (attSkill.Count > 0)
            {
                NGUITools.DestroyChildren(tfLeftList2);
                attSkill.Clear();
            }
            for (int i = 0; i < attbook.Count; i++)
            {
                attSkill.Add(Creatattack_Skills());
            }
            RefreshAttData(attbook, att);
        }
        else
        {

            RefreshAttData(attbook, att);
        }
    }

    /// <summary>
    /// Fills row i from book i. att must hold an entry for every book's bkid, which
    /// getAllrNeedShowBookSkill builds that way; a missing key throws from the dictionary indexer.
    /// </summary>
    private void RefreshAttData(List<skillbooks> attbook, Dictionary<int, List<skillsInfo>> att)
    {
        if (attSkill != null)
        {
            for (int i = 0; i < attbook.Count; i++)
            {
                if (i >= attSkill.Count)
                {
                    attSkill.Add(Creatattack_Skills());
                }
                // getBookSkillForBkid is evaluated again here for the progress bars, separately
                // from the entry in att used for the child skills.
                List<cur_process> curProcess = getCurProcessBarValue(getBookSkillForBkid(attbook[i]));
                attSkill[i].SetBookSkill(attbook[i], curProcess);
                // When several books are learned, the last one in list order wins, so the tab
                // opens on the latest learned book.
                if (attbook[i].islearn)
                {
                    _AttIDIndex = i;
                }
                attSkill[i].SetChildSkills(att[(int)attbook[i].bkid]);
            }
        }
    }

    /// <summary>
    /// 设置辅助数据
    /// </summary>
    /// <param name="attbook"></param>
    /// <param name="att"></param>
    public void SetASSISSKillData(List<skillbooks> attbook, Dictionary<int, List<skillsInfo>> att)
    {
        // Returns early only when both arguments are null; on the first assist-tab open the rows
        // are rebuilt and RefreshASSISData runs twice, once inside the branch and once after it.
        if (attbook == null && att == null) { return; }
        if (firstopentog3)
        {
            if (assisSkill.Count > 0)
            {
                NGUITools.DestroyChildren(tfLeftList3);
                assisSkill.Clear();
            }
            for (int i = 0; i < attbook.Count; i++)
            {
                assisSkill.Add(Creatassis_Skills());
            }
            RefreshASSISData(attbook, att);
        }
        RefreshASSISData(attbook, att);
    }

    /// <summary>
    /// Same per-book fill as RefreshAttData, for assist rows and _AssIDIndex; att must hold every
    /// book's bkid.
    /// </summary>
    private void RefreshASSISData(List<skillbooks> attbook, Dictionary<int, List<skillsInfo>> att)
    {
        if (assisSkill != null)
        {
            for (int i = 0; i < attbook.Count; i++)
            {
                if (i >= assisSkill.Count)
                {
                    assisSkill.Add(Creatassis_Skills());
                }
                List<cur_process> curProcess = getCurProcessBarValue(getBookSkillForBkid(attbook[i]));
                assisSkill[i].SetBookSkill(attbook[i], curProcess);
                if (attbook[i].islearn)
                {
                    _AssIDIndex = i;
                }
                assisSkill[i].SetChildSkills(att[(int)attbook[i].bkid]);
            }
        }
    }

    /// <summary>
    /// Clears every row's selection frame in the active tab's list, then for the book with the
    /// matching bkid records curTogTitleID and CurrBook, fills the tip panel, frames that row and
    /// scrolls both skill views back to the start. The loop runs over the book list and indexes the
    /// rows with the same i, so the rows must be at least as many as the books; refreshSkillData
    /// before this call ensures it. If the tip panel is null, nothing is selected.
    /// </summary>
    public void changebookTxt(skillbooks books)
    {
        if (curTogID == 2)
        {
            for (int i = 0; i < _resetAttkBookListarr.Count; i++)
            {
                attSkill[i].SetSelectFrame(false);
                if (_resetAttkBookListarr[i].bkid == books.bkid)
                {
                    if (ShowATTTipPanel != null)
                    {
                        curTogTitleID = i;
                        CurrBook = _resetAttkBookListarr[i];
                        ShowATTTipPanel.Setdata(books);
                        attSkill[i].SetSelectFrame(true);
                        Attcurskill.SetDragAmount(0, 0, false);
                        Attnextskill.SetDragAmount(0, 0, false);
                    }
                }
            }
        }
        else if (curTogID == 3)
        {
            for (int i = 0; i < _resetAssisBookListArr.Count; i++)
            {
                assisSkill[i].SetSelectFrame(false);
                if (_resetAssisBookListArr[i].bkid == books.bkid)
                {
                    if (ShowASSTipPanel != null)
                    {
                        curTogTitleID = i;
                        CurrBook = _resetAssisBookListArr[i];
                        ShowASSTipPanel.Setdata(books);
                        assisSkill[i].SetSelectFrame(true);
                        Asscurskill.SetDragAmount(0, 0, false);
                        Assnextskill.SetDragAmount(0, 0, false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Re-runs the current tab's show method. showTog3 and showTog4 return at once when curTogID
    /// already names their tab, so for tabs 3 and 4 this call does nothing; showTog1 and showTog2
    /// have no such guard.
    /// </summary>
    public void RefreshPanel()
    {
        if (curTogID == 1)
        {
            showTog1();
        }
        else if (curTogID == 2)
        {
            showTog2();
        }
        else if (curTogID == 3)
        {
            showTog3();
        }
        else if (curTogID == 4)
        {
            showTog4();
        }
    }
    /// <summary>
    /// 显示第一栏
    /// </summary>
    public void showTog1(int i = 0)
    {
        // With i == 0 the method sets curTogID to 1. The first time it fills labels and rows
        // through SetQIskILL; on later calls it asks the server for fresh skill info before
        // refreshing. Any other i skips both the request and the curTogID change, and only
        // re-shows and refreshes the rows.
        if (IsShow())
        {
            if (i == 0)
            {
                curTogID = 1;
                if (FirstOpen)
                {
                    // Runs while FirstOpen is still true, so SetQIskILL takes its label-filling
                    // path; FirstOpen is cleared only at the end of this branch.
                    SetQIskILL(_qiGongSkillData);
                    closAllTog();
                    refreshSkillData();
                    rightList.SetActive(true);
                    tfLeftList.gameObject.SetActive(true);
                    FirstOpen = false;
                }
                else
                {
                    AskSkillInfo();
                    closAllTog();
                    RefreshQiDate(_qiGongSkillData);
                    rightList.SetActive(true);
                    tfLeftList.gameObject.SetActive(true);
                    ResetList();

                }
            }
            else
            {
                closAllTog();
                RefreshQiDate(_qiGongSkillData);
                rightList.SetActive(true);
                tfLeftList.gameObject.SetActive(true);
                ResetList();
            }
        }
    }
    bool firstopentog2 = true;
    /// <summary>
    /// 显示第二栏
    /// </summary>
    public void showTog2()
    {
        // Both branches do the same steps; the first also clears firstopentog2, which must happen
        // after refreshSkillData so SetATTSKillData still takes its rebuild path.
        if (IsShow())
        {
            curTogID = 2;
            if (firstopentog2)
            {
                closAllTog();
                rightList2.SetActive(true);
                tfLeftList2.gameObject.SetActive(true);
                refreshSkillData();
                // Selects the last learned book from RefreshAttData; changebookTxt also sets
                // curTogTitleID, which later upgrade and tip code indexes with.
                if (_resetAttkBookListarr.Count > 0)
                {
                    changebookTxt(_resetAttkBookListarr[_AttIDIndex]);
                }
                firstopentog2 = false;
            }
            else
            {
                closAllTog();
                rightList2.SetActive(true);
                tfLeftList2.gameObject.SetActive(true);
                refreshSkillData();
                if (_resetAttkBookListarr.Count > 0)
                {
                    changebookTxt(_resetAttkBookListarr[_AttIDIndex]);
                }
            }
            // Invoke calls ResetList by name after 0.05 seconds rather than at once; renaming
            // ResetList would break this call without a compile error.
            Invoke("ResetList", 0.05f);
        }

    }
    bool firstopentog3 = true;
    /// <summary>
    /// 显示第三栏
    /// </summary>
    public void showTog3()
    {
        // Returns at once if tab 3 is already current, so repeated clicks do not rebuild the list.
        if (IsShow())
        {
            if (curTogID == 3)
            {
                return;
            }
            curTogID = 3;
            if (firstopentog3)
            {
                closAllTog();
                tfLeftList3.gameObject.SetActive(true);
                rightList3.SetActive(true);
                refreshSkillData();
                if (_resetAssisBookListArr.Count > 0)
                {
                    changebookTxt(_resetAssisBookListArr[_AssIDIndex]);
                }
                firstopentog3 = false;
            }
            else
            {
                closAllTog();
                // On repeat opens the assist scroll view is reset to the top before the rows are
                // refreshed; on the first open the reset is left out.
                ResetList();
                tfLeftList3.gameObject.SetActive(true);
                rightList3.SetActive(true);
                refreshSkillData();
                if (_resetAssisBookListArr.Count > 0)
                {
                    changebookTxt(_resetAssisBookListArr[_AssIDIndex]);
                }
            }
        }

    }

    bool firstopentog4=true;
    /// <summary>
    /// 显示第四栏
    /// </summary>
    public void showTog4()
    {
        // Returns at once when tab 4 is already current.
        if (IsShow())
        {
            if (curTogID == 4)
            {
                return;
            }
            curTogID = 4;
            if (firstopentog4)
            {
                // initCloakSkillData and SetCloakSkill both do their one-time work only while
                // firstopentog4 is true, so the flag is cleared last, after both have run.
                initCloakSkillData();
                SetCloakSkill(_cloakSkillList);
                closAllTog();
                tfLeftList4.gameObject.SetActive(true);
                tfLeftList4_1.gameObject.SetActive(true);
                rightList4.SetActive(true);
                refreshSkillData();
                firstopentog4 = false;
            }
            else
            {
                closAllTog();
                ResetList();
                tfLeftList4.gameObject.SetActive(true);
                tfLeftList4_1.gameObject.SetActive(true);
                rightList4.SetActive(true);
                refreshSkillData();
            }
        }
    }

    public void OnClikToggle()
    {
        // Only valid inside an NGUI toggle callback, where UIToggle.current is set. The toggle's
        // own sprite is hidden while it is checked and shown while it is unchecked.
        if (UIToggle.current.value)
        {
            UIToggle.current.GetComponent<UISprite>().enabled = false;
        }
        else
        {
            UIToggle.current.GetComponent<UISprite>().enabled = true;
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
    public void closAllTog()
    {
        // Hides every left list and right panel of all four tabs; each showTog method calls this
        // and then turns on only its own pair.
        tfLeftList.gameObject.SetActive(false);
        tfLeftList2.gameObject.SetActive(false);
        rightList.gameObject.SetActive(false);
        rightList2.SetActive(false);
        tfLeftList3.gameObject.SetActive(false);
        rightList3.SetActive(false);
        tfLeftList4.gameObject.SetActive(false);
        tfLeftList4_1.gameObject.SetActive(false);
        rightList4.SetActive(false);

    }


    /// <summary>
    /// 关闭界面
    /// </summary>
    public void closebtn()
    {
        ShowPad(false);
    }

    /// <summary>
    /// 更改功法
    /// </summary>
    public void btn_UPbook()
    {
        // Re-selects the current book first, so the tip panel and selection frame show the book
        // being upgraded, then sets GameDataManager.skillData.isCanSendMsg to true before
        // upLvlBook runs the requirement check and possibly sends the request.
        if (CurrBook != null)
        {
            if (curTogID == 2)
            {
                if (_resetAttkBookListarr.Count > 0)
                {
                    changebookTxt(_resetAttkBookListarr[curTogTitleID]);
                }
            }
            else if (curTogID == 3)
            {
                if (_resetAssisBookListArr.Count > 0)
                {
                    changebookTxt(_resetAssisBookListArr[curTogTitleID]);
                }
            }
            setIsCanSendSkillUpMsg();
            upLvlBook(CurrBook);
            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
        }
    }

    /// <summary>
    /// 重置武功条拉条位置
    /// </summary>
    private void ResetList()
    {
        // Tab 1 and tab 4 leave the scroll position alone.
        if (curTogID == 1)
        {
        }
        else if (curTogID == 2)
        {
            if (PlayerManager.characterInfo.carrlvl < 3)
            {
                ATTscrollview.SetDragAmount(0, 0, false);
            }
            else if (PlayerManager.characterInfo.carrlvl >= 3)
            {
                // Scrolls the attack list by career level. For example, carrlvl 3 gives (3 - 2) /
                // 2.5 = 0.4 and carrlvl 4 gives 0.8; below 3 the list goes to the top.
                float pos = (PlayerManager.characterInfo.carrlvl - 2) / 2.5f;
                ATTscrollview.SetDragAmount(0, pos, false);
            }
        }
        else if (curTogID == 3)
        {
            Assscrollview.SetDragAmount(0, 0, false);
        }
    }

    /// <summary>
    /// 打开面板
    /// </summary>
    /// <param name="tog"></param>
    public void OpenShowPad(bool isShow, int tog)
    {
        // ShowPad already picks a tab and Levellimit sets the toggles; this then overrides the
        // toggles and shows the requested tab. A tog outside 1 to 4 keeps whatever ShowPad chose.
        // For tab 4 both value and Set(true) are applied.
        ShowPad(isShow);
        if (tog == 1)
        {
            LeftTog1.value = true;
            LeftTog3.value = false;
            LeftTog4.value = false;
            LeftTog2.value = false;
            showTog1(0);
        }
        else if (tog == 2)
        {
            LeftTog1.value = false;
            LeftTog3.value = false;
            LeftTog4.value = false;
            LeftTog2.value = true;
            showTog2();
        }
        else if (tog == 3)
        {
            LeftTog1.value = false;
            LeftTog3.value = true;
            LeftTog4.value = false;
            LeftTog2.value = false;
            showTog3();
        }
        else if (tog == 4)
        {
            LeftTog1.value = false;
            LeftTog3.value = false;
            LeftTog2.value = false;
            LeftTog4.value = true;
            LeftTog4.Set(true);
            showTog4();
        }
    }

    /// <summary>
    /// 设置气功条拉条位置
    /// </summary>
    /// <param name="x"></param>
    public void setBar(float x)
    {
        // Moves the qigong scroll view horizontally only; x is the drag amount and the vertical
        // amount stays 0.
        UIScrollView scrollview = QIscrollview.GetComponent<UIScrollView>();
        scrollview.SetDragAmount(x, 0, false);
    }
    public override void ShowPad(bool isShow)
    {
        base.ShowPad(isShow);

        // Tab 1 opens when the character level is at least 31, otherwise tab 2; the FirstOpen
        // branches do the same thing. Levellimit runs after the tab is shown and can change the
        // toggle states again.
        if (isShow)
        {
            if (FirstOpen)
            {
                if (PlayerManager.characterInfo.level >= 31)
                {
                    showTog1();

                }
                else
                {
                    showTog2();
                }
            }
            else
            {
                if (PlayerManager.characterInfo.level >= 31)
                {
                    showTog1();
                }
                else
                {
                    showTog2();
                }
            }
            Levellimit();
        }
    }

    public void Levellimit()
    {
        // Reads the open-system rows (1,1), (1,2) and (1,3). The first two checks both decide
        // whether tog1 is visible and whether tog1 or tog2 is on; tog4 is always turned off.
        OpenSystemPageData sysdata = SystemManager.database.getOpenSystemPageDataById(1, 1);
        if (PlayerManager.characterInfo.level < sysdata.OpenLevel)
        {

            LeftTog1.gameObject.SetActive(false);
            LeftTog1.Set(false);
            LeftTog3.Set(false);
            LeftTog2.Set(true);
            LeftTog4.Set(false);

        }
        else
        {
            LeftTog1.gameObject.SetActive(true);
            LeftTog2.Set(false);
            LeftTog3.Set(false);
            LeftTog1.Set(true);
            LeftTog4.Set(false);
        }

        sysdata = SystemManager.database.getOpenSystemPageDataById(1, 2);
        // The second check also fails when the first one hid tog1, so tog1 stays visible only when
        // the level meets both open levels. For example, with open levels 31 and 40, a level 35
        // character passes the first check and fails the second, ending with tog1 hidden and tog2
        // on.
        if (PlayerManager.characterInfo.level < sysdata.OpenLevel || !LeftTog1.gameObject.activeSelf)
        {

            LeftTog1.gameObject.SetActive(false);
            LeftTog1.Set(false);
            LeftTog3.Set(false);
            LeftTog2.Set(true);
            LeftTog4.Set(false);
        }
        else
        {
            LeftTog1.gameObject.SetActive(true);
            LeftTog2.Set(false);
            LeftTog3.Set(false);
            LeftTog1.Set(true);
            LeftTog4.Set(false);
        }

        sysdata = SystemManager.database.getOpenSystemPageDataById(1, 3);
        if (PlayerManager.characterInfo.level < sysdata.OpenLevel)
        {

            LeftTog3.gameObject.SetActive(false);
        }
        else
        {
            LeftTog3.gameObject.SetActive(true);
        }
        // Re-enables the toggle grid after the visibility changes above.
        LeftToggles.enabled = true;
    }

    public void clearQexp()
    {
        // The item that clears qexp is read from the "clear_qexp_need_itemid" common config and
        // used both as a bag lookup id and as a shop tpid. Without an item config nothing happens.
        int exp = LoadConfigManager.clientGeneralConfig.GetCommonConf("clear_qexp_need_itemid")._int;
        Variant itemConf = LoadConfigManager.svrItemConfig.get_item_conf((uint)exp);
        if (itemConf == null)
        {
            return;
        }
        string itemClor = UIUtility.GetItemColorbyQual(itemConf["conf"]["qual"]._int, false);
        item = PlayerManager.bagPacks.GetItemDataBytpid((uint)exp);
        // If the player holds at least one, a confirmation dialog names the item in its quality
        // colour with a count of 1 and calls Doclear on confirm; otherwise the shop purchase pad
        // opens for one of that item.
        if (item != null && item.info.cnt > 0)
        {
            UIToolTipManager.Instance.ShowDialogTip(SystemManager.database.GetLanguagePark("newpanel", "skill5") + itemClor + SystemManager.database.GetLanguagePark("itemname", exp.ToString()) + "[-]" + "*1", Doclear, null, true, "確 定", "取 消");
        }
        else
        {

            TempShop temp = new TempShop();
            temp.buyType = "shop";
            temp.tpid = (uint)exp;                         // 物品tpid
            temp.npcid = 0;                         // npcid
            temp.mktp = 1;
            temp.buydata = null;
            temp.gift_cid = -1;
            temp.cnt = 1;
            temp.buyCallback = null;
            UIToolTipManager.Instance.ShowShopSecondPad(true, temp);
            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
        }
    }

    private void Doclear()
    {
        // Uses the bag item found by clearQexp and passes its instance id, with -9999999 for both
        // trailing arguments.
        PlayerManager.bagPacks.UseItem(item.info.id, -9999999, -9999999);
    }

    private void useClearQexp()
    {
        // Unlike Doclear, this passes the configured template id itself as the first UseItem
        // argument.
        int exp = LoadConfigManager.clientGeneralConfig.GetCommonConf("clear_qexp_need_itemid")._int;
        PlayerManager.bagPacks.UseItem((uint)exp, -9999999, -9999999);
    }

    /// <summary>
    /// Rebuilds the four raw lists from the server dictionary on every call. Skills with no config
    /// or no skill_type are skipped, and types other than the four handled ones are dropped. The
    /// filtered lists are then rebuilt in order, and setChinfo refreshes the visible tab.
    /// </summary>
    public void refreshSkillList(Dictionary<uint, skillsInfo> skillList)
    {
        _skillArr = new List<skillsInfo>();
        _attkSkillArr = new List<skillsInfo>();
        _assisSkillArr = new List<skillsInfo>();
        _cloakSkillArr = new List<skillsInfo>();
        foreach (uint key in skillList.Keys)
        {
            Variant objSkillConf = LoadConfigManager.svrSkillConfig.get_skill_conf((int)skillList[key].skid);
            if (objSkillConf == null)
            {
                continue;
            }
            if (objSkillConf.ContainsKey("skill_type"))
            {
                if (objSkillConf["skill_type"]._uint == Const.SKILL_TYPE_BREATH)
                {
                    _skillArr.Add(skillList[key]);
                }
                else if (objSkillConf["skill_type"]._uint == Const.SKILL_TYPE_CHEATS)
                {
                    _attkSkillArr.Add(skillList[key]);
                }
                else if (objSkillConf["skill_type"]._uint == Const.SKILL_TYPE_CHEATS_OTHER)
                {
                    _assisSkillArr.Add(skillList[key]);
                }
                else if (objSkillConf["skill_type"]._uint == Const.SKILL_TYPE_CLOAK)
                {
                    _cloakSkillArr.Add(skillList[key]);
                }
            }
        }
        _resetSkillList();
        _resetAttkSkill();
        _resetAssisSkill();
        setChinfo();
    }

    /// <summary>
    /// Writes each book's carr_lvl from config into the incoming book objects, then files bk_type 1
    /// as attack and 2 as assist; books with no config are skipped. The display lists are rebuilt
    /// afterwards from these raw lists.
    /// </summary>
    public void refreshBookList(Dictionary<uint, skillbooks> bookList)
    {
        _atkBookArr = new List<skillbooks>();
        _assisBookArr = new List<skillbooks>();
        foreach (uint key in bookList.Keys)
        {
            Variant bookConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)bookList[key].bkid);

            if (bookConf == null)
            {
                continue;
            }
            bookList[key].carr_lvl = bookConf["carr_lvl"]._uint;
            if (bookConf.ContainsKey("bk_type"))
            {
                if (bookConf["bk_type"]._uint == 1)
                {
                    _atkBookArr.Add(bookList[key]);
                }
                if (bookConf["bk_type"]._uint == 2)
                {
                    _assisBookArr.Add(bookList[key]);
                }
            }
        }
        _resetAttkBookList();
        _resetAssisBookList();
    }

    /// <summary>
    /// 整理总的气功数据
    /// </summary>
    protected void _resetSkillList()
    {
        // Sets islearn to true when the player's skill-list entry for the skid is non-null,
        // filters out skills marked "general", and passes the result to initQiGongSkillData.
        _resetSkillListarr = new List<skillsInfo>();
        Dictionary<uint, skillsInfo> objPlayerSkill = GameDataManager.skillData.get_skill_list();
        for (int i = 0; i < _skillArr.Count; i++)
        {
            skillsInfo item = _skillArr[i];
            if (objPlayerSkill[item.skid] != null)
            {
                item.islearn = true;
            }
            else
            {
                item.islearn = false;
            }
        }
        for (int i = 0; i < _skillArr.Count; i++)
        {
            skillsInfo item = _skillArr[i];
            if (item.mark != "general")
            {
                _resetSkillListarr.Add(item);
            }
        }
        initQiGongSkillData(_resetSkillListarr);
    }

    /// <summary>
    /// Builds the group table only while it is empty, one list per entry of curCarrLVL, keyed by
    /// that entry's index. Each owned skill then replaces the entry with the same skid in its
    /// group; a skid not already in the group is not added. Every group is finally sorted by skid
    /// ascending.
    /// </summary>
    protected void initQiGongSkillData(List<skillsInfo> skillArr)
    {
        int i = 0;
        if (_qiGongSkillData == null || _qiGongSkillData.Count == 0)
        {
            _qiGongSkillData = new Dictionary<int, List<skillsInfo>>();
            for (i = 0; i < curCarrLVL.Length; i++)
            {
                _qiGongSkillData[i] = LoadConfigManager.svrSkillConfig.get_qigong_skill(curCarrLVL[i], PlayerManager.characterInfo.carr);
            }
        }
        for (int n = 0; n < skillArr.Count; n++)
        {
            Variant skillConf = LoadConfigManager.svrSkillConfig.get_skill_conf((int)skillArr[n].skid);
            if (skillConf.ContainsKey("carr_lvl"))
            {
                int curlvl = 0;
                int j;
                for (j = 0; j < curCarrLVL.Length; j++)
                {
                    // A config carr_lvl of 8 matches index 7, so the skill goes to group 7. A
                    // carr_lvl missing from curCarrLVL leaves curlvl at 0 and searches group 0.
                    if (skillConf["carr_lvl"]._int == curCarrLVL[j])
                    {
                        curlvl = j;
                        break;
                    }
                }
                List<skillsInfo> skillListData = _qiGongSkillData[curlvl];
                for (i = 0; i < skillListData.Count; i++)
                {
                    if (skillListData[i].skid == skillArr[n].skid)
                    {
                        skillListData[i] = skillArr[n];
                        break;
                    }
                }
            }
        }
        for (i = 0; i < curCarrLVL.Length; i++)
        {
            _qiGongSkillData[i].Sort(
                (skillsInfo small, skillsInfo big) =>
                {
                    return small.skid.CompareTo(big.skid);
                }
            );
        }
    }

    protected List<skillbooks> _atkBookArr = new List<skillbooks>();
    protected List<skillbooks> _assisBookArr = new List<skillbooks>();
    /// <summary>
    /// Career levels that have a qigong group; a group's key is its position here, so levels 8 and
    /// 10 map to keys 7 and 8.
    /// </summary>
    private int[] curCarrLVL = new int[] { 0, 1, 2, 3, 4, 5, 6, 8, 10 };
    /// <summary>
    /// Qigong groups keyed 0 to 8 by position in curCarrLVL; initQiGongSkillData fills them once
    /// and later updates replace or append entries.
    /// </summary>
    private Dictionary<int, List<skillsInfo>> _qiGongSkillData = new Dictionary<int, List<skillsInfo>>();
    /// <summary>
    /// Attack books in display order, owned books and unlearned placeholders together; attSkill
    /// rows and curTogTitleID index into it.
    /// </summary>
    private List<skillbooks> _resetAttkBookListarr = new List<skillbooks>();
    private List<skillbooks> _resetAssisBookListArr = new List<skillbooks>();
    /// <summary>
    /// 整理武功数据
    /// </summary>
    protected void _resetAttkBookList()
    {
        // Replaced with a new list on each call. Every owned attack book is marked learned before
        // the null check, so that marking happens even when no book list is configured.
        _resetAttkBookListarr = new List<skillbooks>();
        int iCarr = PlayerManager.characterInfo.carr;
        int iCamp = (int)PlayerManager.characterInfo.camp;
        string[] bookList = LoadConfigManager.clientGeneralConfig.getBookListCampId(1, iCarr, iCamp);
        string needHide_bkid = LoadConfigManager.clientGeneralConfig.GetCommonConf("need_hide_bkid")._str;
        string[] hide_id = needHide_bkid.split(",");
        for (int i = 0; i < _atkBookArr.Count; i++)
        {
            skillbooks item = _atkBookArr[i];
            item.islearn = true;
        }
        bool hasLearn = false;
        if (bookList == null)
        {
            return;
        }
        for (int i = 0; i < bookList.Length; i++)
        {
            string booksid = bookList[i];
            // Hidden ids are compared as strings here, while the assist list and
            // _changeBookListArr compare them as numbers.
            if (hide_id.ToList().IndexOf(booksid) > -1)
            {
                continue;
            }
            hasLearn = false;
            for (int j = 0; j < _atkBookArr.Count; j++)
            {
                skillbooks skillbook = _atkBookArr[j];
                // An owned book is added as the same object held in _atkBookArr, so later changes
                // to one show in both lists.
                if (System.Convert.ToUInt32(booksid) == skillbook.bkid)
                {
                    hasLearn = true;
                    _resetAttkBookListarr.Add(skillbook);
                    break;
                }
            }
            if (hasLearn)
            {
                continue;
            }
            // A book id that the player does not own becomes a placeholder at book level 0 with
            // islearn false. The result keeps the config order; owned books missing from the
            // configured list do not appear.
            Variant objBookConf = LoadConfigManager.svrSkillConfig.get_book_conf(System.Convert.ToInt32(booksid));
            skillbooks tempData = new skillbooks();
            tempData.bkid = System.Convert.ToUInt32(booksid);
            tempData.bk_lvl = 0;
            tempData.islearn = false;
            if (objBookConf.ContainsKey("carr_lvl"))
            {
                tempData.carr_lvl = objBookConf["carr_lvl"]._uint;
            }
            _resetAttkBookListarr.Add(tempData);
        }
    }

    /// <summary>
    /// 整理辅助数据
    /// </summary>
    protected void _resetAssisBookList()
    {
        // Clears the existing list instead of allocating a new one, so any holder of this list
        // object sees it emptied and refilled.
        _resetAssisBookListArr.Clear();
        int iCarr = PlayerManager.characterInfo.carr;
        int iCamp = (int)PlayerManager.characterInfo.camp;
        string[] bookList = LoadConfigManager.clientGeneralConfig.getBookListCampId(2, iCarr, iCamp);
        if (hideBkidArr == null)
        {
            hideBkidArr = new List<uint>();
            string[] hidelist = LoadConfigManager.clientGeneralConfig.GetCommonConf("need_hide_bkid")._str.split(",");
            for (int i = 0; i < hidelist.Length; i++)
            {
                hideBkidArr.Add(hidelist[i].ToUint());
            }
        }

        for (int i = 0; i < _assisBookArr.Count; i++)
        {
            skillbooks item = _assisBookArr[i];
            item.islearn = true;
        }

        bool hasLearn = false;
        foreach (string booksid in bookList)
        {
            if (hideBkidArr.IndexOf(System.Convert.ToUInt32(booksid)) > -1)
            {
                continue;
            }
            hasLearn = false;
            for (int j = 0; j < _assisBookArr.Count; j++)
            {
                skillbooks skillbook = _assisBookArr[j];
                if (System.Convert.ToUInt32(booksid) == skillbook.bkid)
                {
                    hasLearn = true;
                    _resetAssisBookListArr.Add(skillbook);
                    break;
                }
            }
            if (hasLearn)
            {
                continue;
            }
            Variant objBookConf = LoadConfigManager.svrSkillConfig.get_book_conf(System.Convert.ToInt32(booksid));
            // If a placeholder's book config is missing the method returns here, which drops the
            // remaining ids and skips the sort below.
            if (objBookConf == null) { return; }
            skillbooks tempData = new skillbooks();
            tempData.bkid = System.Convert.ToUInt32(booksid);
            tempData.bk_lvl = 0;
            tempData.islearn = false;
            tempData.carr_lvl = objBookConf["carr_lvl"]._uint;
            _resetAssisBookListArr.Add(tempData);
        }
        // Sorts by carr_lvl ascending; List.Sort is not stable, so books with equal carr_lvl may
        // change relative order between calls.
        _resetAssisBookListArr.Sort(
                (skillbooks small, skillbooks big) =>
                {
                    return small.carr_lvl.CompareTo(big.carr_lvl);
                }
            );
    }
    /// <summary>
    /// 整理武功气功数据,以用于攻击武功，辅助武功，不显示一般武功
    /// </summary>
    protected void _resetAttkSkill()
    {
        // Every skill the server reports as an attack skill is marked learned; skills marked
        // "general" are then left out of the display list.
        _resetAttkSkillList = new List<skillsInfo>();
        for (int i = 0; i < _attkSkillArr.Count; i++)
        {
            skillsInfo item = _attkSkillArr[i];
            item.islearn = true;
        }
        for (int i = 0; i < _attkSkillArr.Count; i++)
        {
            skillsInfo item = _attkSkillArr[i];
            if (item.mark != "general")
            {
                _resetAttkSkillList.Add(item);
            }
        }
    }

    /// <summary>
    /// Assist counterpart of _resetAttkSkill: marks every assist skill learned and drops those
    /// marked "general".
    /// </summary>
    protected void _resetAssisSkill()
    {
        _resetAssisSkillList = new List<skillsInfo>();
        for (int i = 0; i < _assisSkillArr.Count; i++)
        {
            skillsInfo item = _assisSkillArr[i];
            item.islearn = true;
        }
        for (int i = 0; i < _assisSkillArr.Count; i++)
        {
            skillsInfo item = _assisSkillArr[i];
            if (item.mark != "general")
            {
                _resetAssisSkillList.Add(item);
            }
        }
    }


    /// <summary>
    /// 刷新当前栏的技能信息
    /// </summary>
    public void refreshSkillData()
    {
        // Tab 0 does nothing. Tabs 2 and 3 rebuild the per-book skill dictionary from the current
        // book list on each call before refreshing the rows.
        if (curTogID == 0)
        {
        }
        else if (curTogID == 1)
        {
            RefreshQiDate(_qiGongSkillData);
        }
        else if (curTogID == 2)
        {
            SetATTSKillData(_resetAttkBookListarr, getAllrNeedShowBookSkill(_resetAttkBookListarr));
        }
        else if (curTogID == 3)
        {
            SetASSISSKillData(_resetAssisBookListArr, getAllrNeedShowBookSkill(_resetAssisBookListArr));
        }
        else if (curTogID == 4)
        {
            RefreshCloakDate(_cloakSkillList);
        }
    }




    /// <summary>
    /// 得到相应书的技能数组
    /// </summary>
    /// <param name="books"></param>
    /// <returns></returns>
    public Dictionary<int, List<skillsInfo>> getAllrNeedShowBookSkill(List<skillbooks> books)
    {
        // Maps each book's bkid to its skill slots; a duplicate bkid keeps the last book's list,
        // and a book with no config gets a null value.
        Dictionary<int, List<skillsInfo>> objSkillArr = new Dictionary<int, List<skillsInfo>>();
        for (int i = 0; i < books.Count; i++)
        {
            objSkillArr[(int)books[i].bkid] = getBookSkillForBkid(books[i]);
        }
        return objSkillArr;
    }

    /// <summary>
    /// Refreshes only once the filtered qigong list is non-empty, which gates refreshes for every
    /// tab, not just tab 1.
    /// </summary>
    public void setSkillInfo()
    {
        if (_resetSkillListarr == null || _resetSkillListarr.Count == 0)
        {
            return;
        }
        refreshSkillData();
    }
    /// <summary>
    /// Only refreshes while the pad is shown, so data updates arriving while it is hidden wait
    /// until the next show.
    /// </summary>
    protected void setChinfo()
    {
        if (IsShow())
        {
            setSkillInfo();
        }
    }

    public void setfunbarInfo()
    {
    }

    public void showAllCnt()
    {
    }

    /// <summary>
    /// Appends the learned skill to the raw list of its type and replaces or adds it in the display
    /// list. It sets curTogID to that type's tab without touching the toggles or panels, so a
    /// following showTog3 or showTog4 for that tab returns at its guard. Qigong skills refresh
    /// through refreshQiGongSkillData instead of refreshSkillData.
    /// </summary>
    public void addNewSkill(NetSocket.Request.s2c_skill_learn msgData)
    {
        Variant skillConf = LoadConfigManager.svrSkillConfig.get_skill_conf((int)msgData.skid);
        if (skillConf != null)
        {
            if (skillConf.ContainsKey("skill_type"))
            {
                skillsInfo newSkill = changeMsgDataForSkillsInfo(msgData);
                if (_skillArr != null && skillConf["skill_type"]._uint == Const.SKILL_TYPE_BREATH)
                {
                    _skillArr.Add(newSkill);
                    _changeSkillListArr(newSkill);
                    curTogID = 1;
                }
                else if (_attkSkillArr != null && skillConf["skill_type"]._uint == Const.SKILL_TYPE_CHEATS)
                {
                    _attkSkillArr.Add(newSkill);
                    curTogID = 2;
                    _changeAttkSkillListArr(newSkill);
                    refreshSkillData();
                }
                else if (_assisSkillArr != null && skillConf["skill_type"]._uint == Const.SKILL_TYPE_CHEATS_OTHER)
                {
                    _assisSkillArr.Add(newSkill);
                    curTogID = 3;
                    _changeAssisSkillListArr(newSkill);
                    refreshSkillData();
                }
                else if (_cloakSkillArr != null && skillConf["skill_type"]._uint == Const.SKILL_TYPE_CLOAK)
                {
                    _cloakSkillArr.Add(newSkill);
                    curTogID = 4;
                    _changeCloakSkillListArr(newSkill);
                    refreshSkillData();
                    // A learned cloak skill also calls LockImgSystem(true) on the skillPiFengStr
                    // instance.
                    skillPiFengStr._instance.LockImgSystem(true);
                }
            }
        }
    }

    public void addNewBook(NetSocket.Request.s2c_skillup_res msgData)
    {
        // Only bkid and bk_lvl come from the message; carr_lvl and islearn stay at their defaults
        // until _changeBookListArr sets islearn.
        skillbooks newBook = new skillbooks();
        newBook.bkid = msgData.bkid;
        newBook.bk_lvl = msgData.bk_lvl;
        _changeBookListArr(newBook);
        setChinfo();
    }

    /// <summary>
    /// 设置书升级完成后数据
    /// </summary>
    /// <param name="bookData"></param>
    public void SetBookUpLvl(skillbooks bookData)
    {
        // Updates the book list before redrawing, so the row and tip read the new level; rows are
        // redrawn only while the pad is shown on tab 2 or 3.
        _changeBookListArr(bookData);
        if (IsShow())
        {
            if (curTogID == 2)
            {
                ShowSkillslvl(bookData);
                refreshAttkSkillInfo(bookData, ShowATTTipPanel);
            }
            else if (curTogID == 3)
            {
                ShowAssisslvl(bookData);
                refreshAttkSkillInfo(bookData, ShowASSTipPanel);
            }
        }
    }

    public void setSkillUp(skillsInfo skillData)
    {
        if (IsShow())
        {
        }
    }

    /// <summary>
    /// Replaces or appends the upgraded skill in both the qigong groups and the filtered list.
    /// </summary>
    public void SetQiGongUpLvl(skillsInfo skillData)
    {
        _changeSkillListArr(skillData);
    }

    public void SetQiGongExp(int value)
    {
    }

    private void isCanSendMsg()
    {
        GameDataManager.skillData.isCanSendMsg = true;
    }

    /// <summary>
    /// 根据书的Bkid取得技能
    /// </summary>
    /// <param name="bkdata"></param>
    /// <returns></returns>
    protected List<skillsInfo> getBookSkillForBkid(skillbooks bkdata)
    {
        // Builds one entry per client-configured skill slot of the book, in client order. A slot
        // listed in the server book config at the book's current level is learned at that level's
        // sklvl; any other slot is unlearned at level 0. For example, with slots idx 0, 1 and 2
        // and a level entry listing idx 0 at level 3 and idx 1 at level 1, the result has two
        // learned skills and idx 2 at level 0. Returns null when the book config or its bk_lvl
        // table is missing.
        Variant bookConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)bkdata.bkid);
        Variant skillForClient = LoadConfigManager.clientGeneralConfig.GetBookSkillForIndex((int)bkdata.bkid, -1);
        skillsInfo objSkillData;

        List<skillsInfo> showData = new List<skillsInfo>();
        if (bookConf == null)
        {
            return null;
        }
        if (bookConf.ContainsKey("bk_lvl"))
        {
            // The level table is indexed with the book's current level, so level n must be present
            // under that index.
            Variant bookConfArr = bookConf["bk_lvl"][(int)bkdata.bk_lvl];
            Variant bookSkillConf = null;
            if (bookConfArr.ContainsKey("bk_skill"))
            {
                bookSkillConf = bookConfArr["bk_skill"];
            }
            for (int i = 0; i < skillForClient._arr.Count; i++)
            {
                objSkillData = new skillsInfo();
                objSkillData.skid = skillForClient[i]["skid"]._uint;
                objSkillData.idx = skillForClient[i]["idx"]._int;
                bool hasSkill = false;
                if (bookSkillConf != null)
                {
                    for (int j = 0; j < bookSkillConf._arr.Count; j++)
                    {
                        Variant arrItem = bookSkillConf[j];
                        if (arrItem["idx"]._int == objSkillData.idx)
                        {
                            hasSkill = true;
                            objSkillData.idx = arrItem["idx"]._int;
                            objSkillData.sklvl = arrItem["sklvl"]._uint;
                            objSkillData.bkid = bkdata.bkid;
                            objSkillData.bk_lvl = bkdata.bk_lvl;
                            objSkillData.islearn = true;
                            objSkillData.can_up_lvl = isBookSkillCanLearn(bkdata, objSkillData);
                            showData.Add(objSkillData);
                            break;
                        }
                    }
                }
                if (!hasSkill)
                {
                    objSkillData.islearn = false;
                    objSkillData.sklvl = 0;
                    objSkillData.bkid = bkdata.bkid;
                    objSkillData.bk_lvl = bkdata.bk_lvl;
                    objSkillData.can_up_lvl = isBookSkillCanLearn(bkdata, objSkillData);
                    showData.Add(objSkillData);
                }
            }
            return showData;
        }
        return null;
    }

    /// <summary>
    /// Returns false for unlearned books and for skills already at the level listed in the book's
    /// last bk_lvl entry. Otherwise it finds the book level at which the skill reaches its next
    /// level and checks the summed cost of every book level up to it. Writes skillData.maxlvl as a
    /// side effect, and the requirement check can change _showEff and hide the hint and effect
    /// objects.
    /// </summary>
    protected bool isBookSkillCanLearn(skillbooks bkdata, skillsInfo skillData)
    {
        if (!bkdata.islearn)
        {
            return false;
        }
        Variant bookConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)bkdata.bkid);
        Variant temp_bklvl = bookConf["bk_lvl"];
        Variant maxlvl_skillArr = temp_bklvl[temp_bklvl.Count - 1]["bk_skill"];
        uint skillCurlvl = skillData.sklvl;
        uint tSlvl = skillData.sklvl + 1;

        for (int i = 0; i < maxlvl_skillArr._arr.Count; i++)
        {
            if (maxlvl_skillArr[i]["skid"]._uint == skillData.skid)
            {
                skillData.maxlvl = maxlvl_skillArr[i]["sklvl"]._uint;
                break;
            }
        }
        if (skillData.sklvl == skillData.maxlvl)
        {
            return false;
        }

        baseSkillInfo maxlvlSkill = new baseSkillInfo();
        maxlvlSkill.skid = skillData.skid;
        maxlvlSkill.sklvl = tSlvl;
        // For example, with the book at level 2 and the skill at level 3 reaching level 4 at book
        // level 4, the costs of book levels 3 and 4 are summed.
        int nextLV = getNextSKilllvlBooklvl(maxlvlSkill, bookConf);

        MultiNeed tData = getMultiBookUpData(bkdata.bk_lvl, nextLV, bookConf);
        List<string> failStr = new List<string>();
        return isCanUpSkillLvl(tData, out failStr, -1, 0);
    }

    /// <summary>
    /// Scans book levels in dictionary order and returns the "lvl" of the first level whose
    /// bk_skill lists this skid at exactly this sklvl. When none matches it returns 0, and
    /// getMultiBookUpData then runs no loop iterations for any current level, returning a MultiNeed
    /// with every field zero and needItm null.
    /// </summary>
    protected int getNextSKilllvlBooklvl(baseSkillInfo skillData, Variant bookConf)
    {
        Variant bookArr = bookConf["bk_lvl"];
        if (bookArr != null)
        {
            foreach (Variant item in bookArr._uintdct.Values)
            {
                if (item.ContainsKey("bk_skill"))
                {
                    for (int i = 0; i < item["bk_skill"]._arr.Count; i++)
                    {
                        Variant skillItem = item["bk_skill"][i];
                        if (skillItem["skid"]._uint == skillData.skid && skillItem["sklvl"]._uint == skillData.sklvl)
                        {
                            return item["lvl"]._int;
                        }
                    }
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// 得到书升级后的属性
    /// </summary>
    /// <param name="curbooklvl"></param>
    /// <param name="nextbookLvl"></param>
    /// <param name="bookConf"></param>
    /// <returns></returns>
    public MultiNeed getMultiBookUpData(uint curbooklvl, int nextbookLvl, Variant bookConf)
    {
        // Sums requirements over book levels current+1 through nextbookLvl inclusive. up_level
        // takes the last found level's value, and both branches for up_skexp and gld_cost amount
        // to a running sum. Only the first cost_item of each level is read, merged by tpid. For
        // example, levels 3 and 4 costing 100 and 150 skexp, 500 and 800 gold and one of item A
        // each give 250, 1300 and A times 2. Missing levels are skipped, and needCarrlvl, plv and
        // qexp stay 0.
        MultiNeed up_data = new MultiNeed();
        List<multiNeedItm> newItmArr = new List<multiNeedItm>();
        Variant curLvlBookData = getBookConfForLvl(bookConf, curbooklvl);
        Variant nextLvlBookData;
        uint xunhuan = 0;
        xunhuan = (curbooklvl + 1);
        for (; xunhuan < (uint)(nextbookLvl + 1); xunhuan++)
        {
            nextLvlBookData = getBookConfForLvl(bookConf, xunhuan);
            if (nextLvlBookData != null && curLvlBookData != null)
            {
                up_data.up_level = nextLvlBookData["up_level"]._uint;
                if (up_data.up_skexp > 0)
                {
                    up_data.up_skexp = up_data.up_skexp + getDataFromSkillConf(nextLvlBookData, "up_skexp");
                }
                else
                {
                    up_data.up_skexp = getDataFromSkillConf(nextLvlBookData, "up_skexp");
                }
                if (up_data.gld_cost > 0)
                {
                    up_data.gld_cost = up_data.gld_cost + getDataFromSkillConf(nextLvlBookData, "up_gold");
                }
                else
                {
                    up_data.gld_cost = getDataFromSkillConf(nextLvlBookData, "up_gold");
                }
                if (nextLvlBookData.ContainsKey("cost_item"))
                {
                    Variant needItmArr = nextLvlBookData["cost_item"][0];
                    bool hasSameTpid = false;
                    for (int i = 0; i < newItmArr.Count; i++)
                    {
                        multiNeedItm objMultiItm = newItmArr[i];
                        if (objMultiItm.upitm == needItmArr["tpid"]._uint)
                        {
                            objMultiItm.upitmcnt += needItmArr["cnt"]._uint;
                            hasSameTpid = true;
                        }
                    }
                    if (!hasSameTpid)
                    {
                        multiNeedItm tempSingleItm = new multiNeedItm();
                        tempSingleItm.upitm = needItmArr["tpid"]._uint;
                        tempSingleItm.upitmcnt = needItmArr["cnt"]._uint;
                        newItmArr.Add(tempSingleItm);
                    }
                }
                up_data.needItm = newItmArr;
            }
        }
        return up_data;
    }

    /// <summary>
    /// Linear search by each level entry's "lvl" field rather than by key; returns null for a null
    /// config or an absent level.
    /// </summary>
    protected Variant getBookConfForLvl(Variant bookConf, uint bookLvl)
    {
        if (bookConf != null)
        {
            foreach (Variant item in bookConf["bk_lvl"]._uintdct.Values)
            {
                if (bookLvl == item["lvl"]._uint)
                {
                    return item;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Silent requirement check: fails on null, on player level below plv or up_level, on skexp,
    /// gold, any short item count, qexp or career level. Unlike the message-collecting overload, it
    /// checks needCarrlvl and changes no fields or objects.
    /// </summary>
    protected bool isCanUpSkillLvl(MultiNeed objSkillUpRequire, int maxlvl = -1, uint CurSkillLvl = 0)
    {
        bool canUp = true;
        if (objSkillUpRequire == null)
        {
            canUp = false;
            return canUp;
        }
        if (PlayerManager.characterInfo.level < objSkillUpRequire.plv ||
             PlayerManager.characterInfo.level < objSkillUpRequire.up_level)
        {
            canUp = false;
        }
        if (PlayerManager.characterInfo.skexp < objSkillUpRequire.up_skexp)
        {
            canUp = false;
        }
        if (PlayerManager.characterInfo.gold < objSkillUpRequire.gld_cost)
        {
            canUp = false;
        }
        if (objSkillUpRequire.needItm != null && objSkillUpRequire.needItm.Count > 0)
        {
            for (int i = 0; i < objSkillUpRequire.needItm.Count; i++)
            {
                multiNeedItm itmItem = objSkillUpRequire.needItm[i];
                if (PlayerManager.bagPacks.GetItemCount((int)itmItem.upitm) < (int)itmItem.upitmcnt)
                {
                    canUp = false;
                    break;
                }
            }
        }
        if (PlayerManager.characterInfo.qexp < objSkillUpRequire.qexp)
        {
            canUp = false;
        }
        if(PlayerManager.characterInfo.carrlvl<objSkillUpRequire.needCarrlvl)
        {
            canUp = false;
        }
        return canUp;
    }
    /// <summary>
    /// Checks only player level against plv and up_level and career level against needCarrlvl;
    /// costs and items are ignored, so the attack badge can light while the upgrade itself would
    /// still fail.
    /// </summary>
    protected bool isCanUpAttSkillLvl(MultiNeed objSkillUpRequire, int maxlvl = -1, uint CurSkillLvl = 0)
    {
        bool canUp = true;
        if (objSkillUpRequire == null)
        {
            canUp = false;
            return canUp;
        }
        if (PlayerManager.characterInfo.level < objSkillUpRequire.plv ||
             PlayerManager.characterInfo.level < objSkillUpRequire.up_level)
        {
            canUp = false;
        }

        if (PlayerManager.characterInfo.carrlvl < objSkillUpRequire.needCarrlvl)
        {
            canUp = false;
        }
        return canUp;
    }
    /// <summary>
    /// Collects a failure message for each unmet requirement while checking all of them. The
    /// max-level and null cases return at once with the "noNextLvl" text. Every false return adds
    /// at least one message, which showSysMsg relies on when it shows msg[0]. needCarrlvl is not
    /// checked here.
    /// </summary>
    protected bool isCanUpSkillLvl(MultiNeed objSkillUpRequire, out List<string> arrFailedMsg, int maxlvl = -1, uint CurSkillLvl = 0)
    {
        bool canUp = true;
        string failStr = SystemManager.database.GetLanguagePark("skillPanel", "unableToUpgrade");   // 无法学习
        List<string> arrMsg = new List<string>();
        // For example, with maxlvl 10 and CurSkillLvl 10, the check fails at once with the
        // "noNextLvl" text. The int and uint operands are compared as long, so a negative maxlvl
        // other than -1 also fails.
        if (maxlvl != -1 && maxlvl <= CurSkillLvl)
        {
            failStr = SystemManager.database.GetLanguagePark("skillPanel", "noNextLvl");   // 无法学习  无下一等级
            arrMsg.Add(failStr);
            arrFailedMsg = arrMsg;
            canUp = false;
            return canUp;
        }
        if (objSkillUpRequire == null)
        {
            failStr = SystemManager.database.GetLanguagePark("skillPanel", "noNextLvl");   // 无法学习  无下一等级
            arrMsg.Add(failStr);
            arrFailedMsg = arrMsg;
            canUp = false;
            return canUp;
        }
        if (PlayerManager.characterInfo.level < objSkillUpRequire.plv ||
             PlayerManager.characterInfo.level < objSkillUpRequire.up_level)
        {
            // Each failure formats the current failStr with that requirement's label, so a later
            // failure starts from the text an earlier failure already formatted.
            failStr = DebugTrace.Printf(failStr, new string[] { SystemManager.database.GetLanguagePark("skillPanel", "playerLvl") });  // 需要有等级
            arrMsg.Add(failStr);
            canUp = false;
        }
        if (PlayerManager.characterInfo.skexp < objSkillUpRequire.up_skexp)
        {
            failStr = DebugTrace.Printf(failStr, new string[] { SystemManager.database.GetLanguagePark("skillPanel", "playerSkilExp") });  // 需要有武学经验
            arrMsg.Add(failStr);
            canUp = false;
        }
        if (PlayerManager.characterInfo.gold < objSkillUpRequire.gld_cost)
        {
            failStr = DebugTrace.Printf(failStr, new string[] { SystemManager.database.GetLanguagePark("skillPanel", "playerGold") });  // 需要有金币
            arrMsg.Add(failStr);
            canUp = false;
        }
        if (objSkillUpRequire.needItm != null && objSkillUpRequire.needItm.Count > 0)
        {
            _showEff = false;
            for (int i = 0; i < objSkillUpRequire.needItm.Count; i++)
            {
                multiNeedItm itmItem = objSkillUpRequire.needItm[i];
                if (PlayerManager.bagPacks.GetItemCount((int)itmItem.upitm) < (int)itmItem.upitmcnt)
                {
                    failStr = DebugTrace.Printf(failStr, new string[] { SystemManager.database.GetLanguagePark("skillPanel", "playerItem") });  // 需要有物品
                    arrMsg.Add(failStr);
                    canUp = false;
                    _showEff = true;
                    break;
                }
            }
        }
        else
        {
            // When the upgrade needs no items, the hint tween and effect are hidden as part of the
            // check, which the red-point scans also trigger.
            _showEff = false;
            playTween.gameObject.SetActive(false);
            bomEffect.gameObject.SetActive(false);
        }
        if (PlayerManager.characterInfo.qexp < objSkillUpRequire.qexp)
        {
            failStr = DebugTrace.Printf(failStr, new string[] { SystemManager.database.GetLanguagePark("skillPanel", "playerQexp") });  // 需要有潜能
            arrMsg.Add(failStr);
            canUp = false;
        }
        arrFailedMsg = arrMsg;
        return canUp;
    }

    /// <summary>
    /// Out target for OnSelfLvlup's requirement check; upLvlQiGong declares a local of the same
    /// name that hides this field.
    /// </summary>
    public List<string> arrFailedMsg = new List<string>();
    /// <summary>
    /// A skid of 0 is ignored. The level cap is the configured maximum qigong level plus
    /// limitAddNum; for example, a configured maximum of 20 with limitAddNum 3 allows upgrades
    /// while the current level is below 23. On success an upgrade of type 0 is sent, otherwise the
    /// first failure message is shown.
    /// </summary>
    public void upLvlQiGong(baseSkillInfo skillData)
    {
        List<string> arrFailedMsg = new List<string>();
        bool canUp = true;
        uint skillCurlvl = skillData.sklvl;
        uint skid = skillData.skid;
        if (skid == 0)
        {
            return;
        }
        Variant skillConf = LoadConfigManager.svrSkillConfig.get_skill_conf((int)skid);
        MultiNeed tData = getSkillUpData(skillConf, skillCurlvl);
        int maxQexpLevel = LoadConfigManager.svrSkillConfig.get_qexp_max_qigong_lvl((int)skid) + limitAddNum;

        canUp = isCanUpSkillLvl(tData, out arrFailedMsg, maxQexpLevel, skillData.sklvl);
        if (canUp)
        {
            GameDataManager.skillData.SendSkillUpMsg(skillData.skid, 0);
        }
        else
        {
            showSysMsg(arrFailedMsg, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        }
    }

    protected void upLvlBook(skillbooks bookData)
    {
        // Checks the cost of the single next book level and sends an upgrade of type 2 when it is
        // met; on failure it shows the first message and plays the hint tween when an item was
        // short.
        if (bookData != null && bookData.bkid > 0)
        {
            List<string> arrFailedMsg = new List<string>();
            Variant bookConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)bookData.bkid);
            MultiNeed tData = getBookUpData(bookConf, bookData.bk_lvl);
            bool canUp = isCanUpSkillLvl(tData, out arrFailedMsg);
            if (canUp)
            {
                GameDataManager.skillData.SendSkillUpMsg(bookData.bkid, 2);
            }
            else
            {
                showSysMsg(arrFailedMsg, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                if (_showEff)
                {
                    ShowTipEff();
                }
            }
        }
    }
    private void ShowTipEff()
    {
        // Activates the hint, rewinds every TweenPosition under it to its start so a repeated
        // failure replays from the beginning, then plays forward.
        playTween.gameObject.SetActive(true);
        if (playTween.gameObject.activeSelf)
        {
            TweenPosition[] temp = playTween.GetComponentsInChildren<TweenPosition>();
            for (int i = 0; i < temp.Length; i++)
            {
                temp[i].ResetToBeginning();
            }
            playTween.Play(true);
        }
    }

    public void PlayBomEff()
    {
        // Hides the hint tween and restarts the effect from its first frame; Update switches the
        // effect off when the animation ends.
        playTween.gameObject.SetActive(false);
        bomEffect.gameObject.SetActive(true);
        bomEffect.ResetToBeginning();
    }

    private void showSysMsg(List<string> msg, PopTipMsgType tp = PopTipMsgType.SYSMSG_TYPE_MIDMSG)
    {
        // Shows only the first message of the list; the list must be non-empty.
        UIToolTipManager.Instance.ShowPopTipMessage(msg[0], tp, 0, false);
    }

    /// <summary>
    /// 得到下一等级的 升级属性
    /// </summary>
    /// <param name="objSkillConf"></param>
    /// <param name="uintLvl"></param>
    /// <returns></returns>
    public MultiNeed getSkillUpData(Variant objSkillConf, uint uintLvl)
    {
        // Returns null when either the current or the next level entry is missing, which is how
        // the max level shows up. plv comes from the next level; lvexp, gold, item count, qexp and
        // prerequisites come from the current level, and the item id from the top of the config.
        // Exactly one item entry is always added; when the config has no upitmcnt the count is 0,
        // and the item check passes because no bag count is below 0.
        MultiNeed newData = null;
        Variant curLvlSkill = getSkillConfForSkillLvl(objSkillConf, (int)uintLvl);
        Variant nextLvlSkill = getSkillConfForSkillLvl(objSkillConf, (int)uintLvl + 1);
        if (curLvlSkill != null && nextLvlSkill != null)
        {
            newData = new MultiNeed();
            newData.plv = getDataFromSkillConf(nextLvlSkill, "plv");
            newData.lvexp = getDataFromSkillConf(curLvlSkill, "lvexp");
            newData.gld_cost = getDataFromSkillConf(curLvlSkill, "gld_cost");

            List<multiNeedItm> tpidArr = new List<multiNeedItm>();
            multiNeedItm singleNeedItm = new multiNeedItm();
            singleNeedItm.upitm = getDataFromSkillConf(objSkillConf, "upitm");
            singleNeedItm.upitmcnt = getDataFromSkillConf(curLvlSkill, "upitmcnt");
            tpidArr.Add(singleNeedItm);
            newData.needItm = tpidArr;

            newData.qexp = getDataFromSkillConf(curLvlSkill, "qexp");
            newData.need_skill = getDataFromSkillConf(curLvlSkill, "need_skill");
            newData.need_skill_lvl = getDataFromSkillConf(curLvlSkill, "need_skill_lvl");
        }
        return newData;
    }

    protected uint getDataFromSkillConf(Variant skillConf, string str)
    {
        // Returns 0 for a null config, a null or empty key, or an absent key.
        if (skillConf == null || str == string.Empty || str == null)
        {
            return 0;
        }
        if (skillConf.ContainsKey(str))
        {
            return skillConf[str]._uint;
        }
        return 0;
    }

    public void getQiSkilllvl(uint carrlvl, uint skid)
    {
    }

    /// <summary>
    /// 得到下一等级的技能配置表
    /// </summary>
    /// <param name="objSkillConf"></param>
    /// <param name="uintLvl"></param>
    /// <returns></returns>
    protected Variant getSkillConfForSkillLvl(Variant objSkillConf, int uintLvl)
    {
        // Tries the entry stored under the level as a key and accepts it when its own "lv"
        // matches. Otherwise it scans indices 0 to Count-1 and keeps the last entry whose "lv"
        // equals the level. When neither succeeds, the result is whatever the key lookup left,
        // which is null if that key was absent.
        Variant tempData = null;
        Variant skillData = null;
        if (objSkillConf.ContainsKey("lv"))
        {
            skillData = objSkillConf["lv"];
        }
        if (skillData != null)
        {
            if (skillData.ContainsKey(uintLvl))
            {
                tempData = skillData[uintLvl];
                uint skillLvl = tempData["lv"]._uint;
                if (skillLvl == uintLvl)
                    return tempData;
            }
            for (int i = 0; i != skillData.Count; i++)
            {
                Variant item = skillData[i];
                if (item == null)
                {
                    continue;
                }
                if (item["lv"]._int == uintLvl)
                {
                    tempData = item;
                }
            }
        }
        return tempData;
    }
    /// <summary>
    /// 得到升级的数据
    /// </summary>
    /// <param name="bookConf"></param>
    /// <param name="bookLvl"></param>
    /// <returns></returns>
    public MultiNeed getBookUpData(Variant bookConf, uint bookLvl)
    {
        // Requirements for one step from bookLvl to bookLvl + 1; null when either level is
        // missing, so a maxed book yields null. up_level and up_skexp are read directly, and gold
        // and the first cost item only when present. needCarrlvl comes from the book's own
        // carr_lvl.
        MultiNeed newData = null;
        Variant curBookLvlConf = getBookConfForLvl(bookConf, bookLvl);
        Variant nextBookLvlConf = getBookConfForLvl(bookConf, bookLvl + 1);
        if (nextBookLvlConf != null && curBookLvlConf != null)
        {
            newData = new MultiNeed();
            newData.up_level = nextBookLvlConf["up_level"]._uint;
            newData.up_skexp = nextBookLvlConf["up_skexp"]._uint;
            newData.needCarrlvl = bookConf["carr_lvl"]._uint;
            if (nextBookLvlConf.ContainsKey("up_gold"))
            {
                newData.gld_cost = nextBookLvlConf["up_gold"]._uint;
            }
            if (nextBookLvlConf.ContainsKey("cost_item"))
            {
                Variant needItmArr = nextBookLvlConf["cost_item"][0];
                List<multiNeedItm> tpidArr = new List<multiNeedItm>();
                multiNeedItm singleNeedItm = new multiNeedItm();
                singleNeedItm.upitm = (uint)needItmArr["tpid"];
                singleNeedItm.upitmcnt = (uint)needItmArr["cnt"];
                tpidArr.Add(singleNeedItm);
                newData.needItm = tpidArr;
            }
        }
        return newData;
    }

    protected void _changeBookListArr(skillbooks data)
    {
        // Books in the hidden list are ignored. A book already in its list is replaced at the same
        // index, so row i stays aligned with book i; a new book is appended as learned. Both type
        // checks run, so the config must give bk_type 1 or 2 for any effect.
        Variant bookConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)data.bkid);
        int i = 0;
        if (hideBkidArr == null)
        {
            hideBkidArr = new List<uint>();
            string[] hidelist = LoadConfigManager.clientGeneralConfig.GetCommonConf("need_hide_bkid")._str.split(",");
            for (i = 0; i < hidelist.Length; i++)
            {
                hideBkidArr.Add(hidelist[i].ToUint());
            }
        }
        if (hideBkidArr.IndexOf(data.bkid) > -1)
        {
            return;
        }
        if (bookConf.ContainsKey("bk_type"))
        {

            if (bookConf["bk_type"]._uint == 1)
            {
                for (i = 0; i < _resetAttkBookListarr.Count; i++)
                {
                    if (_resetAttkBookListarr[i].bkid == data.bkid)
                    {
                        _resetAttkBookListarr[i] = data;
                        _resetAttkBookListarr[i].islearn = true;
                        return;
                    }
                }
                data.islearn = true;
                _resetAttkBookListarr.Add(data);
            }
            if (bookConf["bk_type"]._uint == 2)
            {
                for (i = 0; i < _resetAssisBookListArr.Count; i++)
                {
                    if (_resetAssisBookListArr[i].bkid == data.bkid)
                    {
                        _resetAssisBookListArr[i] = data;
                        _resetAssisBookListArr[i].islearn = true;
                        return;
                    }
                }
                data.islearn = true;
                _resetAssisBookListArr.Add(data);
            }
        }
    }

    protected void _changeSkillListArr(skillsInfo data)
    {
        // Updates the qigong groups before the filtered list; both replace by skid or append.
        refreshQiGongSkillData(data);
        for (int i = 0; i < _resetSkillListarr.Count; i++)
        {
            if (_resetSkillListarr[i].skid == data.skid)
            {
                _resetSkillListarr[i] = data;
                _resetSkillListarr[i].islearn = true;
                return;
            }
        }
        data.islearn = true;
        _resetSkillListarr.Add(data);
    }

    /// <summary>
    /// Finds the group the same way as initQiGongSkillData, but appends the skill when it is not
    /// already in the group. The return after an in-place replacement skips setChinfo, so only an
    /// appended skill, or one without carr_lvl, triggers the panel refresh here.
    /// </summary>
    protected void refreshQiGongSkillData(skillsInfo data)
    {
        Variant skillConf = LoadConfigManager.svrSkillConfig.get_skill_conf((int)data.skid);
        if (skillConf.ContainsKey("carr_lvl"))
        {
            int curlvl = 0;
            int i;
            for (i = 0; i < curCarrLVL.Length; i++)
            {
                if (skillConf["carr_lvl"]._int == curCarrLVL[i])
                {
                    curlvl = i;
                    break;
                }
            }
            List<skillsInfo> skillListData = _qiGongSkillData[curlvl];
            for (i = 0; i < skillListData.Count; i++)
            {
                if (skillListData[i].skid == data.skid)
                {
                    skillListData[i] = data;
                    skillListData[i].islearn = true;
                    return;
                }
            }
            data.islearn = true;
            skillListData.Add(data);
        }
        setChinfo();
    }

    /// <summary>
    /// Replaces the entry with the same skid in place, or appends the skill, marking it learned
    /// either way; the assist and cloak versions below do the same for their lists.
    /// </summary>
    protected void _changeAttkSkillListArr(skillsInfo data)
    {
        for (int i = 0; i < _resetAttkSkillList.Count; i++)
        {
            if (_resetAttkSkillList[i].skid == data.skid)
            {
                _resetAttkSkillList[i] = data;
                _resetAttkSkillList[i].islearn = true;
                return;
            }
        }
        data.islearn = true;
        _resetAttkSkillList.Add(data);
    }

    protected void _changeAssisSkillListArr(skillsInfo data)
    {
        for (int i = 0; i < _resetAssisSkillList.Count; i++)
        {
            if (_resetAssisSkillList[i].skid == data.skid)
            {
                _resetAssisSkillList[i] = data;
                _resetAssisSkillList[i].islearn = true;
                return;
            }
        }
        data.islearn = true;
        _resetAssisSkillList.Add(data);
    }
    protected void _changeCloakSkillListArr(skillsInfo data)
    {
        for (int i = 0; i < _cloakSkillList.Count; i++)
        {
            if (_cloakSkillList[i].skid == data.skid)
            {
                _cloakSkillList[i] = data;
                _cloakSkillList[i].islearn = true;
                return;
            }
        }
        data.islearn = true;
        _cloakSkillList.Add(data);

    }
    /// <summary>
    /// 显示书指向的技能及其升级属性
    /// </summary>
    /// <param name="data"></param>
    /// <param name="page"></param>
    protected void refreshAttkSkillInfo(skillbooks data, PlayerSkillsIntro page)
    {
        // Fills the book tip: the name, the next level's skexp, level and gold, and the first
        // required item, shown in red when none is held. When the page is non-null it adds current
        // and next skill text, built from the book selected through curTogTitleID rather than from
        // data.
        if (data == null)
        {
            return;
        }
        _curShowAttkSkillData = data;
        uint curbkid = data.bkid;
        uint curbk_lvl = data.bk_lvl;
        Variant bookConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)curbkid);
        MultiNeed objUpdata = getBookUpData(bookConf, curbk_lvl);

        ShowBookTip tipdata = new ShowBookTip();
        //书的名称
        tipdata.skillname = SystemManager.database.GetLanguagePark("bookName", data.bkid.ToString());
        tipdata.needitem = string.Empty;
        if (objUpdata == null)
        {
        }
        else
        {
            //满足需求
            tipdata.needSkexp = objUpdata.up_skexp;
            tipdata.needlevel = objUpdata.up_level;
            tipdata.needgold = objUpdata.gld_cost;
            //升级需要物品
            if (objUpdata.needItm != null)
            {
                uint tpid = objUpdata.needItm[0].upitm;
                uint needCnt = objUpdata.needItm[0].upitmcnt;
                int itmCnt = PlayerManager.bagPacks.GetItemCount((int)tpid);
                string color = string.Empty;
                if (itmCnt == 0)
                {
                    color = "[ff0000]";
                }
                tipdata.needitem = color + SystemManager.database.GetLanguagePark("itemname", tpid.ToString());
                tipdata.needitemTpid = tpid;
            }
        }
        if (page != null)
        {
            List<skillsInfo> showData = getCurNeedShowBookSkill();
            TipDatas skillData = getSkillTipsData(data, showData);
            //标题
            tipdata.curskilllevel = skillData.curSkillName;
            //以下为当前的技能属性
            tipdata.curskilldcr = skillData.curSkillTips;
            //以下为下一等级的技能属性
            tipdata.nextskilllevel = skillData.nextSkillName;
            tipdata.nextskilldcr = skillData.nextSkillTips;

            page.updateSkill(tipdata);
        }
    }

    /// <summary>
    /// Updates the row whose book has the same bkid; its progress bars come from the currently
    /// selected book via getCurNeedShowBookSkill.
    /// </summary>
    public void ShowSkillslvl(skillbooks data)
    {
        Variant bookConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)data.bkid);
        for (int i = 0; i < _resetAttkBookListarr.Count; i++)
        {
            if (data.bkid == _resetAttkBookListarr[i].bkid)
            {
                List<skillsInfo> attkSkilldata = getCurNeedShowBookSkill();
                List<cur_process> curProcess = getCurProcessBarValue(attkSkilldata);
                attSkill[i].SetBookSkill(data, curProcess);
            }
        }
    }

    /// <summary>
    /// Assist counterpart of ShowSkillslvl, using the same selected-book progress.
    /// </summary>
    public void ShowAssisslvl(skillbooks data)
    {
        Variant bookConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)data.bkid);
        for (int i = 0; i < _resetAssisBookListArr.Count; i++)
        {
            if (data.bkid == _resetAssisBookListArr[i].bkid)
            {
                List<skillsInfo> attkSkilldata = getCurNeedShowBookSkill();
                List<cur_process> curProcess = getCurProcessBarValue(attkSkilldata);
                assisSkill[i].SetBookSkill(data, curProcess);
            }
        }
    }
    /// <summary>
    /// Tab 2 returns null when its list is empty; tab 3 indexes its list directly; any other tab
    /// returns an empty list. curTogTitleID must be a valid index for the active list.
    /// </summary>
    public List<skillsInfo> getCurNeedShowBookSkill()
    {
        List<skillsInfo> tempData = new List<skillsInfo>();
        if (curTogID == 2)
        {
            if (_resetAttkBookListarr.Count == 0)
            {
                return null;
            }
            tempData = getBookSkillForBkid(_resetAttkBookListarr[curTogTitleID]);
        }
        else if (curTogID == 3)
        {
            tempData = getBookSkillForBkid(_resetAssisBookListArr[curTogTitleID]);
        }
        return tempData;
    }

    public void setIsCanSendSkillUpMsg()
    {
        // Sets GameDataManager.skillData.isCanSendMsg to true; btn_UPbook calls this right before
        // checking and sending a book upgrade.
        GameDataManager.skillData.isCanSendMsg = true;
    }

    /// <summary>
    /// 得到技能TIPS信息
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public TipDatas getQiSkillTipData(skillsInfo data)
    {
        // Current-level text is filled only for learned skills; next-level text is always built
        // for sklvl + 1, so an unlearned skill shows level 1 as next. The labels use the
        // "skill_lvl_name" pattern filled with the skill name and level.
        Variant skillConf = LoadConfigManager.svrSkillConfig.get_skill_conf((int)data.skid);
        string skillName = SystemManager.database.GetLanguagePark("skillName", "0");   // 名字
        string jineng_dengji = SystemManager.database.GetLanguagePark("skill", "skill_lvl_name");

        TipDatas tipdata = new TipDatas();
        bool hasNext = false;
        skillName = SystemManager.database.GetLanguagePark("skillName", data.skid.ToString());
        if (data.islearn)
        {
            hasNext = true;
            //当前技能
            tipdata.curSkillName = DebugTrace.Printf(jineng_dengji, new string[] { skillName, data.sklvl.ToString() });
            tipdata.curSkillTips = UIUtility.GetContentSkill(data, (int)data.sklvl, null, false);
        }
        if (!hasNext)
        {
            //当前技能为空
        }
        //下一级的技能
        tipdata.nextSkillName = DebugTrace.Printf(jineng_dengji, new string[] { skillName, (data.sklvl + 1).ToString() });
        tipdata.nextSkillTips = UIUtility.GetContentSkill(data, (int)data.sklvl + 1, null, false);
        tipdata.nextIdx = data.idx;
        return tipdata;
    }

    /// <summary>
    /// 得到相应书的技能升级后技能的属性
    /// </summary>
    /// <param name="data"></param>
    /// <param name="arr"></param>
    /// <returns></returns>
    public TipDatas getSkillTipsData(skillbooks data, List<skillsInfo> arr)
    {
        // Returns null without a book config. "Next" is the last skill listed at book level + 1,
        // and is the same on every loop pass. "Current" is overwritten by each learned skill, so
        // the last learned one wins: with idx 0 learned at level 3 and idx 1 at level 1, the
        // current text shows idx 1 at level 1.
        Variant bookConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)data.bkid);
        if (bookConf == null)
        {
            return null;
        }
        TipDatas tipdata = new TipDatas();
        string skillName = SystemManager.database.GetLanguagePark("skillName", "0");
        string jineng_dengji = SystemManager.database.GetLanguagePark("skill", "skill_lvl_name");
        bool hasNext = false;

        int add_Bk_lvl = (int)data.bk_lvl + 1;
        Variant nextLvlSkill = getBookSkillForBkLvl(bookConf, add_Bk_lvl);
        Variant nextLvlSkillData = null;
        if (nextLvlSkill != null && nextLvlSkill.Count > 0)
        {
            nextLvlSkillData = new Variant();
            nextLvlSkillData = nextLvlSkill[nextLvlSkill._arr.Count - 1];
        }
        for (int i = 0; i < arr.Count; i++)
        {
            skillsInfo item = arr[i];
            if (item.islearn && item.islearn)
            {
                hasNext = true;
                skillName = SystemManager.database.GetLanguagePark("skillName", item.skid.ToString());
                tipdata.curSkillName = skillName + item.sklvl.ToString() + SystemManager.database.GetLanguagePark("newpanel", "level");
                tipdata.curSkillTips = UIUtility.GetContentSkill(item, (int)item.sklvl, null, false);
                tipdata.curIdx = item.idx;
            }
            if (!hasNext)
            {
                //当前技能为空
            }
            if (nextLvlSkillData != null)
            {
                skillName = SystemManager.database.GetLanguagePark("skillName", nextLvlSkillData["skid"]._int.ToString());
                tipdata.nextSkillName = skillName + nextLvlSkillData["sklvl"]._int.ToString() + SystemManager.database.GetLanguagePark("newpanel", "level");
                tipdata.nextSkillTips = UIUtility.GetContentSkill(changeVariantForSkillsInfo(nextLvlSkillData), nextLvlSkillData["sklvl"]._int, null, false);
                tipdata.nextIdx = nextLvlSkillData["idx"]._int;
            }
            int qual = LoadConfigManager.clientGeneralConfig.getBookQual((int)data.bkid);
        }

        return tipdata;
    }

    /// <summary>
    /// Returns the bk_skill list of the level whose "lvl" matches, or null when there is no bk_lvl
    /// table or no such level.
    /// </summary>
    protected Variant getBookSkillForBkLvl(Variant bookConf, int lvl)
    {
        if (bookConf.ContainsKey("bk_lvl"))
        {
            Variant temp_bklvl = bookConf["bk_lvl"];
            foreach (Variant item in temp_bklvl._uintdct.Values)
            {
                if (item["lvl"]._int == lvl)
                {
                    return item["bk_skill"];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Progress of one skill slot for a book row: cur is a rounded-up percentage of max, which
    /// stays 100.
    /// </summary>
    public class cur_process
    {
        public int idx;
        public int cur;
        public uint max = 100;
    }
    /// <summary>
    /// A null list falls back to the selected book's skills. Slot idx 2 is always skipped, and idx
    /// 1 is skipped when the list has exactly two skills; for example, slots 0 and 1 give only slot
    /// 0, while slots 0, 1 and 2 give slots 0 and 1.
    /// </summary>
    protected List<cur_process> getCurProcessBarValue(List<skillsInfo> showArr)
    {
        if (showArr == null)
        { showArr = getCurNeedShowBookSkill(); }
        List<cur_process> arr = new List<cur_process>();
        for (int i = 0; i < showArr.Count; i++)
        {
            skillsInfo item = showArr[i];
            if (showArr.Count == 2 && item.idx == 1)
            {
                continue;
            }
            else if (item.idx == 2)
            {
                continue;
            }
            cur_process tempItem = new cur_process();
            tempItem.idx = item.idx;
            tempItem.max = 100;
            tempItem.cur = getProcessNum(item);
            arr.Add(tempItem);
        }
        return arr;
    }

    private Dictionary<int, List<cur_process>> assprocesslist = new Dictionary<int, List<cur_process>>();

    /// <summary>
    /// Percentage of the skill's level against its level in the book's last bk_lvl entry, rounded
    /// up; for example, level 3 of 7 gives 42.86, shown as 43. Returns 0 without a book config or
    /// when the skill is absent from that last entry.
    /// </summary>
    protected int getProcessNum(skillsInfo skill)
    {
        Variant bookConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)skill.bkid);
        if (bookConf == null)
        {
            return 0;
        }
        Variant temp_bklvl = bookConf["bk_lvl"];
        Variant maxlvl_skillArr = temp_bklvl[temp_bklvl.Count - 1]["bk_skill"];
        for (int i = 0; i < maxlvl_skillArr._arr.Count; i++)
        {
            Variant item = maxlvl_skillArr[i];
            if (item["skid"]._uint == skill.skid)
            {
                double xx = 100f * ((float)skill.sklvl / item["sklvl"]._int);
                double yy = System.Math.Ceiling(xx);
                return (int)yy;
            }
        }
        return 0;
    }

    /// <summary>
    /// Copies the six message fields; idx, islearn and maxlvl stay at their defaults.
    /// </summary>
    public skillsInfo changeMsgDataForSkillsInfo(NetSocket.Request.s2c_skill_learn msgData)
    {
        skillsInfo newSkill = new skillsInfo();
        newSkill.bkid = msgData.bkid;
        newSkill.bk_lvl = msgData.bk_lvl;
        newSkill.skid = msgData.skid;
        newSkill.sklvl = msgData.sklvl;
        newSkill.spt = msgData.spt;
        newSkill.edu_id = msgData.edu_id;
        return newSkill;
    }

    /// <summary>
    /// Copies only the keys present in the variant, so absent fields keep their defaults.
    /// </summary>
    public skillsInfo changeVariantForSkillsInfo(Variant va)
    {
        skillsInfo newSkill = new skillsInfo();
        if (va.ContainsKey("bkid"))
        {
            newSkill.bkid = va["bkid"]._uint;
        }
        if (va.ContainsKey("bk_lvl"))
        {
            newSkill.bk_lvl = va["bk_lvl"]._uint;
        }
        if (va.ContainsKey("skid"))
        {
            newSkill.skid = va["skid"]._uint;
        }
        if (va.ContainsKey("sklvl"))
        {
            newSkill.sklvl = va["sklvl"]._uint;
        }
        if (va.ContainsKey("spt"))
        {
            newSkill.spt = va["spt"]._uint;
        }
        if (va.ContainsKey("edu_id"))
        {
            newSkill.edu_id = va["edu_id"]._uint;
        }
        if (va.ContainsKey("idx"))
        {
            newSkill.idx = va["idx"]._int;
        }
        return newSkill;
    }
    /// <summary>
    /// Counts the non-null level entries and subtracts one; five entries, levels 0 to 4, give 4.
    /// With no entries the uint subtraction wraps to uint.MaxValue in an unchecked context.
    /// </summary>
    protected uint getLevelTxt(Variant objSkillConf)
    {
        uint lvl = 0;
        uint txt = 0;
        Variant lvls = objSkillConf["bk_lvl"];
        if (lvls != null)
        {
            foreach (Variant item in lvls._intDct)
            {
                if (item != null)
                {
                    txt++;
                }
            }
        }
        lvl = txt - 1;
        return lvl;
    }

    /// <summary>
    /// On a player level-up, looks up a configured book and level for the character's career, camp
    /// and new level. If that level is above the current book level, it checks the single step into
    /// it, from target - 1 to target, and sends an upgrade of type 2 when met; failures are not
    /// shown.
    /// </summary>
    public void OnSelfLvlup(uint lvl)
    {
        uint iCarr = (uint)PlayerManager.characterInfo.carr;
        uint iCamp = PlayerManager.characterInfo.camp;
        Variant bookData = LoadConfigManager.clientGeneralConfig.GetLvlupBookdata(iCarr, iCamp, lvl);
        if (bookData != null)
        {
            if (bookData["bk_lvl"]._uint > GameDataManager.skillData.get_book_lvl(bookData["bkid"]._uint))
            {
                Variant bookConf = LoadConfigManager.svrSkillConfig.get_book_conf(bookData["bkid"]._int);
                MultiNeed tData = getBookUpData(bookConf, bookData["bk_lvl"]._uint - 1u);
                bool canUp = isCanUpSkillLvl(tData, out arrFailedMsg);
                if (canUp)
                {
                    GameDataManager.skillData.SendSkillUpMsg(bookData["bkid"]._uint, 2);
                }
            }
        }
    }

    /// <summary>
    /// Upgrade requirements, all zero or null unless filled. getBookUpData fills up_level,
    /// up_skexp, needCarrlvl, gold and items; getSkillUpData fills plv, lvexp, gold, one item, qexp
    /// and the prerequisite fields; getMultiBookUpData fills up_level, up_skexp, gold and items.
    /// </summary>
    public class MultiNeed
    {
        public uint up_level;
        public uint up_skexp;
        public uint gld_cost;
        public List<multiNeedItm> needItm;
        public uint plv;
        public uint qexp;
        public uint lvexp;
        public uint need_skill;
        public uint need_skill_lvl;
        public uint needCarrlvl;
    }
    /// <summary>
    /// One required item: template id and total count.
    /// </summary>
    public class multiNeedItm
    {
        public uint upitm;
        public uint upitmcnt;
    }

    /// <summary>
    /// Education config entries with a skid, one per distinct skid in config order; row i in
    /// cloakSkill is created for entry i.
    /// </summary>
    List<Variant> cloakConf = new List<Variant>();
    /// <summary>
    /// The one-time part runs while firstopentog4 is true: it turns the tips object on and then
    /// off, deduplicates the education entries by skid, and loads the learned cloak skills from the
    /// skill data. The current cloak item is refreshed on every call.
    /// </summary>
    public void initCloakSkillData()
    {
        if (firstopentog4)
        {
            tips.gameObject.SetActive(true);
            tips.gameObject.SetActive(false);
            Variant educationConf = LoadConfigManager.svrGeneralConfig.GetAllEducationConf();
            for (int i = 0; i < educationConf.Count; i++)
            {
                Variant item = educationConf._arr[i];
                if (item.ContainsKey("skid"))
                {
                    isBreak = false;
                    for (int j = 0; j < cloakConf.Count; j++)
                    {
                        if (cloakConf[j]["skid"]._int == item["skid"]._int)
                        {
                            isBreak = true;
                            break;
                        }
                    }
                    if (!isBreak)
                    {
                        cloakConf.Add(item);
                    }
                }
            }
            skillCont = cloakConf.Count;
            _cloakSkillList = GameDataManager.skillData.GetCloakSkillInfo();
        }
        SetNowCloakItem();
    }
    /// <summary>
    /// Number of cloak rows RefreshCloakDate walks; it is 0 until the first tab-4 open, so earlier
    /// refreshes change no rows.
    /// </summary>
    private int skillCont;
    private bool isBreak;
    /// <summary>
    /// Shows the skill bound to the fourth skill button only when that button is active and not
    /// locked; otherwise shows a placeholder text and an empty item. The item background is hidden
    /// in both cases.
    /// </summary>
    public void SetNowCloakItem()
    {
        if (PlayerSkillUseController.Instance.skillbutton4.skillGo.activeSelf && PlayerSkillUseController.Instance.skillbutton4.skillbtnState != SKillBtnState.Locked)
        {
            CloakSkillName.text = SystemManager.database.GetLanguagePark("itemname", PlayerSkillUseController.Instance.skillbutton4.skillId.ToString());
            CloakBagItem.SetValue(PlayerSkillUseController.Instance.skillbutton4.skillId);
            CloakBagItem.SetBgActive(false);

        }
        else
        {
            CloakSkillName.text = SystemManager.database.GetLanguagePark("account", "text_3");
            CloakBagItem.SetValue((BagItem)null);
            CloakBagItem.SetBgActive(false);
        }
    }
    /// <summary>
    /// Creates one row per cloak config entry, only on the first tab-4 open, then fills them.
    /// </summary>
    public void SetCloakSkill(List<skillsInfo> cloak)
    {
        if (firstopentog4)
        {
            for (int i = 0; i < cloakConf.Count; i++)
            {
                Variant item = cloakConf[i];
                if (item.ContainsKey("skid"))
                {
                    Creatcloak_Skills(tfLeftList4_1);
                }
            }
            RefreshCloakDate(cloak);
        }
    }
    /// <summary>
    /// First puts every row back to its configured skid in the not-learned state under
    /// tfLeftList4_1, then moves each row whose id matches a learned skill under tfLeftList4 with
    /// the player's data. For example, five configured skills with two learned leave three under
    /// tfLeftList4_1 and two under tfLeftList4. Reparenting takes effect at once, so the child
    /// count below already reflects the moves.
    /// </summary>
    public void RefreshCloakDate(List<skillsInfo> cloak)
    {
        if (cloakSkill != null && cloak != null)
        {
            for (int i = 0; i < skillCont; i++)
            {
                Variant item = cloakConf[i];
                if (item.ContainsKey("skid"))
                {
                    cloakSkill[i].SetData((uint)item["skid"]);
                    cloakSkill[i]._setMlus(false);
                    cloakSkill[i].transform.parent = tfLeftList4_1;
                    cloakSkill[i].transform.localScale = Vector3.one;
                }
            }
            for (int j = 0; j < cloak.Count; j++)
            {
                uint skid = cloak[j].skid;
                for (int i = 0; i < skillCont; i++)
                {
                    if (cloakSkill[i].id == skid)
                    {
                        cloakSkill[i].SetData(cloak[j]);
                        cloakSkill[i]._setMlus(true);
                        cloakSkill[i].transform.parent = tfLeftList4;
                        cloakSkill[i].transform.localScale = Vector3.one;
                        break;
                    }
                }
            }
            gridOne.repositionNow = true;
            gridTwo.repositionNow = true;
            if (tfLeftList4.childCount == 0)
            {
                NoCloakSkillMsg.SetActive(true);
            }
            else
            {
                NoCloakSkillMsg.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Parents the row under the given list, resets its scale and appends it to cloakSkill, so row
    /// order follows creation order.
    /// </summary>
    private void Creatcloak_Skills(Transform tf)
    {
        GameObject go = GameObject.Instantiate(CloakSkillPrefab) as GameObject;
        go.transform.parent = tf;
        go.transform.localScale = Vector3.one;
        cloakSkill.Add(go.GetComponent<skillCloakprefab>());
    }

    /// <summary>
    /// Learned cloak skills; loaded from the skill data on the first tab-4 open and updated in
    /// place by _changeCloakSkillListArr.
    /// </summary>
    private List<skillsInfo> _cloakSkillList = new List<skillsInfo>();
    public void OnClickOpenCloak()
    {
        // Stores a static callback on PadBase that resets the toggles to tab 4 and calls showTog4,
        // then hides this panel through GUIManager.SkillPanel and opens the cloak pad. OnDisable
        // leaves curTogID as it was, so if tab 4 was current, showTog4 in the callback returns at
        // its guard.
        PadBase.needCallBack = true;
        PadBase.callback = delegate ()
        {
            LeftTog1.Set(false);
            LeftTog2.Set(false);
            LeftTog3.Set(false);
            LeftTog4.Set(true);
            showTog4();
        };
        GUIManager.SkillPanel.ShowPad(false);
        GUIManager.PadCloak.ShowPad(true);
    }

    public override bool CheckRedPoint()
    {
        // All three checks run before any result is used, so each badge is updated even when an
        // earlier check already returns true; cloak skills have no badge check here.
        bool hascanLeaArr1 = _canLearnQiSkills();
        bool hascanLeaArr2 = _CanlearnSkill();
        bool hascanLeaArr3 = _CanLeaNAsss();

        if (hascanLeaArr1)
        {
            return true;
        }
        if (hascanLeaArr2)
        {
            return true;
        }
        if (hascanLeaArr3)
        {
            return true;
        }
        return false;
    }
    public bool _canLearnQiSkills()
    {
        // Needs qexp above 0 and level 31 or more. Groups are compared by their key, the position
        // in curCarrLVL, against carrlvl, and the first group whose key exceeds carrlvl ends the
        // scan with false. Each skill uses the message-collecting check, so the scan can also hide
        // the hint and effect objects.
        if (PlayerManager.characterInfo.qexp > 0 && PlayerManager.characterInfo.level >= 31)
        {
            List<string> failStr = new List<string>();
            foreach (KeyValuePair<int, List<skillsInfo>> tog in _qiGongSkillData)
            {
                int lvl = tog.Key;
                List<skillsInfo> skdata = tog.Value;
                if (PlayerManager.characterInfo.carrlvl >= lvl)
                {

                    for (int i = 0; i < skdata.Count; i++)
                    {

                        Variant skillConf = LoadConfigManager.svrSkillConfig.get_skill_conf((int)skdata[i].skid);
                        MultiNeed tData = GUIManager.SkillPanel.getSkillUpData(skillConf, skdata[i].sklvl);
                        int maxQexpLevel = LoadConfigManager.svrSkillConfig.get_qexp_max_qigong_lvl((int)skdata[i].skid) + limitAddNum;
                        bool canLearn = isCanUpSkillLvl(tData, out failStr, maxQexpLevel, skdata[i].sklvl);
                        if (canLearn)
                        {
                            if (QiPoint != null)
                            {
                                QiPoint.SetActive(true);
                            }
                            return true;
                        }
                    }
                }
                else
                {
                    if (QiPoint != null)
                    {
                        QiPoint.SetActive(false);
                    }
                    return false;
                }
            }
        }
        if (QiPoint != null)
        {
            QiPoint.SetActive(false);

        }
        return false;
    }
    private bool _CanLeaNAsss()
    {
        // Needs level 35 or more and checks only owned assist books, with the full cost check,
        // lighting AuxPoint on the first book that can be upgraded.
        if (PlayerManager.characterInfo.level >= 35)
        {
            List<string> failStr = new List<string>();
            for (int i = 0; i < _assisBookArr.Count; i++)
            {
                Variant bookConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)_assisBookArr[i].bkid);
                MultiNeed tData = getBookUpData(bookConf, _assisBookArr[i].bk_lvl);
                bool canup = isCanUpSkillLvl(tData, out failStr);
                if (canup)
                {
                    AuxPoint.SetActive(true);
                    return true;
                }
            }
        }
        AuxPoint.SetActive(false);
        return false;
    }
    /// <summary>
    /// Walks the attack display list, placeholders included, and checks only player level and
    /// career level for the next book level; books without config are skipped. AttPoint lights on
    /// the first match.
    /// </summary>
    private bool _CanlearnSkill()
    {
        if (_atkBookArr == null)
        {
            return false;
        }
        if (_resetAttkBookListarr == null)
        {
            return false;
        }
        for (int i = 0; i < _resetAttkBookListarr.Count; i++)
        {
            Variant bookConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)_resetAttkBookListarr[i].bkid);
            if (bookConf == null)
            {
                continue;
            }
            MultiNeed tData = getBookUpData(bookConf, _resetAttkBookListarr[i].bk_lvl);
            bool canup = isCanUpAttSkillLvl(tData);
            if (canup)
            {
                AttPoint.SetActive(true);
                return true;
            }
        }
        AttPoint.SetActive(false);
        return false;
    }
}

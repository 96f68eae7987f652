/*
 * Runs a two-round quiz panel whose answers live in GameDataManager.playerFunData.answerdata under
 * keys 1 and 2, each round holding up to 20 entries. ShowPad(true) calls get_answer_game_init(1).
 * UpdateAnswer reads the round counts, the ProbOfAnswer score, qaleftTime, EndTime and award_flag,
 * and uses them to choose which sub-panels, buttons and result text are visible. ShowQuestion
 * picks an unused question suited to the player's level, and UpdateQuestion draws it beside the 20
 * result slots. OnClickAnswer sends the chosen answer for whichever round still has fewer than 20
 * entries, while Update counts down the round 2 clock and refreshes the panel when it runs out.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using NetSocket;
public class Pad_QA : PadBase {
    public UILabel num;
    public UILabel title;
    public UILabel answer1;
    public UILabel answer2;
    public UILabel answer3;
    public UILabel answer4;
    public UILabel percent;
    public UILabel timelabel;
    public UILabel desc1;
    public UILabel desc2;
    public GameObject timeParent;
    public template_question templateq;
    public GameObject resultParent;
    public GameObject resultList;
    public GameObject child1;
    public GameObject child2;
    public GameObject child2_1;
    public GameObject child2_2;
    public UILabel child2_2_text;
    public UIButton child2_2_btnclose;
    public UIButton child2_2_btnnext;
    public UIButton child2_2_btnget;
    public UIGrid grid;
    public UIScrollView scrollView;
    public UIScrollBar scrollBar;
    public GameObject congratulations;
    public GameObject ItemParent;
    public GameObject ItemParent2;
    /// <summary>
    /// Read by ShowQuestion: when it is a multiple of 4 the question comes only from questioinsBs;
    /// otherwise the pool is chosen at random.
    /// </summary>
    private int index = 1;
    /// <summary>
    /// The question on screen. Null makes ShowQuestion pick a new one; OnClickAnswer sets it back
    /// to null after sending an answer.
    /// </summary>
    private Questions currentQuestion;
    private int step;
    /// <summary>
    /// One sprite per result slot under resultList. Awake and UpdateQuestion index 0..19, so at
    /// least 20 are needed.
    /// </summary>
    private UISprite[] results;
    /// <summary>
    /// Created lazily by UpdateAnswer as 20 clones of templateq. UpdateQuestion indexes it without
    /// a null check, so it relies on UpdateAnswer having run while the panel was shown.
    /// </summary>
    private List<template_question> resultLeft;
    /// <summary>
    /// Ids of questions already picked. They are excluded from later picks, and nothing in this
    /// class clears the list.
    /// </summary>
    private List<int> readyanswer = new List<int>();                  
    private Dictionary<int, int> answerd = new Dictionary<int, int>();
    void Awake()
    {
        if (answerd.Count == 0)
        {
            for (int i = 1; i < 41; i++)
            {
                answerd.Add(i, 0);
            }
        }
        // Passing true also collects inactive children. The loop then resets the first 20 slots to
        // the default frame sprite.
        results = resultList.GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < 20; i++)
        {
            results[i].spriteName = "答题框";
        }


    }

	// Use this for initialization
	void Start () {
        // Null means no extra-award rows. Otherwise each item id is shown twice, once under
        // ItemParent and once under ItemParent2, and only the second grid is repositioned here.
        List<int> exAward = LoadConfigManager.clientGeneralConfig.GetFuShiExtraAward();
        if(exAward != null)
        {
            var itemclass = GuiBagItemTools.instance.CreateGuiBagItems(ItemParent.transform, exAward.Count, 80f);
            var itemclass2 = GuiBagItemTools.instance.CreateGuiBagItems(ItemParent2.transform, exAward.Count, 80f);
            for (var i = 0; i < exAward.Count; i++)
            {
                itemclass[i].SetValue(exAward[i]);
                itemclass2[i].SetValue(exAward[i]);
            }
            ItemParent2.GetComponent<UIGrid>().repositionNow = true;
        }
	}

    public void OnClickGetAward()
    {
        // Claims the round 2 reward; UpdateAnswer shows this button only for round 2 results.
        GameDataManager.playerFunData.get_answer_game_awd(2);
    }

    /// <summary>
    /// ContextMenu lets this be run from the component's menu in the Unity editor.
    /// </summary>
    [ContextMenu("reset")]
    public void reset()
    {
        GameDataManager.playerFunData.reset_answer_game_time();
    }
    /// <summary>
    /// Chooses the view. With round 1 empty it shows the intro (child1). With 1–19 answers it shows
    /// questions with desc1. When round 1 is full, a score below 0.6 shows the round 1 summary with
    /// Close. Otherwise, if round 2 is empty, a positive qaleftTime shows questions, 0 shows the
    /// round 1 summary with Next, and a negative value shows the round 2 summary. If round 2 has
    /// begun, 20 answers or an expired EndTime show the round 2 summary; otherwise questions
    /// continue.
    /// </summary>
    public void UpdateAnswer()
    {
        if (!IsShow())
            return;

        if (resultLeft == null)
        {
            resultLeft = new List<template_question>();
            for (int i = 0; i < 20; i++)
            {
                template_question t = Instantiate(templateq) as template_question;
                t.gameObject.name = i.ToString();
                t.gameObject.SetActive(false);
                t.transform.parent = resultParent.transform;
                t.transform.localPosition = Vector3.one;
                t.transform.localScale = Vector3.one;
                resultLeft.Add(t);
            }
        }
        // Any round 1 answer means the quiz has started, so the question/result side (child2)
        // replaces the intro.
        if (GameDataManager.playerFunData.answerdata[1].Count > 0)
        {
            child1.SetActive(false);
            child2.SetActive(true);

            child2_2_btnget.gameObject.SetActive(false);
            ItemParent2.SetActive(false);
            if (GameDataManager.playerFunData.answerdata[1].Count == 20)
            {
                // ProbOfAnswer is printed times 100 with a % sign, so 0.5 reads as 50%. The 0.6
                // cut decides whether round 2 is offered.
                if (GameDataManager.playerFunData.ProbOfAnswer(1) < 0.6)
                {
                    child1.SetActive(false);
                    child2.SetActive(true);
                    child2_1.SetActive(false);
                    child2_2.SetActive(true);
                    child2_2_text.text = SystemManager.database.GetLanguagePark("lan_panel", "qa1") + "[00ff00]" + ExpOfAnswer(1) + "[-]" + SystemManager.database.GetLanguagePark("lan_panel", "qa2") + "[00ff00]" + GameDataManager.playerFunData.ProbOfAnswer(1) * 100 + "%[-]";
                    child2_2_btnclose.gameObject.SetActive(true);
                    child2_2_btnnext.gameObject.SetActive(false);
                    congratulations.SetActive(false);
                }
                else
                {
                    if (GameDataManager.playerFunData.answerdata[2].Count == 0)
                    {
                        child1.SetActive(false);
                        child2.SetActive(true);
                        desc1.gameObject.SetActive(false);
                        desc2.gameObject.SetActive(true);
                        // Update sets qaleftTime to -1 when the clock runs out. So a negative
                        // value here means round 2 time has expired, 0 shows the round 1 summary,
                        // and a positive value leaves time to answer.
                        if (GameDataManager.playerFunData.qaleftTime <= 0)
                        {
                            //show first result or show time
                            child2_1.SetActive(false);
                            child2_2.SetActive(true);
                            if (GameDataManager.playerFunData.qaleftTime < 0)
                            {
                                child2_2_text.text = SystemManager.database.GetLanguagePark("lan_panel", "qa3") + "[00ff00]" + ExpOfAnswer(2) + "[-]" + SystemManager.database.GetLanguagePark("lan_panel", "qa2") + "[00ff00]" + GameDataManager.playerFunData.ProbOfAnswer(2) * 100 + "%[-]";
                                child2_2_btnclose.gameObject.SetActive(true);
                                child2_2_btnnext.gameObject.SetActive(false);
                                congratulations.SetActive(false);
                            }
                            else
                            {
                                child2_2_text.text = SystemManager.database.GetLanguagePark("lan_panel", "qa1") + "[00ff00]" + ExpOfAnswer(1) + "[-]" + SystemManager.database.GetLanguagePark("lan_panel", "qa2") + "[00ff00]" + GameDataManager.playerFunData.ProbOfAnswer(1) * 100 + "%[-]";
                                child2_2_btnclose.gameObject.SetActive(false);
                                child2_2_btnnext.gameObject.SetActive(true);
                                // Round 1 passed and round 2 not yet begun: Next leads to
                                // OnClickNext, which asks before starting round 2.
                                congratulations.SetActive(true);
                            }
                            ShowQuestion();
                        }
                        else
                        {
                            child2_1.SetActive(true);
                            child2_2.SetActive(false);

                                child1.SetActive(false);
                                child2.SetActive(true);
                                congratulations.SetActive(false);
                                ShowQuestion();
                        }
                    }
                    else
                    {
                        ItemParent2.SetActive(false);
                        // All 20 round 2 answers are in. award_flag 0 swaps the Close button for
                        // the Get button.
                        if (GameDataManager.playerFunData.answerdata[2].Count == 20)
                        {
                            ItemParent2.SetActive(true);

                            child2_1.SetActive(false);
                            child2_2.SetActive(true);
                            child2_2_text.text = SystemManager.database.GetLanguagePark("lan_panel", "qa3") + "[00ff00]" + ExpOfAnswer(2) + "[-]" + SystemManager.database.GetLanguagePark("lan_panel", "qa2") + "[00ff00]" + GameDataManager.playerFunData.ProbOfAnswer(2) * 100 + "%[-]";
                            child2_2_btnnext.gameObject.SetActive(false);
                            if (GameDataManager.playerFunData.award_flag == 0)
                            {
                                child2_2_btnclose.gameObject.SetActive(false);
                                child2_2_btnget.gameObject.SetActive(true);
                            }
                            else
                            {
                                child2_2_btnget.gameObject.SetActive(false);
                                child2_2_btnclose.gameObject.SetActive(true);
                            }
                            congratulations.SetActive(false);
                        }
                        else
                        {
                            // Round 2 is unfinished. Questions keep coming only while EndTime is
                            // still ahead of the server clock; after that the summary is shown.
                            if ((GameDataManager.playerFunData.EndTime - Connection.cur_server_tm )> 0)
                            {
                                child2_1.SetActive(true);
                                child2_2.SetActive(false);
                                ShowQuestion();
                            }
                            else
                            {
                                child2_1.SetActive(false);
                                child2_2.SetActive(true);
                                child2_2_text.text = SystemManager.database.GetLanguagePark("lan_panel", "qa3") + "[00ff00]" + ExpOfAnswer(2) + "[-]" + SystemManager.database.GetLanguagePark("lan_panel", "qa2") + "[00ff00]" + GameDataManager.playerFunData.ProbOfAnswer(2) * 100 + "%[-]";
                                // At 0.6 or above the reward items are shown, and award_flag picks
                                // Get or Close.
                                if (GameDataManager.playerFunData.ProbOfAnswer(2) >= 0.6)
                                {
                                    if(GameDataManager.playerFunData.award_flag == 0)
                                    {
                                        child2_2_btnget.gameObject.SetActive(true);
                                        child2_2_btnclose.gameObject.SetActive(false);
                                        child2_2_btnnext.gameObject.SetActive(false);
                                    }
                                    else
                                    {
                                        child2_2_btnget.gameObject.SetActive(false);
                                        child2_2_btnclose.gameObject.SetActive(true);
                                        child2_2_btnnext.gameObject.SetActive(false);
                                    }
                                    ItemParent2.SetActive(true);
                                }
                                else
                                {
                                    child2_2_btnget.gameObject.SetActive(true);
                                    child2_2_btnclose.gameObject.SetActive(false);
                                    child2_2_btnnext.gameObject.SetActive(false);
                                    ItemParent2.SetActive(false);
                                }
                                congratulations.SetActive(false);
                            }
                        }
                    }
                }
            }
            else
            {
                // Round 1 is under way (1–19 answers): keep the question view with the first
                // description.
                desc1.gameObject.SetActive(true);
                desc2.gameObject.SetActive(false);
                child2_1.SetActive(true);
                child2_2.SetActive(false);
            }
        }
        else
        {
            child2_1.SetActive(true);
            child2_2.SetActive(false);
            child1.SetActive(true);
            child2.SetActive(false);
            desc1.gameObject.SetActive(true);
            desc2.gameObject.SetActive(false);
        }

        // After the delay, scrolls the result list. It goes to the start while there are few
        // entries: round 1 under 4, or round 2 between 1 and 3. Otherwise it goes to the end. For
        // example, round 1 at 20 with round 2 at 2 scrolls to the top, while round 2 at 10, or at
        // 0, scrolls to the bottom.
        DelayAction(1, delegate
        {
            if (GameDataManager.playerFunData.answerdata[1].Count < 4)
            {
                APP.Instance.timer.doOnce(10, delegate
                {
                    scrollBar.value = 0f;
                    scrollView.SetDragAmount(0f, 0f, false);
                }, true);
            }
            else if (GameDataManager.playerFunData.answerdata[2].Count > 0 && GameDataManager.playerFunData.answerdata[2].Count < 4)
            {
                APP.Instance.timer.doOnce(10, delegate
                {
                    scrollBar.value = 0f;
                    scrollView.SetDragAmount(0f, 0f, false);
                }, true);
            }
            else
            {
                APP.Instance.timer.doOnce(10, delegate
                {
                    scrollBar.value = 1f;
                    scrollView.SetDragAmount(1f, 1f, false);
                }, true);
            }
            grid.repositionNow = true;
        });
    }
    /// <summary>
    /// Acts only once round 1 holds 20 answers. Confirming starts round 2 through OnClickJoin;
    /// cancelling restores the intro and closes the panel.
    /// </summary>
    public void OnClickNext()
    {
        if (GameDataManager.playerFunData.answerdata[1].Count == 20)
        {
            UIToolTipManager.Instance.ShowDialogTip(SystemManager.database.GetLanguagePark("lan_panel", "qa4"), delegate
            {
                OnClickJoin();
            }, delegate
            {
                child1.SetActive(true);
                child2.SetActive(false);
                ShowPad(false);
            }, true, "確 定", "取 消");

        }
    }
    /// <summary>
    /// Sums exp over all entries of the given round, casting each to uint. Entries of 10, 20 and 5
    /// give 35; an empty round gives 0.
    /// </summary>
    uint ExpOfAnswer(int type)
    {
        uint exp = 0;
        List<msg_answer_list> tmp = GameDataManager.playerFunData.answerdata[type];
        for (int i = 0; i < tmp.Count; i++)
        {
            exp += (uint)tmp[i].exp;
        }
        return exp;
    }
    public override void ShowPad(bool isShow)
    {
        base.ShowPad(isShow);
        if (isShow)
        {
            // Each time the panel opens, init is requested with 1.
            GameDataManager.playerFunData.get_answer_game_init(1);
        }
    }
    /// <summary>
    /// Ticks only while the panel is shown and qaleftTime is positive. The remaining time is
    /// divided by 1000 to get seconds.
    /// </summary>
    void Update()
    {
        if (IsShow())
        {
            if (GameDataManager.playerFunData.qaleftTime > 0)
            {
               // update
                long l = GameDataManager.playerFunData.EndTime - Connection.cur_server_tm;
                if (l > 0)
                {
                    uint sec = (uint)l / 1000;
                    
                    // More than 30 seconds shows green, otherwise red. A remaining 45500 gives 45
                    // s in green; 29999 gives 29 s in red.
                    if (sec > 30)
                    {
                        timelabel.text = string.Format("[00ff00]{0}", UIUtility.get_time(sec,true,true));
                    }
                    else
                    {
                        timelabel.text = string.Format("[f90808]{0}", UIUtility.get_time(sec, true, true));
                    }
                    
                }
                else
                {
                    // Setting -1 stops this branch on later frames and sends UpdateAnswer down its
                    // time-expired path.
                    GameDataManager.playerFunData.qaleftTime = -1;
                    PlayerManager.Instance.mission.RefreshMisTrack(string.Empty);
                    UpdateAnswer();
                    ShowQuestion();
                }
            }
        }
    }
    /// <summary>
    /// Keeps an existing currentQuestion, so repeated calls do not reshuffle. Otherwise it filters
    /// the chosen pool to questions whose min..max range, inclusive at both ends, contains the
    /// player level and whose id is not in readyanswer, then takes one at random. If none qualify,
    /// currentQuestion stays null and UpdateQuestion only refreshes the results.
    /// </summary>
    public void ShowQuestion()
    {
        if (!IsShow())
            return;
        if (currentQuestion == null)
        {
            uint playerLevel = PlayerManager.characterInfo.level;
            List<Questions> keylist = new List<Questions>();
            Questions[] k;
            if (index % 4 == 0)
                k = SystemManager.database.questioinsBs;
            else
            {
                // The int overload of Random.Range excludes its upper bound, so r is 0..999 and
                // each pool gets half the picks.
                int r = UnityEngine.Random.Range(0, 1000);
                if (r < 500)
                {
                    k = SystemManager.database.questioinsAs;
                }
                else
                    k = SystemManager.database.questioinsBs;
            }
            if (k != null)
            {
                for (int i = 0; i < k.Length; i++)
                {

                    Questions q = k[i];
                    if (q.min <= playerLevel && playerLevel <= q.max
                    && !readyanswer.Contains(q.id))
                    {
                        keylist.Add(q);
                    }
                }
                if (keylist.Count > 0)
                {
                    int index1 = UnityEngine.Random.Range(0, keylist.Count);
                    currentQuestion = (Questions)keylist[index1];
                    readyanswer.Add(currentQuestion.id);
                }
            }
        }
        UpdateQuestion();
    }
    /// <summary>
    /// The answer number is the button name with the btn_answer prefix removed, so btn_answer3
    /// sends 3. An empty remainder does nothing. Answers go to round 1 until it holds 20, then to
    /// round 2.
    /// </summary>
    public void OnClickAnswer()
    {
        string name = UIButton.current.name.Replace("btn_answer", string.Empty);
        if (!name.IsNullOrEmpty())
        {
            if (currentQuestion != null)
            {
                if (GameDataManager.playerFunData.answerdata[1].Count < 20)
                {
                    GameDataManager.playerFunData.test_answer_game((uint)currentQuestion.id, name.ToUint(), 1);
                }
                else
                {

                    GameDataManager.playerFunData.test_answer_game((uint)currentQuestion.id, name.ToUint(), 2);
                }
                // Cleared so that the next ShowQuestion draws a fresh question instead of
                // redisplaying this one.
                currentQuestion = null;
            }
            else
            {
                ShowQuestion();
            }
        }

    }
    public void UpdateIcon()
    {
    }
    /// <summary>
    /// Draws the active round and its 20 result slots, then the current question if there is one.
    /// </summary>
    public void UpdateQuestion()
    {
        if (!IsShow())
            return;
        float awrightnumbers = 0f;
        List<msg_answer_list> answerdata;
        int child1type = 0;
        // Round 1 is shown only while qaleftTime is 0 and round 2 is empty; any other state shows
        // round 2 with the timer visible. The question number is count + 1.
        if (GameDataManager.playerFunData.answerdata[1].Count <= 20 && GameDataManager.playerFunData.qaleftTime == 0 && GameDataManager.playerFunData.answerdata[2].Count == 0)
        {
            num.text = SystemManager.database.GetLanguagePark("lan_panel", "qa5").Printf((GameDataManager.playerFunData.answerdata[1].Count + 1).ToString());
            answerdata = GameDataManager.playerFunData.answerdata[1];
            timeParent.SetActive(false);
            child1type = 1;
        }
        else
        {
            num.text = SystemManager.database.GetLanguagePark("lan_panel", "qa5").Printf((GameDataManager.playerFunData.answerdata[2].Count + 1).ToString());
            answerdata = GameDataManager.playerFunData.answerdata[2];
            timeParent.SetActive(true);
            child1type = 2;
        }
        for (int i = 0; i < 20; i++)
        {
            if (i < answerdata.Count)
            {
                msg_answer_list m = answerdata[i];
                resultLeft[i].gameObject.SetActive(true);
                resultLeft[i].num.text =  "[C7BA9C]"+ SystemManager.database.GetLanguagePark("lan_panel", "qa5").Printf((i + 1).ToString());
                resultLeft[i].type.text = "[FF0000]-"+ SystemManager.database.GetLanguagePark("lan_panel", "qa6");
                resultLeft[i].expText.text = "[0164A9]-"+SystemManager.database.GetLanguagePark("lan_panel", "qa7")+"：[-][00ff00]" + m.exp;
                // A flag of 1 counts as correct: it sets the right-answer sprite and label and
                // adds to awrightnumbers.
                if (m.flag == 1)
                {
                    results[i].spriteName = "答对了";
                    resultLeft[i].type.text = "[FF0000]-" + SystemManager.database.GetLanguagePark("lan_panel", "qa8");
                    resultLeft[i].expText.text = "[0164A9]-" + SystemManager.database.GetLanguagePark("lan_panel", "qa7") + "：[-][00ff00]" + m.exp;
                    awrightnumbers++;
                }
                else
                {
                    results[i].spriteName = "答错了";
                }
            }
            else
            {
                results[i].spriteName = "答题框";
                resultLeft[i].gameObject.SetActive(false);
            }
        }
        if (currentQuestion != null)
        {
            grid.repositionNow = true;
            // The divisor is always 20, not the number answered, so 7 correct after 10 answers
            // reads 35%.
            percent.text = "[C7BA9C]" + SystemManager.database.GetLanguagePark("lan_panel", "qa9") + "[0A5F42]" + ((awrightnumbers / 20.0f) * 100) + "%";
            title.text = "[C7BA9C]"+currentQuestion.title;
            answer1.text = currentQuestion.a1;
            answer2.text = currentQuestion.a2;
            answer3.text = currentQuestion.a3;
            answer4.text = currentQuestion.a4;
        }
    }
    public void OnClickClose()
    {
        ShowPad(false);
    }
    public void ShowAwardItems()
    {
    }
    /// <summary>
    /// Any round 1 answer means this start is for round 2; otherwise round 1 begins.
    /// </summary>
    public void OnClickJoin()
    {
        if (GameDataManager.playerFunData.answerdata[1].Count > 0)
        {
            
            GameDataManager.playerFunData.start_answer_game(2);
        }
        else
        {
            GameDataManager.playerFunData.start_answer_game(1);
        }
        child1.SetActive(false);
        child2.SetActive(true);
        ShowQuestion();
    }
}

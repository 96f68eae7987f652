/*
 * Shows short pop-up notices in three parts: text lines, money or exp lines with an icon each, and
 * item icons that fly to the bag. Show and ShowMoney only queue entries with a timestamp and set
 * isRun. UpdateTime must be called repeatedly to draw the queues, drop entries older than 3
 * seconds and stop itself once both queues are empty. ShowItem runs on its own through tweens.
 * exp_add_sprite totals the exp bonus from the player's states, blessings and team size, for exp
 * lines.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NetSocket.Request;
using Cross;

public class UIToolPopTip : MonoBehaviour 
{
    public UIPanel uipanel;
    public UILabel labInfo;
    public GameObject[] bg;

    public UILabel MoneyInfo;
    public UISprite[] Icon;
    public GameObject[] expAdd;
    public UILabel[] expAddSp;

    public UILabel itemInfo;
    public GuiBagItem[] itemIcon;

    public AnimationCurve ac;
    public Transform Target;
    private int ItemsCnt;

    /// <summary>
    /// Gate for UpdateTime; Show and ShowMoney set it, and UpdateTime clears it once it finds no
    /// text or money entries.
    /// </summary>
    private bool isRun = true;

    /// <summary>
    /// One queued text message and the realtimeSinceStartup value when it was queued.
    /// </summary>
    struct msgStruct
    {
        public string str;
        public float time;
    };

    private List<msgStruct> strList = new List<msgStruct>(3);

    private string cachestr = string.Empty;
    private List<moneyInfoData> MoneyInfoList = new List<moneyInfoData>();
    Vector3 TargetPos = Vector3.zero;
    /// <summary>
    /// Keeps at most three messages, so a fourth one pushes out the oldest.
    /// </summary>
    public void Show(string msg)
    {
        if (strList.Count == 3)
        {
            strList.RemoveAt(0);
        }
        msgStruct ms;
        ms.str = msg;
        ms.time = Time.realtimeSinceStartup;
        strList.Add(ms);

        isRun = true;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    //延迟消失
    public void UpdateTime()
    {
        // Rebuilds both label texts from scratch on each call, so expired entries disappear from
        // the display as soon as they are removed.
        if (!isRun) return;
        cachestr = string.Empty;
        
        int chatCnt = 0;

        if (strList.Count > 0)
        {
            if (gameObject.activeSelf != true)
            {
                gameObject.SetActive(true);
            }
            for (int i = 0; i < strList.Count; i++)
            {
                // Entries older than 3 real-time seconds are removed, so the pause and time scale
                // do not extend their lifetime.
                if (Time.realtimeSinceStartup - strList[i].time > 3)
                {
                    strList.RemoveAt(i);
                    continue;
                }


                // Backgrounds are used from the end of the array: message 0 uses bg[2], message 1
                // uses bg[1] and message 2 uses bg[0].
                if (bg[2 - i].activeSelf != true)
                {
                    bg[2 - i].SetActive(true);
                }

                if (i == strList.Count - 1)
                {
                    cachestr = cachestr + strList[i].str;
                }
                else
                {
                    cachestr = cachestr + strList[i].str + "\n";
                }
            }
            // Hides the backgrounds left unused, so with 2 messages only bg[0] is hidden.
            for (int i = 0; i < (3 - strList.Count); i++)
            {
                if (bg[i].activeSelf == true)
                {
                    bg[i].SetActive(false);
                }
            }
            if (labInfo != null)
            {
                labInfo.text = cachestr;
            }
            // chatCnt counts the sections that still have entries; zero after both sections ends
            // the updates.
            chatCnt++;
            
        }
        else
        {
            for (int i = 0; i < bg.Length; i++)
            {
                if (bg[i].activeSelf == true)
                {
                    bg[i].SetActive(false);
                }
            }
            labInfo.text = string.Empty;
        }

        cachestr = string.Empty;
        // Money lines use the same 3-second expiry, with icon i beside line i.
        if (MoneyInfoList.Count > 0)
        {
            if (gameObject.activeSelf != true)
            {
                gameObject.SetActive(true);
            }

            // All icons are hidden first, so only the icon setup below decides which icons are
            // visible this call.
            for(int i=0;i<Icon.Length;i++)
            {
                if (Icon[i].cachedGameObject.activeSelf == true)
                {
                    Icon[i].cachedGameObject.SetActive(false);
                    expAdd[i].SetActive(false);
                }
            }
            for (int i = 0; i < MoneyInfoList.Count; i++)
            {
                if (Time.realtimeSinceStartup - MoneyInfoList[i].time > 3)
                {
                    MoneyInfoList.RemoveAt(i);
                    continue;
                }
                if (Icon[i].cachedGameObject.activeSelf != true)
                {
                    // isMon sets the panel depth to 99; other money lines use 1015.
                    if (MoneyInfoList[i].isMon)
                    {
                        uipanel.depth = 99;
                    }
                    else
                    {
                        uipanel.depth = 1015;
                    }
                    expAdd[i].SetActive(false);
                    Icon[i].cachedGameObject.SetActive(true);
                    // The type picks the sprite name: 1, 2 and 3 pick a currency sprite, 4 picks
                    // EXP, and any other type keeps the default sprite.
                    string str = "元宝";
                    if (MoneyInfoList[i].type == 1)//铜钱
                    {
                        str = "铜钱";
                    }
                    else if (MoneyInfoList[i].type == 2)//元宝
                    {
                        str = "元宝";
                    }
                    else if (MoneyInfoList[i].type == 3)//绑元
                    {
                        str = "绑元";
                    }
                    else if (MoneyInfoList[i].type == 4)//经验
                    {
                        // The exp bonus text appears only for isMon lines and only when
                        // exp_add_sprite returns a non-empty string.
                        str = "EXP";
                        expAddSp[i].text = exp_add_sprite();
                        if (exp_add_sprite() == string.Empty || !MoneyInfoList[i].isMon)
                        {
                            expAdd[i].SetActive(false);
                        }
                        else
                        {
                            expAdd[i].SetActive(true);
                        }
                    }  
                    
                    Icon[i].spriteName = str;
                    Icon[i].MakePixelPerfect();
                }

                // Lines are joined with newlines, and the last line has no trailing newline.
                if (i == MoneyInfoList.Count-1)
                {
                    cachestr = string.Format(cachestr + "{0}", MoneyInfoList[i].info);
                }
                else
                {
                    cachestr = string.Format(cachestr + "{0}\n", MoneyInfoList[i].info);
                }
            }
            if (MoneyInfo != null)
            {
                 MoneyInfo.text = cachestr;
            }
            chatCnt++;
        }
        else
        {
            for (int i = 0; i < Icon.Length; i++)
            {
                Icon[i].cachedGameObject.SetActive(false);
                expAdd[i].SetActive(false);
            }
            MoneyInfo.text = string.Empty;
        }

        if (chatCnt == 0)
        {
            isRun = false;
        }
    }

    /// <summary>
    /// Queues a money or exp line; as with Show, a fourth entry pushes out the oldest one.
    /// </summary>
    public void ShowMoney(string msg,int type,bool isMon = false)
    {
        if (MoneyInfoList.Count >= 3)
        {
            MoneyInfoList.RemoveAt(0);
        }
        moneyInfoData md = new moneyInfoData();
        md.info = msg;
        md.type = type;
        md.time = Time.realtimeSinceStartup;
        md.isMon = isMon;
        MoneyInfoList.Add(md);
        isRun = true;
    }

    /// <summary>
    /// Records the bag's local position once, on the first call, by moving Target onto the main GUI
    /// bag background.
    /// </summary>
    public void ShowItem(string msg,int id,int cnt)
    {
        if (gameObject.activeSelf != true)
        {
            gameObject.SetActive(true);
        }

        if (TargetPos == Vector3.zero)
        {
            Target.position = GUIManager.MainGUIPanel.BagBg.cachedTransform.position;
            TargetPos = Target.localPosition;
        }

        AddItem(id, cnt);
    }

    void AddItem(int id,int cnt)
    {
        // At most 6 item icons can wait in the row; extra items are dropped without being shown.
        if (ItemsCnt >= 6) return;

        GuiBagItem gbi = GuiBagItemTools.instance.CreateGuiBagItem(itemInfo.cachedTransform);
        gbi.SetValue(id);
        gbi.SetItemNum(cnt);
        if (ItemsCnt < 0)
        {
            ItemsCnt = 0;
        }
        ItemsCnt++;
        // Each new icon slides to x = 200 + ItemsCnt × 75, so the third waiting icon stops at x =
        // 425.
        TweenPosition item1 = TweenPosition.Begin(gbi.gameObject, 0.5f, new Vector3(200+ItemsCnt*75, 0, 0));

        // After the slide, the icon leaves the row count and moves to the bag while shrinking to
        // 0.1 scale over 1.2 seconds. It then shakes the bag icon and is destroyed.
        EventDelegate ed = new EventDelegate(delegate ()
        {
            ItemsCnt--;
            TweenPosition tp = TweenPosition.Begin(gbi.gameObject, 1.2f, TargetPos);
            tp.animationCurve = ac;
            TweenScale ts = TweenScale.Begin(gbi.gameObject, 1.2f, new Vector3(0.1f, 0.1f, 0.1f));
            ts.animationCurve = ac;
            EventDelegate ed1 = new EventDelegate(delegate()
            {
                GUIManager.MainGUIPanel.IconShake(2);
                GameObject.Destroy(gbi.gameObject);
            });
            tp.SetOnFinished(ed1);
        }
        );
        item1.SetOnFinished(ed);
    }

    /// <summary>
    /// Adds up the numeric add_exp language values found for each self state and blessing state. It
    /// then adds a team bonus of 3, 6, 9 or 12 for 2, 3, 4 or 5+ members. For example, one state
    /// worth 5 in a 3-member team gives "+11%".
    /// </summary>
    string exp_add_sprite()
    {
        string info = string.Empty;
        int percent = 0;
        // Empty lookups are skipped; every non-empty value is parsed as an integer.
        for (int i = 0; i < PlayerManager.characterInfo._selfStates.Count; i++)
        {
            info = SystemManager.database.GetLanguagePark("add_exp", statesKey(1, PlayerManager.characterInfo._selfStates[i]));
            if (info != string.Empty)
                percent = percent + int.Parse(info);
        }
        for (int i = 0; i < PlayerManager.characterInfo._blessStates.Count; i++)
        {
            info = SystemManager.database.GetLanguagePark("add_exp", statesKey(2, PlayerManager.characterInfo._blessStates[i]));
            if (info != string.Empty)
                percent = percent + int.Parse(info);
        }
        if (GameDataManager.teamData.team_id != 0)
        {
            if(GameDataManager.teamData.TeamPlayNum() > 4)
            {
                percent = percent + 12;
            }
            else if (GameDataManager.teamData.TeamPlayNum() > 3)
            {
                percent = percent + 9;
            }
            else if(GameDataManager.teamData.TeamPlayNum() > 2)
            {
                percent = percent + 6;
            }
            else if (GameDataManager.teamData.TeamPlayNum() > 1)
            {
                percent = percent + 3;
            }
        }
        if (percent > 0)
        {
            return "+" + percent + "%";
        }
        return string.Empty;
    }

    /// <summary>
    /// Builds the add_exp lookup key: ids 201 and 202 map to "state_" plus the id, and other ids
    /// use the name from the bless or state config.
    /// </summary>
    public string statesKey(int type, msg_state_par _selfStates)
    {
        string str = string.Empty;
        if (_selfStates.id == 201 || _selfStates.id == 202)
        {
            str = "state_" + _selfStates.id;
        }
        else
        {
            Variant tmpMedicine;
            if (_selfStates.bless == true)
            {
                tmpMedicine = LoadConfigManager.svrSkillConfig.get_bless_data((int)_selfStates.id);
            }
            else
            {
                tmpMedicine = LoadConfigManager.svrSkillConfig.get_state_desc((int)_selfStates.id);
            }
            if (tmpMedicine != null && tmpMedicine.ContainsKey("name"))
            {
                str = tmpMedicine["name"]._str;
            }
        }
        return str;
    }
}

/// <summary>
/// One queued money or exp line: its text, sprite type, enqueue time and the isMon flag that sets
/// depth and exp bonus display.
/// </summary>
public class moneyInfoData
{
    public string info;
    public int type;
    public float time;
    public bool isMon;
}

/// <summary>
/// Data for one item notice: text, item id, count and a time value.
/// </summary>
public class itemInfoData
{
    public string info;
    public int itemId;
    public int itemCnt;
    public float time;
}

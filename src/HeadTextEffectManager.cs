/*
 * Pools and drives floating head-top text for tracked ids. Pooled prefab instances under this
 * object are handed out per id by AddParticipant, kept in _hudTextDic, and returned by
 * RemoveParticipant, which deactivates them or destroys them above the cap. AddHeadTextByTargetID
 * turns a damage, heal, experience or status event into a tag string built digit by digit from
 * cached per-usage tags, and passes it to the id's HeadTextDisplay through AddHudtext. For
 * PlayController's own id, some kinds of text arriving within 0.1 seconds of the last one are
 * queued in majorCharacterHeadword and released by Update in 0.4-second steps. The static Instance
 * is set in Awake, so static lookups need this component to have woken first.
 */
using System;
using System.Collections.Generic;
using Mogo.Util;
using UnityEngine;
using System.Text;

public class HeadTextEffectManager : MonoBehaviour
{
    #region 常量
    /// <summary>
    /// Number of pooled objects InitialHudtext creates up front.
    /// </summary>
    public const int initialhudtextGonum = 60;
    /// <summary>
    /// Pool cap: hudbacktoCahe destroys a returned object once the pool already holds more than
    /// this, so the pool peaks at 101 entries.
    /// </summary>
    public const int maxHudTextCacheNum = 100;
    #endregion

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; read by Instance and by GetHeadTextDisplayByPlayerId.
    /// </summary>
    private static HeadTextEffectManager _instance;

    public GameObject HudTextPrefab;
    /// <summary>
    /// Free pool used as a queue: FindEmptyHudtext takes from the front and hudbacktoCahe appends
    /// at the back.
    /// </summary>
    public List<GameObject> hudTextGos;
    
    public ComboHudText comboHud;  
    #region 头顶文字来源表现信息
    /// <summary>
    /// Last text built by AddHeadTextByTargetID. Each call resets it to null, so an event kind that
    /// sets nothing leaves it null and AddHudtext then shows nothing.
    /// </summary>
    private string HeadTextStr;
    /// <summary>
    /// Shared scratch prefix chosen while GetHeadTypeString fills a usage's cache. A usage with no
    /// case in that switch keeps whatever prefix the previous fill left.
    /// </summary>
    private string prefix;
    /// <summary>
    /// One display per id. An id must be added here before any text or hp call for it has an
    /// effect.
    /// </summary>
    private Dictionary<uint, HeadTextDisplay> _hudTextDic = new Dictionary<uint, HeadTextDisplay>();
    public Dictionary<uint, HeadTextDisplay> HudTextDic
    {
        get
        {
            return _hudTextDic;
        }
    }
    private bool _canShowHeadtext = true;
    /// <summary>
    /// Per-key throttle lists for the local player's text. Element 0 is an already shown anchor
    /// whose ShowTime marks the latest display; later elements are queued entries waiting for
    /// Update.
    /// </summary>
    private Dictionary<string, List<HudTextInfo>> majorCharacterHeadword = new Dictionary<string, List<HudTextInfo>>();
    /// <summary>
    /// Shared builder that AddHeadTextByTargetID clears and fills. ConcatString appends to it, so
    /// its output lands after whatever is already there.
    /// </summary>
    private StringBuilder strbuilder = new StringBuilder(10);
    private string positiveChar = "+";
    private string negativeChar = "-";
    /// <summary>
    /// Tag prefixes per usage; GetHeadTypeString closes each with suffix, so lifePrefix with digit
    /// 7 gives "[l7]".
    /// </summary>
    private string expPrefix = "[ex";
    private string lifePrefix = "[l";
    private string mondropbloodPrefix = "[m";
    private string playerdropbloodPrefix = "[pl";
    private string shellreducePrefix = "[s";
    private string baojiPrefix = "[bao";
    private string shaoPrefix = "[shao";
    private string suffix = "]";
    /// <summary>
    /// Ten digit tags per usage, built once on first request and reused afterwards.
    /// </summary>
    private Dictionary<HeadWordsUsage, string[]> cachedHeadWords = new Dictionary<HeadWordsUsage, string[]>();
    /// <summary>
    /// Two sign tags per usage: index 0 holds the positiveChar tag and index 1 the negativeChar
    /// tag.
    /// </summary>
    private Dictionary<HeadWordsUsage, string[]> cachedHeadWordstives = new Dictionary<HeadWordsUsage, string[]>();
    #endregion
    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// 暂时设定为角色进入时创建
    /// </summary>
    [ContextMenu("InitialHudtext")]
    public void InitialHudtext()
    {
        if (HudTextPrefab == null)
        {
            Debug.LogError("hudtextprtefab =  null initial hudtexts failed");
            return;
        }
        // Replaces any earlier list. The instances are parented to this object, parked at y 1000,
        // named by index 0 to 59 and deactivated.
        hudTextGos = new List<GameObject>();
        for (int i = 0; i < initialhudtextGonum; i++)
        {
            GameObject go = NGUITools.AddChild(gameObject, HudTextPrefab);
            go.transform.position = new Vector3(0, 1000, 0);
            go.name = i.ToString();
            go.SetActive(false);
            hudTextGos.Add(go);
        }
    }

    /// <summary>
    /// Hands out the pooled object at the front of the queue. On an empty pool it instantiates a
    /// fresh child parked at y 1000, which, unlike the initial ones, is neither renamed nor
    /// deactivated here; callers activate it themselves.
    /// </summary>
    GameObject FindEmptyHudtext()
    {
        GameObject returnGo;
        if (hudTextGos.Count > 0)
        {
            returnGo = hudTextGos[0];
            hudTextGos.RemoveAt(0);
        }
        else//当头离头顶的缓存池为0时，增量生成头顶文字
        {
            returnGo = NGUITools.AddChild(gameObject, HudTextPrefab);
            returnGo.transform.position = new Vector3(0, 1000, 0);
        }
        return returnGo;
    }

    /// <summary>
    /// A positive delay is multiplied by 1000 and handed to FrameTimerHeap, whose callback returns
    /// the object later; zero or a negative delay returns it at once.
    /// </summary>
    private void DestroyHudText(GameObject hudtext, float delaytime = 0) // 延时回收头顶文字
    {
        if (delaytime > 0)
        {
            FrameTimerHeap.AddTimer((uint)(delaytime * 1000), 0, () =>
            {
                hudbacktoCahe(hudtext);
            });
        }
        else
        {
            hudbacktoCahe(hudtext);
        }
    }

    /// <summary>
    /// 头按顶文字回收到缓存池
    /// </summary>
    /// <param name="go"></param>
    private void hudbacktoCahe(GameObject go)
    {
        // A null object is ignored. Deactivation happens before the cap check, so the object is
        // hidden whether it is kept or destroyed. With 100 pooled it is kept, making 101, and the
        // next return is destroyed.
        if (go != null)
        {
            go.SetActive(false);
            if (hudTextGos.Count > maxHudTextCacheNum)
            {
                Destroy(go);
            }
            else
            {
                hudTextGos.Add(go);
            }
        }
    }

    private void OnDestroy()
    {
        // Clears the lookup state and the static reference, so Instance returns null once this
        // component is gone.
        _hudTextDic.Clear();
        hudTextGos.Clear();
        _instance = null;
    }

    public void ShowCombo(int num)
    {
        // Nothing in this class assigns comboHud, so it has to be set from outside before this
        // runs.
        comboHud.ShowAttackCombo(num);
    }

    public static HeadTextEffectManager Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// Assigns a fresh pooled display to the id, hides its sprite and activates it. If the id
    /// already had a display, the old object goes straight back to the pool and the dictionary
    /// entry is overwritten, so each id holds one display at a time. A null from the pool is logged
    /// and nothing changes.
    /// </summary>
    public void AddParticipant(uint playerid) // 添加无需播放受击动画 文字从底端像上滚动消失的头顶文字
    {
        GameObject target = FindEmptyHudtext();
        if (target == null)
        {
            Debug.LogError("AddParticipant hudtext = null error");
            return;
        }
        HeadTextDisplay hud;
        if (_hudTextDic.TryGetValue(playerid, out hud))
        {
            DestroyHudText(hud.gameObject);

            HeadTextDisplay hudt = target.GetComponent<HeadTextDisplay>();
            hudt.ShowHideSprite(false);
            _hudTextDic[playerid] = hudt;
        }
        else
        {
            HeadTextDisplay hudt = target.GetComponent<HeadTextDisplay>();
            hudt.ShowHideSprite(false);
            _hudTextDic.Add(playerid, hudt);

        }
        target.SetActive(true);

    }

    /// <summary>
    /// Hides the sprite and turns off UIFollowTarget so the object stops tracking before it is
    /// pooled; delayMinute is passed on as DestroyHudText's delaytime. The id leaves the dictionary
    /// at once even when the object returns later, so text calls for it stop immediately. Unknown
    /// ids are ignored.
    /// </summary>
    public void RemoveParticipant(uint playerid, float delayMinute = 0)
    {

        if (_hudTextDic.ContainsKey(playerid))
        {
            if (_hudTextDic[playerid] != null)
            {
                _hudTextDic[playerid].ShowHideSprite(false);
                if (_hudTextDic[playerid].GetComponent<UIFollowTarget>() != null)
                    _hudTextDic[playerid].GetComponent<UIFollowTarget>().enabled = false;
                DestroyHudText(_hudTextDic[playerid].gameObject, delayMinute);
            }
            _hudTextDic.Remove(playerid);
        }
    }

    /// <summary>
    /// Ids without a display are ignored.
    /// </summary>
    public void UpdateHpShow(uint playerid, int hp, int maxhp)
    {
        HeadTextDisplay hud;
        if (_hudTextDic.TryGetValue(playerid, out hud))
        {
            hud.UpdateHp(hp, maxhp);
        }
    }

    public void SetHpShowState(uint playerid, bool flag)
    {
        HeadTextDisplay hud;
        if (_hudTextDic.TryGetValue(playerid, out hud))
        {
            // Writes only when the value actually changes.
            if (hud.HpEnable != flag)
            {
                hud.HpEnable = flag;
            }
        }
    }

    public bool GetHpShowState(uint playerid)
    {
        HeadTextDisplay hud;
        if (_hudTextDic.TryGetValue(playerid, out hud))
        {
            return hud.HpEnable;
        }
        // An unknown id reports false, the same as a hidden bar.
        return false;
    }

    /// <summary>
    /// Static, but reads through Instance, so it needs a live manager.
    /// </summary>
    public static HeadTextDisplay GetHeadTextDisplayByPlayerId(uint playerid)
    {
        HeadTextDisplay display;
        if (Instance._hudTextDic.TryGetValue(playerid, out display))
            return display;
        return null;
    }

    /// <summary>
    /// Emits one "[m" tag per character of num's decimal text when type is 1; any other type gives
    /// an empty string. For example, 42 gives "[m4][m2]". A negative number also yields a tag for
    /// the minus sign, so -5 gives "[m-][m5]".
    /// </summary>
    private string TranslateHeadText(int type, int num)
    {
        string HeadText = string.Empty;
        for (int i = 0, length = num.ToString().Length; i < length; i++)
		{
            if (type == 1)//怪物掉血,玩家只有收到伤害和治疗两种方式
            {
                HeadText += "[m" + num.ToString()[i] + "]";
                    
            }
		}
        return HeadText;
    }
   
    public bool CanShowHeadText
    {
        // When false, AddHeadTextByTargetID returns at once, but entries already queued in
        // majorCharacterHeadword still show through Update.
        get { return _canShowHeadtext; }
        set { _canShowHeadtext = value; }
    }
    /// <summary>
    /// Only ids with a display in HudTextDic get text. The switch picks a usage, an animation curve
    /// and sometimes a leading tag or a fixed picture tag. Numeric usages then get a sign tag plus
    /// digit tags, and for PlayController's own id some usages go through the throttle before
    /// AddHudtext.
    /// </summary>
    public void AddHeadTextByTargetID(uint target_id, ObjectType target_type, int numberHp, int numberMp, bool miss, HeadsDisplay.eNumType numType, int Index = 0)//伤害数值和刷新头顶文字
    {
        if (CanShowHeadText == false)
            return;
        if (HudTextDic.ContainsKey(target_id))
        {
            float staytime = 1;
            int animationtype = 0; //设置特效方式， 0 ：自下而上 ，8 ：自上而下
            HeadWordsUsage headwordstype = HeadWordsUsage.MosnterDropBlooad;
            HeadTextStr = null;
            // Clears the shared builder so text from the previous event does not carry over.
            strbuilder.Remove(0, strbuilder.Length);

            switch (numType)
            {
                case HeadsDisplay.eNumType.experience:              
                    headwordstype = HeadWordsUsage.Experience;
                    // Experience text is "[exp]" followed by the sign and digits, so 120 gives
                    // "[exp][ex+][ex1][ex2][ex0]".
                    strbuilder.Append("[exp]");
                    animationtype = 0;
                    break;
                // bindCoin, bindGoldCoin and magic reuse the Experience digit tags but get no
                // leading tag.
                case HeadsDisplay.eNumType.bindCoin:
                    headwordstype = HeadWordsUsage.Experience;
                    animationtype = 0;
                    break;
                case HeadsDisplay.eNumType.bindGoldCoin:
                    headwordstype = HeadWordsUsage.Experience;
                    animationtype = 0;
                    break;
                case HeadsDisplay.eNumType.magic:
                    headwordstype = HeadWordsUsage.Experience;
                    animationtype = 0;
                    break;
                case HeadsDisplay.eNumType.burning:
                    headwordstype = HeadWordsUsage.Burning;
                    animationtype = 8;
                    break;
                case HeadsDisplay.eNumType.normal:
                    // A target_type outside the listed cases keeps the default MosnterDropBlooad
                    // usage and curve 0.
                    switch (target_type)
                    {
                        case ObjectType.MajorCharacter:
                            if (numberHp < 0)
                            {
                                headwordstype = HeadWordsUsage.PlayerDropBlood;
                                // Index 1 switches the drop-blood digits to the baoji tags.
                                if (Index == 1)
                                {
                                    headwordstype = HeadWordsUsage.baoji;
                                }
                                animationtype = 8;
                            }
                            else//治疗加血类型还未知
                            {
                                headwordstype = HeadWordsUsage.Life;
                                // Only the MajorCharacter heal gets the "[life]" leading tag; the
                                // Monster, RemoteCharacter and Boss heal branch below shows just
                                // the sign and digits.
                                strbuilder.Append("[life]");
                                animationtype = 2;
                            }
                            break;
                        case ObjectType.Monster:
                        case ObjectType.RemoteCharacter:
                        case ObjectType.Boss:
                            if (numberHp < 0)
                            {
                                headwordstype = HeadWordsUsage.MosnterDropBlooad;
                                if (Index == 1)
                                {
                                    headwordstype = HeadWordsUsage.baoji;
                                }
                                animationtype = 8;
                            }
                            else//治疗加血类型还未知
                            {
                                headwordstype = HeadWordsUsage.Life;
                                animationtype = 2;
                            }
                            break;
                    }
                    break;
                case HeadsDisplay.eNumType.absorb_blood:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_9]";
                    // Random.Range with int arguments excludes the upper bound, so picture text
                    // gets a curve from 1 to 6.
                    animationtype = UnityEngine.Random.Range(1,7);
                    break;
                case HeadsDisplay.eNumType.mianyi:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_18]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.miss:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_18]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.shanbi:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_18]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.wugongmianyi:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_18]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.wudimianyi:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_18]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.zhimingyiji:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_11]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.lianji:
                    // No HeadTextStr is set here, so it stays null and AddHudtext shows nothing
                    // for lianji.
                    headwordstype = HeadWordsUsage.BitMapWords;
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.wugongzhiming:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_8]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.yihuajiemu:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_9]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.juewangzhiren:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_19]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.siliangqianjin:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_5]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.zhenwujueji:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_10]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.anyingjuesha:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_1]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.baqihujia:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_2]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.hushengangqi:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_3]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.wujianbucui:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_6]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.wuzhongshengyou:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_7]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.zhuanshouweigong:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_12]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.nuhaikuanglan:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_13]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.dunchunijing:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_15]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.pojiacihun:
                    headwordstype = HeadWordsUsage.BitMapWords;
                    HeadTextStr = "[name_16]";
                    animationtype = UnityEngine.Random.Range(1, 7);
                    break;
                case HeadsDisplay.eNumType.shellReduceDamage:
                    headwordstype = HeadWordsUsage.ShellReduceDamage;
                    strbuilder.Append("[shel]");
                    animationtype = 7;
                    break;
                case HeadsDisplay.eNumType.Life:
                    headwordstype = HeadWordsUsage.Life;
                    strbuilder.Append("[life]");
                    animationtype = 0;
                    break;
                default:
                    headwordstype = HeadWordsUsage.Experience;
                    break;
            }

            //如果造成伤害或治愈效果是miss，则只显示miss 图片
            if (miss) 
            {
                // miss overrides whatever the switch chose, numeric usages included; which picture
                // tag is used depends only on whether the target is MajorCharacter.
                headwordstype = HeadWordsUsage.BitMapWords;
                if (target_type == ObjectType.MajorCharacter)
                {
                    HeadTextStr = "[mmiss]";
                }
                else
                {
                    HeadTextStr = "[pmiss]";
                }
                animationtype = UnityEngine.Random.Range(1, 7);
            }
            else if (headwordstype != HeadWordsUsage.BitMapWords)
            {
                // Only a strictly positive value gets the plus tag; zero and negative values get
                // the minus tag, and the magnitude is written as digits. For example,
                // MosnterDropBlooad with -305 gives "[m-][m3][m0][m5]".
                if (numberHp > 0)
                {
                    strbuilder.Append(GetHeadTypeString(headwordstype, 0, 1));
                }
                else
                {
                    strbuilder.Append(GetHeadTypeString(headwordstype, 0, 2));
                }
                ConcatString(headwordstype, Mathf.Abs(numberHp));
                HeadTextStr = strbuilder.ToString();
            }
            // baoji passes this test but gets no key below, so it skips the throttle and shows at
            // once.
            if (headwordstype ==HeadWordsUsage. BitMapWords || headwordstype == HeadWordsUsage.ShellReduceDamage || headwordstype == HeadWordsUsage.Experience || headwordstype == HeadWordsUsage.baoji)
            {
                if (PlayController.Instance!=null)
                {
                    if (target_id == PlayController.Instance.GUID)
                    {
                        string HeadTextkey = null;
                        if (headwordstype == HeadWordsUsage.BitMapWords)
                        {
                            HeadTextkey = HeadTextStr;
    
                        }
                        else if (headwordstype == HeadWordsUsage.ShellReduceDamage)
                        {
                            HeadTextkey = "shel";
                        }
                        else if (headwordstype == HeadWordsUsage.Experience)
                        {
                            HeadTextkey = "playerdrop";
                        }

                        if (HeadTextkey != null && majorCharacterHeadword.ContainsKey(HeadTextkey))
                        {

                            // Within 0.1 seconds of the anchor's time, the new text is queued 0.4
                            // seconds after the last list entry and is not shown now. For example,
                            // a first hit at 10.00 shows, one at 10.05 is queued for 10.40, and
                            // one at 10.08 is queued for 10.80; Update releases each in turn.
                            if (Time.time - majorCharacterHeadword[HeadTextkey][0].ShowTime < 0.1f)
                            {
                                int num = majorCharacterHeadword[HeadTextkey].Count;
                                HudTextInfo Hudinfo = new HudTextInfo();
                                Hudinfo.targetId = target_id;
                                Hudinfo.ShowTime = majorCharacterHeadword[HeadTextkey][num - 1].ShowTime + 0.4f;
                                Hudinfo.HeadTextStr = HeadTextStr;
                                Hudinfo.usage = headwordstype;
                                Hudinfo.delay = 0;
                                Hudinfo.hudtextstaytime = staytime;
                                Hudinfo.curveflag = animationtype;
                                Hudinfo.IsShowed = false;
                                majorCharacterHeadword[HeadTextkey].Add(Hudinfo);
                                return;

                            }
                            else
                            {
                                // Outside the window, the anchor time moves to now and the text
                                // shows immediately.
                                majorCharacterHeadword[HeadTextkey][0].ShowTime = Time.time;
                            }
    
                        }
                        else if (HeadTextkey != null)
                        {
                            // The first text for this key shows now and seeds the list with a
                            // shown anchor. Only id, time and the shown flag are filled in,
                            // because the anchor is only used for its time.
                            HudTextInfo Hudinfo = new HudTextInfo();
                            Hudinfo.targetId = target_id;
                            Hudinfo.ShowTime = Time.time;
                            Hudinfo.IsShowed = true;
                            majorCharacterHeadword[HeadTextkey] = new List<HudTextInfo>() { Hudinfo };
                        }



                    }
                }
               

            }
            AddHudtext(target_id, headwordstype, HeadTextStr, 0, staytime, animationtype);
        }
    }
    /// <summary>
    /// Writes num's decimal digits, most significant first, as digit tags for the usage into
    /// strbuilder. count ends as the number of digits minus one: for 305, 10 and 100 are at most
    /// 305 and 1000 is not, so count is 2. The loop then emits 3, 0 and 5, subtracting each digit's
    /// share. Zero yields a single "0" tag.
    /// </summary>
    public void ConcatString(HeadWordsUsage usage, int num)
    {
        int count = 0;
        while (Mathf.Pow(10, (count + 1)) <= num)//循环出几位数
        {
            ++count;
        }
        for (int i = count; i >= 0; --i)
        {
            int number = num / (int)Mathf.Pow(10, i);
            strbuilder.Append(GetHeadTypeString(usage, number, 0));
            num -= number * (int)Mathf.Pow(10, i);
        }
    }
    /// <summary>
    /// With signal 0 it returns the cached tag for digit num; signal 1 returns the plus tag and 2
    /// the minus tag, and num is then not used for the lookup. Both caches for a usage are filled
    /// together on its first request, from the prefix chosen in the switch and the suffix.
    /// </summary>
    public string GetHeadTypeString(HeadWordsUsage usage,int num,int signal = 0)
    {

        if (num < 0 || num > 9)
        {
            Debug.LogError("GetHeadTypeString num is out of range" + num);
        }

        if (!cachedHeadWords.ContainsKey(usage))
        {
            cachedHeadWords[usage] = new string[10];
            cachedHeadWordstives[usage] = new string[2];
            switch (usage)
            {
                case HeadWordsUsage.Experience:
                    prefix = expPrefix;
                    break;
                case HeadWordsUsage.Life:
                    prefix = lifePrefix;
                    break;
                case HeadWordsUsage.MosnterDropBlooad:
                    prefix = mondropbloodPrefix;
                    break;
                case HeadWordsUsage.PlayerDropBlood:
                    prefix = playerdropbloodPrefix;
                    break;
                case HeadWordsUsage.ShellReduceDamage:
                    prefix = shellreducePrefix;
                    break;
                case HeadWordsUsage.baoji:
                    prefix = baojiPrefix;
                    break;
                case HeadWordsUsage.Burning:
                    prefix = shaoPrefix;
                    break;
            }
            for (int i = 0; i < 10; i++)
            {
                cachedHeadWords[usage][i] = string.Format("{0}{1}{2}", prefix, i, suffix);
            }
            cachedHeadWordstives[usage][0] = string.Format("{0}{1}{2}", prefix, positiveChar, suffix);
            cachedHeadWordstives[usage][1] = string.Format("{0}{1}{2}", prefix, negativeChar, suffix);
        }
        if (signal == 0)
        {
            return cachedHeadWords[usage][num];
        }
        else
        {
            return cachedHeadWordstives[usage][signal - 1];
        }       
    }

    /// <summary>
    /// Needs the id's display, its follow target and its object to exist, and the display's hudText
    /// object to be active; null or empty text is dropped. The text is spawned at the target's
    /// position using the target's axes and the cameras NGUI finds for the target's layer and for
    /// the display's layer.
    /// </summary>
    private void AddHudtext(uint target_id, HeadWordsUsage usage, string HeadTextStr, float delay, float hudtextstaytime,int curveflag)
    {
        if (HudTextDic.ContainsKey(target_id) && HudTextDic[target_id] != null && HudTextDic[target_id].target != null && HudTextDic[target_id].gameObject!= null)
        {
            Camera TargetCamera = NGUITools.FindCameraForLayer(HudTextDic[target_id].target.gameObject.layer);
            Camera CurrentCamera = NGUITools.FindCameraForLayer(HudTextDic[target_id].gameObject.layer);
            Vector3 right = HudTextDic[target_id].target.right;
            Vector3 up = HudTextDic[target_id].target.up;
            Vector3 forward = HudTextDic[target_id].target.forward;
            if (HudTextDic[target_id].hudText.gameObject.activeSelf)
            {
                if (HeadTextStr != null && HeadTextStr != "")
                {
                    HudTextDic[target_id].hudText.Add(usage, HeadTextStr, 0, hudtextstaytime, right, up, forward, TargetCamera, CurrentCamera, HudTextDic[target_id].target.position, curveflag);
                }
            }
        }
    }
    /// <summary>
    /// Releases queued local-player text. Each entry not yet shown whose ShowTime has passed is
    /// displayed, copied into slot 0 as the new anchor, and removed from its own slot. Slot 0 then
    /// carries the time of the latest release, which the 0.1-second test in AddHeadTextByTargetID
    /// compares against.
    /// </summary>
    private void Update()
    {
        if (majorCharacterHeadword != null)
        {
            foreach (var KeyValuePair in majorCharacterHeadword)
            {
                if (KeyValuePair.Value != null)
                {
                    for (int i = 0; i < KeyValuePair.Value.Count; ++i)
                    {
                        var Keyobj = KeyValuePair.Value[i];
                        if (Keyobj.IsShowed == false && Keyobj.ShowTime < Time.time)
                        {
                            AddHudtext(Keyobj.targetId, Keyobj.usage, Keyobj.HeadTextStr, Keyobj.delay, Keyobj.hudtextstaytime, Keyobj.curveflag);
                            Keyobj.IsShowed = true;
                            KeyValuePair.Value[0] = Keyobj;
                            KeyValuePair.Value.RemoveAt(i);
                        }
                    }
                }
            }
        }
    }
    private void OnDistroy()
    {
        majorCharacterHeadword.Clear();
        _instance = null;
    }
}

/// <summary>
/// One throttled text waiting for Update: the target, its display time, the built tag string, its
/// usage and curve, and whether it has already been shown.
/// </summary>
public class HudTextInfo
{
    public uint targetId;
    public bool IsShowed = false;
    public float ShowTime;
    public string HeadTextStr;
    public HeadWordsUsage usage;
    public float delay;
    /// <summary>
    /// Defaults to 1, the same staytime AddHeadTextByTargetID uses.
    /// </summary>
    public float hudtextstaytime = 1;
    public int curveflag;
}

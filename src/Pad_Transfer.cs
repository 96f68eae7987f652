/*
 * Drives a panel that shows the player's next carrlvl tier: the tier's task steps, its granted
 * skills and its attribute bonuses, all read from client and server config. Showing the panel
 * calls openCallback, which works out the current step into _curStep and the last step index into
 * _curMaxStep, then calls _reflushData. _reflushData fills the skill slots and attribute rows and
 * calls setMisDesc. setMisDesc collects text lines into the shared _misDatas list through
 * getMissionContent and get_goal_detail, numbers them, and hands the result to showmisstep, which
 * fills the three step labels and their finish markers. Disabling the panel unloads its background
 * and re-runs icon rules on the main and bag panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Cross;

/// <summary>
/// The public fields below are indexed directly without bounds checks, so each array must have at
/// least as many slots as the config and showmisstep address.
/// </summary>
public class Pad_Transfer : PadBase
{

    /// <summary>
    /// Switched on by setMisDesc only when _curStep has passed _curMaxStep, meaning every step is
    /// done, and switched off otherwise.
    /// </summary>
    public GameObject Effect;
    public UILabel TransferTitle;
    /// <summary>
    /// Only element 0 of each step's label array is written; showmisstep puts the step text there
    /// or clears it.
    /// </summary>
    public UILabel[] FirstTaskArray;
    public UIButton[] FirstGotoButton;
    /// <summary>
    /// Finish marker for step one; showmisstep shows or hides it and loads one of two named
    /// textures into it, one for finished steps and one for unfinished ones.
    /// </summary>
    public TextureManager isFirstFinish;

    public UILabel[] SecondTaskArray;
    public UIButton[] SecondGotoButton;
    public TextureManager isSecondFinish;

    public UILabel[] ThirdTaskArray;
    public UIButton[] ThirdGotoButton;
    public TextureManager isThirdFinish;

    /// <summary>
    /// Property, PropertyValue and PropertyIcon are filled in parallel by showAttAdd, one slot per
    /// attribute the tier grants, so all three need at least that many entries.
    /// </summary>
    public UILabel[] Property;
    public UILabel[] PropertyValue;
    public UISprite[] PropertyIcon;
    /// <summary>
    /// Slot 0 takes the single bkids skill through SetUpSkill, and slots 1 to 3 take up to three
    /// skillid entries through SetSkill, so the array needs at least four elements.
    /// </summary>
    public GuiBagItem[] skillItems;

    public UIGridAuto uiGridAuto;

    public TitleShow _titleShow;

    public UITexture MainBg;

    public override void ShowPad(bool isShow)
    {
        // openCallback runs after the base call; _reflushData returns early unless the GameObject
        // is active, so the panel has to be active by this point for anything to be drawn.
        base.ShowPad(isShow);
        if (isShow)
        {
            openCallback();
            // The background arrives through a callback; a null texture leaves MainBg unchanged.
            // OnDisable releases the same "uibg2" name.
            LuaHelper.LoadTexture("uibg2", (Texture2D tex) =>
            {
                if (tex != null)
                {
                    MainBg.mainTexture = tex;
                }
            });
        }
    }

    //设置每一步的进度
    protected uint _curStep = 0;
    //结束配置中0开始的;
    protected int _curMaxStep = 0;
    protected uint _stepNum;

    public void ClosePad()
    {
        // Routes through the ShowPad override with false, which skips both the data refresh and
        // the texture load.
        ShowPad(false);
    }

    /// <summary>
    /// Reads PlayerManager.characterInfo on every access, so each use sees the player's current
    /// carr, carrlvl, camp, level and skexp.
    /// </summary>
    public RoleInfo self
    {
        get { return PlayerManager.characterInfo; }
    }

    /// <summary>
    /// Comma-split "Reincarnation" config, cached on first use by openCallback or _reflushData and
    /// parsed with int.Parse each time it is scanned.
    /// </summary>
    private string[] carrTrans;

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Releases the background loaded in ShowPad; this runs on every disable, not only through
        // ClosePad.
        LuaHelper.UnloadObject("uibg2", false);

        GUIManager.MainGUIPanel.TransferIconRule();
        GUIManager.MainGUIPanel.TransmigrationIconRule();
        GUIManager.BagPanel.SetTransShow();
    }

    /// <summary>
    /// Sets _curStep and _curMaxStep for the next tier and then redraws through _reflushData. It
    /// returns without drawing when isMaxCarrlvl reports no next tier, or when that tier has no mis
    /// list.
    /// </summary>
    public void openCallback()
    {
        //显示到满级则禁用界面
        if (isMaxCarrlvl())
            return;
        //任务可进行性
        if (carrTrans == null)
        {
            // int.Parse is used on each piece in the loop below, so a non-numeric entry in this
            // config throws FormatException.
            carrTrans = LoadConfigManager.clientGeneralConfig.GetCommonConf("Reincarnation")._str.split(",");
        }
        int _c = self.carr;
        // The target tier starts at carrlvl + 1 and is pushed up by one for every listed value it
        // equals, except the last entry. With carrTrans "3,6,9" and carrlvl 2: _l = 3, matches "3"
        // and becomes 4, then matches neither "6" nor the last entry, so tier 4 is used.
        int _l = self.carrlvl + 1;
        for (int i = 0; i < carrTrans.Length; i++)
        {
            if (_l == int.Parse(carrTrans[i]) && i != carrTrans.Length - 1)
                _l++;
        }
        // Config for the player's carr and camp. Its "item" node is indexed by the shifted tier
        // _l, and each tier holds a "mis" list with one entry per step.
        Cross.Variant _v = LoadConfigManager.clientGeneralConfig.GetTransferItem((uint)_c, self.camp);
        Cross.Variant _mis = _v["item"][_l]["mis"];
        if (_mis == null)
        {
            return;
        }

        int _finCnt = 0;

        // Scans the steps in order. The first step whose state is 1 becomes _curStep and stops the
        // scan; each state-2 step met before that is counted in _finCnt.
        for (int i = 0; i < _mis.Length; i++)
        {
            if (stepState(i, _l) == 1)
            {
                _curStep = (uint)i;
                break;
            }
            else if (stepState(i, _l) == 2)
            {
                _finCnt++;
            }
        }

        // _curMaxStep is the last step index, for example 2 for three steps. If all three steps
        // report 2, _finCnt is 3, so _curStep becomes 3 and setMisDesc shows the all-done view.
        // With states 2,2,1 the scan stops at step 2 and _finCnt is 2, so _curStep stays 2.
        _curMaxStep = _mis.Length - 1;
        // When neither this branch runs nor any step reports 1, _curStep keeps whatever value it
        // held before this call.
        if (_finCnt >= _curMaxStep)
        {
            _curStep = (uint)_finCnt;
        }

        // _curStep and _curMaxStep must be set before this call, because setMisDesc reads both.
        _reflushData();
    }

    /// <summary>
    /// Returns true when there is no config for this carr and camp, or when it has no item at
    /// carrlvl + 1. The carrTrans shift that openCallback applies is not used here.
    /// </summary>
    protected bool isMaxCarrlvl()
    {
        Cross.Variant _v = LoadConfigManager.clientGeneralConfig.GetTransferItem((uint)self.carr, (uint)self.camp);
        if (_v == null || _v["item"][self.carrlvl + 1] == null)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Gets the state.任务状态，-1不可接，1可接未领取奖励，2任务已完成
    /// </summary>
    /// <returns>The task state.</returns>
    /// <param name="step">Step.</param>
    /// <param name="carrlvl">目标转职等级</param>
    protected int stepState(int step, int carrlvl)
    {

        // Returns 2 when every parsable mission id of this step is complete. It returns 1 when the
        // step is incomplete and either no previous step was checked or the previous step's ids
        // are all complete. It returns 0 when the previous step was checked and is incomplete.
        // Config is read again on every call.
        int _c = (int)self.camp;
        //读配置
        Cross.Variant transfer = LoadConfigManager.clientGeneralConfig.GetTransferItem((uint)self.carr, (uint)_c);
        Cross.Variant _mis = transfer["item"][carrlvl]["mis"];

        // Empty pieces are dropped, so a trailing or doubled comma adds no id.
        string[] curMisId = splitWithoutNull(_mis[step]["misid"]._str, ",");
        //获取当前状态
        int state = 0;
        bool curCanfinish = true;
        uint _misid = 0;
        //判断当前任务能否提交
        for (int i = 0; i < curMisId.Length; i++)
        {
            _misid = 0;
            // Ids that fail uint.TryParse are ignored and never block completion. A step with no
            // ids at all keeps curCanfinish true and is reported as 2.
            if (uint.TryParse(curMisId[i], out _misid) && !GameDataManager.missionData.is_mis_has_complete(_misid))
            {
                curCanfinish = false;
            }
        }

        bool hasLastMis = true;
        bool lastTakedOrNot = true;
        // The previous step's ids are loaded only when this guard passes; otherwise hasLastMis is
        // false and the previous step's state is not consulted.
        if (step > 0 && step <= curMisId.Length && curMisId[step - 1] != string.Empty)
        {
            string[] lastMisId = splitWithoutNull(_mis[step - 1]["misid"]._str, ",");
            hasLastMis = true;
            for (int i = 0; i < lastMisId.Length; i++)
            {
                uint _lmisid = 0;
                if (uint.TryParse(lastMisId[i], out _lmisid) && !GameDataManager.missionData.is_mis_has_complete(_lmisid))
                {
                    lastTakedOrNot = false;
                }
            }

        }
        else //如果是第一步或者第二步对应的任务ID数据不存在时获取前一个任务是否完成无效
        {
            hasLastMis = false;
        }

        // The branches cover every case: complete gives 2, incomplete with the previous step
        // satisfied or unchecked gives 1, and the rest gives 0.
        if (curCanfinish)
        {
            state = 2;
        }
        else
        {
            if (!curCanfinish && (!hasLastMis || lastTakedOrNot))
            {
                state = 1;
            }
            else if (!curCanfinish && hasLastMis && !lastTakedOrNot)
            {
                state = 0;
            }
        }

        return state;
    }

    /// <summary>
    /// Splits sou with the split helper and keeps only non-empty pieces, in order. Callers index
    /// the result, as SetUpSkill does with element 0, so an all-empty input yields an empty array.
    /// </summary>
    protected string[] splitWithoutNull(string sou, string s)
    {
        string[] tmpStrings = sou.split(s);
        List<string> resstr = new List<string>();
        for (int i = 0; i < tmpStrings.Length; i++)
        {
            if (tmpStrings[i] != string.Empty)
            {
                resstr.Add(tmpStrings[i]);
            }
        }
        return resstr.ToArray();
    }


    public void showTransfer(uint value)
    {
        int _c = self.carr;
        string _t = SystemManager.database.GetLanguagePark("transfer", "cando_" + _c + "_" + value);
        _t = LoadConfigManager.clientGeneralConfig.TransToSuperText(_t);
    }
    //设置技能，转职状态，转职属性，刷新界面
    public void _reflushData()
    {
        // Returns when the panel is not active, so calls made while it is hidden draw nothing.
        if (!this.gameObject.activeSelf)
        {
            return;
        }
        if (carrTrans == null)
        {
            carrTrans = LoadConfigManager.clientGeneralConfig.GetCommonConf("Reincarnation")._str.split(",");
        }
        // Applies the same carrTrans shift as openCallback. The two must agree, because _curStep
        // was computed against the mis list of the tier chosen here.
        int _l = self.carrlvl + 1;
        for (int i = 0; i < carrTrans.Length; i++)
        {
            if (_l == int.Parse(carrTrans[i]) && i != carrTrans.Length - 1)
                _l++;
        }
        int _c = self.carr;
        int _cmp = (int)self.camp;

        Cross.Variant _v = LoadConfigManager.clientGeneralConfig.GetTransferItem((uint)_c, (uint)_cmp);
        // Stops when the shifted tier has no config entry, leaving the previous contents on
        // screen.
        if (_v["item"][_l] == null)
        {
            return;
        }
        if (_v["item"][_l].ContainsKey("bkids"))
        {
            // Only the first bkids id is shown; SetUpSkill parses it with int.Parse.
            string[] _t = splitWithoutNull((string)_v["item"][_l]["bkids"], ",");
            SetUpSkill(_t[0]);
        }
        if (_v["item"][_l].ContainsKey("skillid"))
        {
            // At most the first three ids are used by SetSkill; any more are ignored.
            string[] _t = splitWithoutNull(_v["item"][_l]["skillid"]._str, ",");
            SetSkill(_t);
        }

        Cross.Variant _mis = _v["item"][_l]["mis"];
        Cross.Variant transAvatar = _v["item"][_l]["avatar"];

        // The shifted tier is passed as carrlvl, so the title and attributes describe that tier
        // rather than carrlvl + 1.
        showTransferItem((uint)_c, (uint)_l, (uint)_cmp);
        // Builds the step text from the current tier's mis list, using the _curStep set by
        // openCallback.
        setMisDesc(_mis);
    }

    public void SetUpSkill(string skill)
    {
        // Sets the first skill slot to the parsed skill id; a non-numeric id throws
        // FormatException.
        skillItems[0].SetValue(int.Parse(skill));
    }

    public void SetSkill(string[] skills)
    {
        // Walks three fixed slots, 1 to 3. Slots with a matching id are shown and filled; the rest
        // are hidden. With two ids, slots 1 and 2 show and slot 3 hides.
        for (int i = 0; i < 3; i++)
        {
            if (i < skills.Length)
            {
                skillItems[i + 1].SetActive(true);
                skillItems[i + 1].SetValue(int.Parse(skills[i]));
                // Relies on the slot prefab's child order: child 2 is hidden and child 4 must hold
                // a UISprite whose sprite is set to the frame name.
                skillItems[i + 1].transform.GetChild(2).gameObject.SetActive(false);
                skillItems[i + 1].transform.GetChild(4).GetComponent<UISprite>().spriteName = "技能框";
            }
            else
            {
                skillItems[i + 1].SetActive(false);
            }
        }
    }

    public void showTransferItem(uint carr, uint carrlvl, uint camp)
    {
        // Server config for this carr, with a "carrlvl" list indexed by tier; only the first "att"
        // entry of the tier is used.
        Cross.Variant _c = LoadConfigManager.svrGeneralConfig.GetCarrlvl((int)carr);
        string _transJob = string.Empty;
        string _transJobAdd = string.Empty;

        Cross.Variant attObj = _c["carrlvl"][(int)carrlvl]["att"][0].clone();
        // The title joins the tier label from the "transfer" language group with the carr-and-camp
        // name for that tier, separated by two spaces.
        TransferTitle.text = SystemManager.database.GetLanguagePark("transfer", "transfar_" + carrlvl) + "  " + SystemManager.database.GetLanguagePark("carr", "carr_" + camp + "_" + carr + "_" + carrlvl);
        Cross.Variant _transObj = new Cross.Variant();

        // Wraps the attributes under "atts" next to two empty strings; showAttAdd reads only
        // "atts".
        _transObj = APP.createGroup(new object[] {
            "atts",attObj
            ,
            "transferlvl",_transJob
            ,
            "transfer_af",_transJobAdd
        });


        showAttAdd(carr, _transObj, carrlvl);


    }

    protected void showAttAdd(uint carr, Cross.Variant carrAttObj, uint carrlvl)
    {
        string _str = string.Empty;
        string _value = string.Empty;
        int _i = 0;
        // Hides every icon first, so slots beyond the attributes found stay hidden. The text
        // labels of those slots are not cleared here.
        for (int i = 0; i < PropertyIcon.Length; i++)
        {
            PropertyIcon[i].cachedGameObject.SetActive(false);
        }
        // Rows follow the order of Pad_Cloak._attsSortArr; keys the tier lacks are skipped, and _i
        // packs the found ones into consecutive slots.
        for (int i = 0; i < Pad_Cloak._attsSortArr.Length; i++)
        {

            if (carrAttObj["atts"].ContainsKey(Pad_Cloak._attsSortArr[i]))
            {
                Cross.Variant _item = carrAttObj["atts"][Pad_Cloak._attsSortArr[i]];
                _str = string.Format("{0}", SystemManager.database.GetLanguagePark("att_mod_name", Pad_Cloak._attsSortArr[i]));
                // Attributes flagged by IsThousand are shown as a percentage with integer division
                // by 10: 150 shows "15%" and 155 also shows "15%". All others show the raw
                // integer.
                if (LoadConfigManager.clientGeneralConfig.IsThousand(Pad_Cloak._attsSortArr[i]))
                {
                    _value = string.Format("{0}%", (_item._int / 10));
                }
                else
                {
                    _value = string.Format("{0}", _item._int.ToString());
                }

                PropertyIcon[_i].cachedGameObject.SetActive(true);

                // Only these four keys pick an icon sprite; any other attribute keeps whatever
                // sprite that slot held before.
                if (Pad_Cloak._attsSortArr[i].Equals("atk_in_add"))
                {
                    PropertyIcon[_i].spriteName = "攻击";

                }
                else if (Pad_Cloak._attsSortArr[i].Equals("def_in_add"))
                {
                    PropertyIcon[_i].spriteName = "防御";
                }
                else if (Pad_Cloak._attsSortArr[i].Equals("hp_in_add"))
                {
                    PropertyIcon[_i].spriteName = "生命";
                }
                else if (Pad_Cloak._attsSortArr[i].Equals("mp_add"))
                {
                    PropertyIcon[_i].spriteName = "内力";
                }
                PropertyIcon[_i].MakePixelPerfect();
                Property[_i].text = _str + ":";
                PropertyValue[_i].text = "+" + _value;
                _i++;
            }
        }

    }

    /// <summary>
    /// 换行
    /// </summary>
    protected string _newline = "\n";
    /// <summary>
    /// Shared line buffer. setMisDesc clears it, and getMissionContent and get_goal_detail both
    /// append to it, so lines appear in call order.
    /// </summary>
    protected List<string> _misDatas = new List<string>();
    /// <summary>
    /// Mission ids of the step being shown, refilled by setMisDesc.
    /// </summary>
    private string[] _curStepMis = new string[0];

    #region 这部分是转职任务描述的数据
    protected string _curStepStr = string.Empty;
    #endregion

    private void setMisDesc(Cross.Variant arr)
    {
        // Cleared before anything else, so lines from an earlier refresh never carry over.
        _misDatas.Clear();
        // Past the last step means every step is done: all three markers show finished and the
        // effect plays.
        if (_curStep > _curMaxStep)
        {
            showmisstep(3, string.Empty, 3);
            Effect.SetActive(true);
            return;
        }
        Effect.SetActive(false);

        MissionData _missionData = GameDataManager.missionData;
        // The step's ids are parsed with uint.Parse in the loop below, so a non-numeric id throws
        // here, unlike in stepState.
        _curStepMis = splitWithoutNull(arr[(int)_curStep]["misid"]._str, ",");

        bool hasTaked = false;
        bool noTaked = false;
        int _mcnt = 0;
        foreach (string missId in _curStepMis)
        {
            _missionData.is_attchk_commit_mis(uint.Parse(missId));
            // An id can pass more than one of the three checks below; each check that passes calls
            // getMissionContent again for the same id.
            if (_missionData.is_accept_able_mis_by_id(uint.Parse(missId)))
            {
                getMissionContent(uint.Parse(missId));
                noTaked = true;
            }
            if (_missionData.is_accepted_mis(uint.Parse(missId)))
            {
                // For accepted missions, finMission runs before the text is built; it submits only
                // missions whose goal list is empty.
                finMission(uint.Parse(missId));
                getMissionContent(uint.Parse(missId));

                hasTaked = true;
            }
            if (GameDataManager.missionData.is_mis_has_complete(uint.Parse(missId)))
            {
                getMissionContent(uint.Parse(missId));
            }

            _mcnt++;
        }

        {
            string _content = string.Empty;
            {
                int _conf = 1;
                {
                    string _head = string.Empty;
                    // Lines starting with a space get a colored running number, and others are
                    // indented by six spaces. For [" A", "B", " C"] the output is "1：" before A,
                    // indented B, then "2：" before C, each ended with "\n".
                    for (int i = 0; i < _misDatas.Count; i++)
                    {
                        if (_misDatas[i].Substring(0, 1) == " ")
                        {
                            _head = "[e5dec6]" + _conf + "：[-]";
                            _conf++;
                        }
                        else
                        {
                            _head = "      ";
                        }
                        _misDatas[i] = _head + _misDatas[i];
                        _content += (string)_misDatas[i] + "\n";
                    }

                    // Step index 0 to 2 selects which label gets the text.
                    showmisstep((int)_curStep, _content, _curMaxStep);
                    // If nothing in step 0 is acceptable or accepted, the display is replaced by
                    // the -1 view, the message shown before the player reaches the tier.
                    if (!noTaked && !hasTaked && _curStep == 0)
                    {
                        showmisstep(-1, string.Empty, _curMaxStep);
                    }
                }
            }
        }

    }

    //-1 未到转职等级; 0-2 当前进行的步骤; 3 全部任务都已完成
    protected void showmisstep(int step, string str, int _maxStep)
    {
        // Resets all markers and step labels first, so each call fully redraws the three rows. A
        // step value outside -1 to 3 leaves them all cleared.
        isFirstFinish.gameObject.SetActive(false);
        isSecondFinish.gameObject.SetActive(false);
        isThirdFinish.gameObject.SetActive(false);
        FirstTaskArray[0].text = string.Empty;
        SecondTaskArray[0].text = string.Empty;
        ThirdTaskArray[0].text = string.Empty;
        if (step == -1)
        {
            // Picks the message by current carrlvl: 0 uses "transfer1" and so on up to 9 using
            // "transfer10"; any other value uses "transfer11".
            switch (PlayerManager.characterInfo.carrlvl)
            {
                case 0:
                    FirstTaskArray[0].text = SystemManager.database.GetLanguagePark("lan_panel", "transfer1");
                    break;
                case 1:
                    FirstTaskArray[0].text = SystemManager.database.GetLanguagePark("lan_panel", "transfer2");
                    break;
                case 2:
                    FirstTaskArray[0].text = SystemManager.database.GetLanguagePark("lan_panel", "transfer3");
                    break;
                case 3:
                    FirstTaskArray[0].text = SystemManager.database.GetLanguagePark("lan_panel", "transfer4");
                    break;
                case 4:
                    FirstTaskArray[0].text = SystemManager.database.GetLanguagePark("lan_panel", "transfer5");
                    break;
                case 5:
                    FirstTaskArray[0].text = SystemManager.database.GetLanguagePark("lan_panel", "transfer6");
                    break;
                case 6:
                    FirstTaskArray[0].text = SystemManager.database.GetLanguagePark("lan_panel", "transfer7");
                    break;
                case 7:
                    FirstTaskArray[0].text = SystemManager.database.GetLanguagePark("lan_panel", "transfer8");
                    break;
                case 8:
                    FirstTaskArray[0].text = SystemManager.database.GetLanguagePark("lan_panel", "transfer9");
                    break;
                case 9:
                    FirstTaskArray[0].text = SystemManager.database.GetLanguagePark("lan_panel", "transfer10");
                    break;
                default:
                    FirstTaskArray[0].text = SystemManager.database.GetLanguagePark("lan_panel", "transfer11");
                    break;
            }
            isFirstFinish.gameObject.SetActive(false);
            SecondTaskArray[0].text = string.Empty;
            isSecondFinish.gameObject.SetActive(true);
            isSecondFinish.LoadTextureNow("weiwancheng");
            ThirdTaskArray[0].text = string.Empty;
            isThirdFinish.gameObject.SetActive(true);
            isThirdFinish.LoadTextureNow("weiwancheng");
        }
        else
        {
            // Steps before the given one show the finished texture, the given step's label gets
            // str, and later steps show the unfinished texture. In case 2 the third marker stays
            // hidden because its row holds the text.
            switch (step)
            {
                case 0:
                    FirstTaskArray[0].text = str;
                    SecondTaskArray[0].text = string.Empty;
                    isSecondFinish.gameObject.SetActive(true);
                    isSecondFinish.LoadTextureNow("weiwancheng");
                    ThirdTaskArray[0].text = string.Empty;
                    isThirdFinish.gameObject.SetActive(true);
                    isThirdFinish.LoadTextureNow("weiwancheng");
                    break;
                case 1:
                    isFirstFinish.gameObject.SetActive(true);
                    isFirstFinish.LoadTextureNow("yiwancheng");
                    FirstTaskArray[0].text = string.Empty;
                    SecondTaskArray[0].text = str;
                    ThirdTaskArray[0].text = string.Empty;
                    isThirdFinish.gameObject.SetActive(true);
                    isThirdFinish.LoadTextureNow("weiwancheng");
                    break;
                case 2:
                    FirstTaskArray[0].text = string.Empty;
                    isFirstFinish.gameObject.SetActive(true);
                    isFirstFinish.LoadTextureNow("yiwancheng");
                    SecondTaskArray[0].text = string.Empty;
                    isSecondFinish.gameObject.SetActive(true);
                    isSecondFinish.LoadTextureNow("yiwancheng");
                    ThirdTaskArray[0].text = str;
                    break;
                // All three steps show finished; str goes to the third label, and setMisDesc
                // passes an empty string here.
                case 3:
                    FirstTaskArray[0].text = string.Empty;
                    isFirstFinish.gameObject.SetActive(true);
                    isFirstFinish.LoadTextureNow("yiwancheng");
                    SecondTaskArray[0].text = string.Empty;
                    isSecondFinish.gameObject.SetActive(true);
                    isSecondFinish.LoadTextureNow("yiwancheng");
                    ThirdTaskArray[0].text = str;
                    isThirdFinish.gameObject.SetActive(true);
                    isThirdFinish.LoadTextureNow("yiwancheng");
                    break;
            }
        }
    }

    protected void finMission(uint misid)
    {
        // Missions whose config "goal" list is empty are submitted straight away with both flags
        // false.
        Cross.Variant _misObj = LoadConfigManager.svrMissionConfig.get_mission_conf(misid, self.camp);
        if (_misObj["goal"].Length == 0)
        {
            //每个任务最后的提交都是不需要检测的；
            GameDataManager.missionData.comit_mis(misid, false, false);
        }
    }

    /// <summary>
    /// Pieces of the "gotonpc" language text, split on "_". Element 0 goes before the NPC link and
    /// element 1 after it, so the text needs at least one "_".
    /// </summary>
    private string[] strarr = null;
    protected string t_goal_detail_talk;
    protected string t_goal_detail_microclient;
    protected string t_goal_detail_itemUse;
    protected string t_goal_detail_aQuse;
    protected string t_goal_detail_kill;
    protected string t_goal_detail_kill_total;
    protected string t_goal_detail_Worldkill;
    protected string t_goal_detail_jionClan;
    protected string t_goal_detail_enterLvl;
    /// <summary>
    /// Set by the first get_goal_detail call so the goal language strings are looked up only once.
    /// </summary>
    protected bool _t_goal_detail_initFlag;
    protected string t_trans = string.Empty;
    protected string t_timeLeft = string.Empty;
    protected string t_misLose = string.Empty;
    /// <summary>
    /// Reset at the start of each getMissionContent call and set when a timed mission still has
    /// time left.
    /// </summary>
    protected bool _has_tm_mis = false;

    /// <summary>
    /// 获取任务的描述
    /// </summary>
    /// <param name="misid">Misid.</param>
    protected void getMissionContent(uint misid)
    {
        // Buffer size before this mission's lines. At exit, if lines were added, the first of them
        // gets one more leading space on top of the one every line here starts with.
        int _c1 = _misDatas.Count;

        RoleInfo data = self;
        _has_tm_mis = false;
        string tagstr = string.Empty;
        uint _npc = 0;
        int absnum = 0;
        // Handler names passed to get_npc_trans_event and get_goal_detail; the skill-related names
        // are not passed on here.
        string onClkNm = "onMissTrackClick";
        string onOverNm = "onMissTrackOver";
        string onOutNm = "onMissTrackOut";
        string onGetSkillName = "onOverGetSkexp";
        string onOutSkillName = "onOutGetSkexp";

        Mission missMethod = PlayerManager.Instance.mission;
        MissionData missData = GameDataManager.missionData;
        tagstr = string.Empty;

        Cross.Variant _mis = LoadConfigManager.svrMissionConfig.get_mission_conf(misid, self.camp);
        if (_mis == null)
        {
            return;
        }

        // The accept NPC comes first. When its data exists, a line is added with a link of the
        // form "AutoMis_" plus the mission id, plus the NPC travel event.
        _npc = (uint)_mis["accept"]["npc"];
        Cross.Variant _npObj = LoadConfigManager.svrNpcConfig.get_npc_data(_npc);
        if (_npObj != null)
        {
            string juqingnote = SystemManager.database.GetLanguagePark("transfer", "gotonpc");
            if (strarr == null)
                strarr = juqingnote.split("_");
            string _npNm = SystemManager.database.GetLanguagePark("npcName", (string)_npObj["id"]);
            // NGUI markup: a [rrggbb]...[-] pair colors text, [u] underlines it and [url=...]
            // makes it a link whose value names the action.
            string _npcName = "[e5dec6]" + strarr[0] + "[-]" + "[0fe60f][u][url=AutoMis_" + misid + "]" + _npNm + "[/url][/u]" + "[-]" + "[e5dec6]" + strarr[1] + "[-]";
            tagstr += _npcName;
            tagstr += missMethod.get_npc_trans_event(_npc, 0, onClkNm, "fly_1") + "\n";
            _misDatas.Add(" " + tagstr);
            tagstr = string.Empty;
            // For a mission neither accepted nor complete, only the NPC line is shown. This return
            // comes before the extra-space step at the end of the method.
            if (!missData.is_accepted_mis(misid) && !missData.is_mis_has_complete(misid))
            {
                return;
            }
        }

        //金钱任务提交显示
        string lanbuf;
        string sub_gold;
        // Gold requirement shown only when "gld" exists and is non-zero. Before acceptance it adds
        // a submit link and returns; afterwards it adds plain text and continues.
        if (_mis["accept"].ContainsKey("gld") && (int)_mis["accept"]["gld"] != 0)
        {
            lanbuf = SystemManager.database.GetLanguagePark("transfer", "subgold");
            lanbuf = DebugTrace.Printf(lanbuf, new string[] { (string)_mis["accept"]["gld"] });
            sub_gold = "[e5dec6]" + lanbuf + "[-]";
            if (!missData.is_accepted_mis(misid) && !missData.is_mis_has_complete(misid))
            {
                tagstr += sub_gold + "[0fe60f]   [u][url=AutoMis_" + misid + "]" + SystemManager.database.GetLanguagePark("transfer", "submit") + "[/url][/u][-]";
                _misDatas.Add(" " + tagstr);
                tagstr = string.Empty;
                // Gives the first line this call added one extra leading space before returning
                // early; the same step runs at each exit that follows it.
                if (_c1 < _misDatas.Count)
                {//因为本身有个空格
                    (_misDatas[_c1]) = " " + (_misDatas[_c1]);
                }
                return;
            }
            tagstr += sub_gold + "\n";
            _misDatas.Add(" " + tagstr);
            tagstr = string.Empty;
        }

        string flag;
        lanbuf = ""; sub_gold = "";
        // Requirement shown only when "skexp" exists and is non-zero.
        if (_mis["accept"].ContainsKey("skexp") && (int)_mis["accept"]["skexp"] != 0)
        {
            lanbuf = SystemManager.database.GetLanguagePark("transfer", "subskxp");
            lanbuf = DebugTrace.Printf(lanbuf, new string[] { data.skexp.ToString(), (string)_mis["accept"]["skexp"] });
            flag = "[ff0000]";
            // The color is red unless the requirement is at or below the player's skexp. A
            // requirement of 500 against 300 shows red, and against 500 shows green.
            if ((int)_mis["accept"]["skexp"] <= data.skexp)
            {
                flag = "[00ff00]";
            }
            sub_gold = flag + lanbuf + "[-]";

            if (!missData.is_accepted_mis(misid) && !missData.is_mis_has_complete(misid))
            {//如果经验达到要求，可以点击提交，但是显示不能提交字样
                // With enough skexp the submit link uses "AutoMis_" plus the mission id; otherwise
                // it opens "openui_chargeback_2_3" under the same submit label. A shop link
                // follows in both cases.
                if ((int)_mis["accept"]["skexp"] <= data.skexp)
                {
                    tagstr += sub_gold + "[0fe60f]   [u][url=AutoMis_" + misid + "]" + SystemManager.database.GetLanguagePark("transfer", "submit") + "[/url][/u][-]";
                }
                else
                {
                    tagstr += sub_gold + "[0fe60f]   [u][url=openui_chargeback_2_3]" + SystemManager.database.GetLanguagePark("transfer", "submit") + "[/url][/u][-]";
                }
                string note = string.Empty;
                note = LoadConfigManager.clientGeneralConfig.TransToSuperText(SystemManager.database.GetLanguagePark("transfer", "getlilian"));
                note = DebugTrace.Printf(note, new string[] { data.skexp.ToString() });
                note = LoadConfigManager.clientGeneralConfig.TransToSuperText(note);
                tagstr += "\n[0fe60f][url=openui_onlineshop_4][u]" + SystemManager.database.GetLanguagePark("transfer", "getskexp") + "[/url][/u][-]";
                _misDatas.Add(" " + tagstr);
                tagstr = string.Empty;
                if (_c1 < _misDatas.Count)
                {//因为本身有个空格
                    (_misDatas[_c1]) = " " + (_misDatas[_c1]);
                }
                return;

            }

            else
            {
                // Once the mission is accepted or complete, only the requirement is shown, in
                // green, and processing goes on to the next checks.
                lanbuf = SystemManager.database.GetLanguagePark("transfer", "subskxpfin");
                lanbuf = DebugTrace.Printf(lanbuf, new string[] { (string)_mis["accept"]["skexp"] });

                flag = "[00ff00]";
                sub_gold = flag + lanbuf + "[-]";
                tagstr += sub_gold + "\n";
                _misDatas.Add(" " + tagstr);
                tagstr = string.Empty;

            }

        }

        //技能书检测
        string _njSkillBooks;
        string[] _skillBooksId;
        Cross.Variant _skillConfigVariant = new Cross.Variant();

        // Shows the progress of the book that matches the mission's skill_book_chk carrlvl.
        if (_mis["accept"].ContainsKey("skill_book_chk"))
        {
            _njSkillBooks = SystemManager.database.GetLanguagePark("transfer", "needSkill");
            _skillBooksId = LoadConfigManager.clientGeneralConfig.getBookListCampId(1, self.carr, (int)self.camp);
            _skillConfigVariant = new Cross.Variant();
            string _bkid = string.Empty;
            //获取心法书ID
            for (int i = 0; i < _skillBooksId.Length; i++)
            {
                string _skillId = _skillBooksId[i];
                _skillConfigVariant = LoadConfigManager.svrSkillConfig.get_book_conf(int.Parse(_skillId));
                _bkid = _skillId;
                if (_skillConfigVariant == null)
                {
                    continue;
                }
                int jieData = _skillConfigVariant["carr_lvl"]._int;
                int targetJie = _mis["accept"]["skill_book_chk"][0]["carrlvl"]._int;
                //是否为当前阶

                if (jieData == targetJie)
                {
                    break;
                }

            }
            // With an empty book list _bkid stays an empty string, and uint.Parse throws
            // FormatException.
            uint _bkid_res = uint.Parse(_bkid);
            string _skillBooksName = SystemManager.database.GetLanguagePark("bookName", _bkid_res.ToString());
            int _skillBookQual = LoadConfigManager.clientGeneralConfig.getBookQual((int)_bkid_res);
            string _color = "ffffff";
            _skillBooksName = "[" + _color + "]" + _skillBooksName + "[-]";
            _njSkillBooks = DebugTrace.Printf(_njSkillBooks, new string[] { _skillBooksName });
            tagstr += _njSkillBooks;
            System.Collections.Generic.Dictionary<uint, skillbooks> _books = GameDataManager.skillData.get_book_list();
            uint _now_lvl = 0;
            if (_books != null && _books.ContainsKey(_bkid_res) && _books[_bkid_res] != null)
            {
                _now_lvl = _books[_bkid_res].bk_lvl;
            }

            // The book's maximum level is its bk_lvl entry count minus one, so 11 entries give 10.
            // Reaching it links to the mission; otherwise the link opens the skill panel.
            int _simu_num = _skillConfigVariant["bk_lvl"].Length - 1;
            if (_now_lvl >= _simu_num)
            {
                tagstr += "[e64c2e][u][url=AutoMis_" + misid + "]" + _now_lvl + " /" + _simu_num + "[-][/u][/url]" + _newline;
            }
            else
            {
                tagstr += "[e64c2e][u][url=openui_skill_2]" + _now_lvl + "/" + _simu_num + "[-][/u][/url]" + _newline;
            }
            _misDatas.Add(" " + tagstr);
            tagstr = string.Empty;

        }

        // 返回参数列表：
        // "str":str,任务描述
        // "complete":是否完成
        Cross.Variant result = get_goal_detail(_mis, null, "#c1472b", onClkNm, true, onOverNm, onOutNm);
        if (result == null)
        {
            return;
        }
        // The hand-in NPC comes from "awards", not "accept". It is used below only when the goals
        // are complete.
        _npc = (uint)_mis["awards"]["npc"];
        Cross.Variant _npobj = LoadConfigManager.svrNpcConfig.get_npc_data(_npc);

        bool _complete = (bool)result["complete"];
        Cross.Variant misData = GameDataManager.missionData.get_accept_mis_info((uint)_mis["id"]);

        //限时任务显示剩余时间
        Cross.Variant config_goal = GameDataManager.missionData.get_mission_goal(_mis, 0);
        string checkafterfiter = string.Empty;
        // If the goal has an attchk minimum above the player's level, LevelMisList supplies the
        // text kept in checkafterfiter.
        if (config_goal.ContainsKey("attchk"))
        {
            if (data.level < (uint)config_goal["attchk"][0]["min"])
            {
                checkafterfiter = missMethod.LevelMisList((int)misid, config_goal["attchk"][0]["min"]._int);
            }
        }

        if (config_goal.ContainsKey("tm"))
        {
            if ((string)misData != string.Empty)
            {
                if (misData["data"].ContainsKey("fintm"))
                {
                    // Server time is in milliseconds and fintm in seconds. For fintm 1000 and a
                    // server time of 940000 ms, the current time is 940, so 60 seconds remain and
                    // are formatted by get_time_ydms.
                    long _curtm = (long)(NetSocket.Connection.cur_server_tm / 1000);
                    if ((long)misData["data"]["fintm"] > _curtm)
                    {
                        tagstr += "[ff3434]" + t_timeLeft + TimerManager.get_time_ydms((uint)((long)misData["data"]["fintm"] - _curtm), false) + "[-]";
                        _has_tm_mis = true;
                    }
                    else
                    {
                        tagstr += "[e64c2e]" + t_misLose + "[-]";
                    }
                }
            }
            tagstr += _newline;
        }

        // With all goals met, a pending level check takes priority; otherwise a hand-in NPC line
        // is added when the award NPC id is non-zero.
        if (_complete)
        {
            //没有开始或者限时的可能会有检测条件
            if (checkafterfiter != string.Empty)
                tagstr += checkafterfiter;
            else if (_npc > 0)
            {
                string npcnote = SystemManager.database.GetLanguagePark("transfer", "gotonpc");
                strarr = npcnote.split("_");
                string _npcNm = SystemManager.database.GetLanguagePark("npcName", _npc.ToString());
                string _npcname = "[e5dec6]" + strarr[0] + "[-]" + "[0fe60f][u][url=AutoMis_" + misid + "]" + _npcNm + "[/u][/url]" + "[-]" + "[e5dec6]" + strarr[1] + "[-]";

                tagstr += _npcname;
                tagstr += missMethod.get_npc_trans_event(_npc, 0, onClkNm, "fly_1") + _newline;
                _misDatas.Add(" " + tagstr);
                tagstr = string.Empty;
            }

        }
        // Final extra leading space on the first line this call added, the same as at the early
        // returns above.
        if (_c1 < _misDatas.Count)
        {//因为本身有个空格
            (_misDatas[_c1]) = " " + (_misDatas[_c1]);
        }

    }

    //只要任务目标表变更下面这段代码就需要考虑，标识为8    
    public Cross.Variant get_goal_detail(Cross.Variant mis, Cross.Variant cur = null, string color = "#FF0000", string onClkNm = "onMissTrackClick", bool isaccept = true, string onOverNm = "onMissTrackOver", string onOutNm = "onMissTrackOut")
    {
        // Builds goal lines into _misDatas and returns a Variant with "str" and "complete", or
        // null only when mis is null. "complete" turns false for any unmet goal, missing monster
        // or item config, or a book below its maximum level.
        string tColor = "#ffffff";
        if (mis == null)
        {
            return null;
        }
        // The nine goal strings are loaded once per component and reused on later calls.
        if (!_t_goal_detail_initFlag)
        {
            _t_goal_detail_initFlag = true;
            t_goal_detail_talk = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_talk");
            t_goal_detail_microclient = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_microclient");
            t_goal_detail_itemUse = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_itemUse");
            t_goal_detail_aQuse = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_aQuse");
            t_goal_detail_kill = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_kill");
            t_goal_detail_kill_total = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_kill_total");
            t_goal_detail_Worldkill = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_Worldkill");
            t_goal_detail_jionClan = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_jionClan");
            t_goal_detail_enterLvl = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_enterLvl");
        }
        int _mtpid = (int)mis["id"];
        string tStr = string.Empty;
        string str = string.Empty;
        bool complete = true;
        uint _ncnt;
        uint _ccnt = 0;
        int _numCnt = 0;
        // Progress data of the accepted mission. The kill and PK branches read it only when it and
        // its "data" node exist and isaccept is true.
        Cross.Variant _misAccept = GameDataManager.missionData.get_accept_mis_info((uint)mis["id"]);
        string _misgoalTemp = string.Empty;
        bool isTaked = false;
        string notices = string.Empty;
        string _newline = "\n";
        MissionData missData = GameDataManager.missionData;
        Cross.Variant cusMis = mis["accept"];
        Cross.Variant tGoal = new Cross.Variant();
        RoleInfo data = self;

        {
            // A "carr_goal" table keyed by the player's carr overrides "goal". If the table exists
            // but lacks this carr, tGoal stays an empty Variant and no goals are listed.
            if (mis.ContainsKey("carr_goal"))
            {
                Cross.Variant temp = mis["carr_goal"];
                int _c = self.carr;
                if (temp.ContainsKey(_c))
                {
                    tGoal = temp[_c];
                }
            }
            else
            {
                tGoal = mis["goal"];
            }
        }
        // Same book selection as getMissionContent, with the same last-id fallback; complete turns
        // false while the book's level is below its maximum.
        if (cusMis.ContainsKey("skill_book_chk"))
        {
            string[] _skillBooksId = LoadConfigManager.clientGeneralConfig.getBookListCampId(1, data.carr, (int)data.camp);
            string _bkid = string.Empty;
            Cross.Variant _skillConfigVariant = new Cross.Variant();
            foreach (string _skillId in _skillBooksId)
            {
                _bkid = _skillId;
                _skillConfigVariant = LoadConfigManager.svrSkillConfig.get_book_conf(int.Parse(_bkid));
                if (_skillConfigVariant == null)
                {
                    continue;
                }
                if (_skillConfigVariant["carr_lvl"] == cusMis["skill_book_chk"][0]["carrlvl"])
                {
                    break;
                }
            }
            uint _bkid_res = uint.Parse(_bkid);
            System.Collections.Generic.Dictionary<uint, skillbooks> _books = GameDataManager.skillData.get_book_list();
            uint _now_lvl = 0;
            if (_books != null && _books.ContainsKey(_bkid_res))
            {
                _now_lvl = _books[_bkid_res].bk_lvl;
            }
            uint _simu_num = (uint)(_skillConfigVariant["bk_lvl"].Length - 1);
            if (_now_lvl < _simu_num)
            {
                complete = false;
            }

        }

        int _killCnt = 0;
        int absnum = 100;
        int _needCnt = 0;
        {//怪物
            // PK goals read the accepted progress "kp", count as met once the mission is complete,
            // and otherwise start at 0. These lines get no leading space, so setMisDesc indents
            // rather than numbers them.
            if (tGoal.ContainsKey("kp"))//玩家PK次数
            {
                for (int j = 0; j < tGoal["kp"]._dct.Count; j++)
                {
                    Cross.Variant _tcv = tGoal["kp"]._dct[j];
                    uint _kpNow = 0;
                    uint _kpNeed = (uint)_tcv["cnt"];
                    if (_misAccept != null && _misAccept["data"] != null && isaccept != false)
                    {
                        _kpNow = (uint)_misAccept["data"]["kp"];
                    }
                    else if (missData.is_mis_has_complete((uint)mis["id"]))
                    {
                        _kpNow = _kpNeed;
                    }

                    string tmp = SystemManager.database.GetLanguagePark("transfer", "pkinfo");
                    _misgoalTemp = "[e5dec6]" + tmp + "[-]";
                    if (_kpNow < _kpNeed)
                    {
                        complete = false;
                        _misgoalTemp += "[e64c2e]" + _kpNow + "/" + _kpNeed + "[-]";
                    }
                    else
                    {
                        _misgoalTemp += "[00ff00]" + _kpNow + "/" + _kpNeed + "[-]";
                    }

                    _misDatas.Add(_misgoalTemp + _newline);
                }
            }

            {//击杀怪物
                // One line per monster goal; a goal whose monster config is missing adds no line
                // and marks the mission incomplete.
                if (tGoal.ContainsKey("kilmon"))
                {
                    Cross.Variant _kilmon = tGoal["kilmon"];
                    for (_ncnt = 0; _ncnt < _kilmon.Length; _ncnt++)
                    {
                        _misgoalTemp = string.Empty;
                        Cross.Variant _tVar = _kilmon[(int)_ncnt];
                        Cross.Variant monConfig = LoadConfigManager.svrMonsterConfig.get_monster_data((uint)_tVar["monid"]);
                        if (monConfig == null)
                        {
                            complete = false;
                        }
                        else
                        {
                            _killCnt = 0;
                            absnum = 100;
                            // absnum is always 100 here, so _needCnt equals the configured cnt.
                            _needCnt = _tVar["cnt"]._int * absnum / 100;
                            if (_misAccept != null && _misAccept["data"] != null && isaccept != false)
                            {
                                Cross.Variant com_goal = _misAccept["data"]["km"];
                                for (int i = 0; com_goal != null && i < com_goal.Length; i++)
                                {
                                    Cross.Variant goal = com_goal[i];
                                    if (goal["monid"]._int == _tVar["monid"]._int)
                                    {
                                        _killCnt = (int)goal["cnt"];
                                        break;
                                    }
                                }
                            }
                            else if (missData.is_mis_has_complete((uint)mis["id"]))
                            {
                                _killCnt = _needCnt;
                            }
                            // The shown count is capped at the need: 12 kills against 10 show as
                            // "10/10".
                            if (_killCnt > _needCnt)
                            {
                                _killCnt = _needCnt;
                            }
                            if (_killCnt < _needCnt)
                            {
                                complete = false;
                            }
                            string _goalDetail = _killCnt.ToString() + "/" + _needCnt;

                            string _extand = "mon_" + (string)_tVar["monid"] + "_";//这个任务之前肯定拾取过该物品
                            if (!_tVar.ContainsKey("pos"))
                            {
                                _extand += "0" + "_" + "0" + "_" + "0";
                            }
                            else
                            {
                                _extand += (string)_tVar["pos"][0]["mpid"] + "_" + (string)_tVar["pos"][0]["x"] + "_" + (string)_tVar["pos"][0]["y"];
                            }

                            if (_tVar.ContainsKey("level_id"))
                            {
                                _extand += "_" + (string)_tVar["level_id"];
                            }
                            else
                            {
                                _extand += "_" + "0";
                            }
                            _extand += "_" + (string)mis["id"];

                            string monName = string.Empty;
                            if (_tVar.ContainsKey("name"))
                            {
                                monName = SystemManager.database.GetLanguagePark("monName", (string)_tVar["name"]);
                            }
                            else
                            {
                                monName = SystemManager.database.GetLanguagePark("monName", (string)monConfig["name"]);
                            }
                            _misgoalTemp += "";
                            string tmp;
                            tmp = SystemManager.database.GetLanguagePark("transfer", "killmon");
                            // An unfinished goal links to the mission's configured action when
                            // GetMisAction returns one, or to "AutoMis_" plus the id otherwise. A
                            // finished goal always uses the AutoMis link, in green.
                            if (_killCnt != _needCnt)
                            {
                                isTaked = false;
                                Cross.Variant action = LoadConfigManager.clientGeneralConfig.GetMisAction((int)mis["id"]);
                                if (action != null)
                                {
                                    _misgoalTemp += "[e5dec6]" + tmp + "[-]" + "[e64c2e][u][url=" + (string)action["act"] + "]" + monName + "[/url][/u]" + "[-]";
                                }
                                else
                                {
                                    _misgoalTemp += "[e5dec6]" + tmp + "[-]" + "[e64c2e][u][url=AutoMis_" + (string)mis["id"] + "]" + monName + "[/url][/u]" + "[-]";
                                }
                            }
                            else
                            {
                                isTaked = true;
                                _misgoalTemp += "[e5dec6]" + tmp + "[-]" + "[00ff00][u][url=AutoMis_" + (string)mis["id"] + "]" + monName + "[/url][/u]" + "[-]";
                            }

                            tmp = "[e5dec6]" + _goalDetail + "[-]";
                            _misgoalTemp += tmp;

                            _misgoalTemp = _misgoalTemp + PlayerManager.Instance.mission.get_Goal_trans_event((uint)_mtpid, "onMissTrackClick", "fly_1") + "\n";

                            // Only the first goal in the list gets a leading space, so setMisDesc
                            // gives the group one number and indents the rest.
                            if (_ncnt == 0)
                            {
                                _misgoalTemp = " " + _misgoalTemp;
                            }
                            _misDatas.Add(_misgoalTemp);
                            _misgoalTemp = string.Empty;
                        }
                    }
                }

                // Item goals compare the bag count of tpid with cnt, in the same pattern as kills.
                if (tGoal.ContainsKey("colitm"))
                {//道具
                    Cross.Variant _colitm = tGoal["colitm"];
                    for (_ncnt = 0; _ncnt < _colitm.Length; _ncnt++)
                    {
                        _misgoalTemp = string.Empty;
                        Cross.Variant _tVar = _colitm[(Cross.Variant)_ncnt];
                        Cross.Variant itmConfig = LoadConfigManager.svrItemConfig.get_item_conf((uint)_tVar["tpid"]);
                        if (itmConfig == null)
                        {
                            complete = false;
                        }
                        else
                        {
                            // The bag is counted only when isaccept is true; _ccnt is declared
                            // outside the loop and starts at 0.
                            if (isaccept)
                            {
                                _ccnt = (uint)PlayerManager.bagPacks.GetItemCount((int)_tVar["tpid"]);
                            }

                            if (_ccnt < (uint)_tVar["cnt"])
                            {
                                complete = false;
                            }
                            // The shown count is capped at the required count, so a surplus still
                            // reads as cnt/cnt.
                            if (_ccnt > (uint)_tVar["cnt"])
                            {
                                _ccnt = (uint)_tVar["cnt"];
                            }

                            string _goalDetail = _ccnt.ToString() + "/" + (string)_tVar["cnt"];
                            string goal;
                            goal = string.Empty;

                            tStr = SystemManager.database.GetLanguagePark("itemname", (string)itmConfig["conf"]["id"]);

                            string tmp;
                            tmp = SystemManager.database.GetLanguagePark("transfer", "getitem");
                            if (_ccnt != (uint)_tVar["cnt"])
                            {
                                isTaked = false;
                                _misgoalTemp = "[e64c2e][u][url=AutoMis_" + (string)mis["id"] + "]" + tmp + tStr + "[/url][/u]" + "[-]";
                            }
                            else
                            {
                                isTaked = true;
                                _misgoalTemp = "[00ff00][u][url=AutoMis_" + (string)mis["id"] + "]" + tmp + tStr + "[/url][/u]" + "[-]";
                            }

                            tmp = "[e5dec6]" + ": " + _goalDetail + "[-]";
                            _misgoalTemp += tmp;

                            // The NPC travel event is added only for goals that have an npcid and
                            // neither level_id nor pos.
                            if (!_tVar.ContainsKey("level_id"))
                            {
                                if (!_tVar.ContainsKey("pos"))
                                {
                                    if (_tVar.ContainsKey("npcid"))
                                    {
                                        _misgoalTemp += PlayerManager.Instance.mission.get_npc_trans_event((uint)_tVar["npcid"], 0, "onMissTrackClick", "fly");
                                    }
                                }
                            }
                            if (_ncnt == 0)
                            {
                                _misgoalTemp = " " + _misgoalTemp;
                            }
                            _misDatas.Add(_misgoalTemp + _newline);
                            _misgoalTemp = string.Empty;
                        }

                    }
                }

                if (notices != string.Empty)
                {
                    str += notices;
                }
                // "str" is empty unless notices is set; the visible text reaches the screen
                // through _misDatas, not through this value.
                Cross.Variant result = new Cross.Variant();
                result["str"] = str;
                result["complete"] = complete;
                return result;
            }
        }
    }

    /// <summary>
    /// 开始转职任务
    /// </summary>
    public void TransferButton()
    {
        // Sends the transfer request through playerFunData and plays the named sound; this panel
        // does not refresh here.
        GameDataManager.playerFunData.transfer();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
}

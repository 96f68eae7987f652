/*
 * Maps skills onto six slots (index 0 for the basic attack, then 1 to 5) and fires them through
 * the player's skill manager. A skill lands on the slot named by its template's skillPos, and
 * slots 4 and 5 keep their current skill unless isSetCloak is set. In titan mode _normalModeSkills
 * holds each slot's regular skill while the buttons carry titan skills, and ChangeSkillPadMode
 * swaps them back. GetQuickBarArr reads that array during titan mode, so saves keep the regular
 * layout. SetSkillBtn, RemoveSkill and ChangeSkillPadMode rebuild the auto-fight list.
 */
using System.Collections;
using System.Collections.Generic;
using Cross;
using UnityEngine;

/// <summary>
/// 主界面的技能区（快捷栏）：普攻按钮和 1~5 号技能位。技能放在哪个技能位由 SkillTemplate.skillPos 决定；
/// 4 号位是披风（怒气）技能、5 号位是流光/辅助技能，这两个位可以换技能（玩家选的由 isSetCloak 标明）。
/// 点按钮时用主角的 SkillMgr 放技能；变身泰坦时整个技能区换成泰坦技能，变回后恢复。
/// </summary>
public class PlayerSkillUseController : MonoBehaviour
{
    private static PlayerSkillUseController _instance;

    public static PlayerSkillUseController Instance
    {
        get { return _instance; }
    }

    /// <summary>快捷栏条目的链接类型：技能</summary>
    public const uint QUICKBAR_LINK_SKILL = 1;

    public SkillBtnContainer normalbutton = new SkillBtnContainer();
    public SkillBtnContainer skillbutton1 = new SkillBtnContainer();
    public SkillBtnContainer skillbutton2 = new SkillBtnContainer();
    public SkillBtnContainer skillbutton3 = new SkillBtnContainer();
    public SkillBtnContainer skillbutton4 = new SkillBtnContainer();
    public SkillBtnContainer skillbutton5 = new SkillBtnContainer();

    /// <summary>新学会的技能从这里飞到它的技能位</summary>
    public UISprite flySkillIcon;
    public float flyTime = 0.5f;
    /// <summary>泰坦变身的剩余时间</summary>
    public UILabel taitanTimeLab;

    /// <summary>为 true 时下一次 AddSkill 替换 4/5 号位上已有的技能（玩家自己选的技能）</summary>
    public bool isSetCloak;

    private bool _isTaitanMode;
    /// <summary>
    /// Zero means the current rank gives no rage skill. OnClickAngrySkill then refuses to toggle.
    /// </summary>
    private int _angrySkillId;
    /// <summary>
    /// Indexed by slot index 0 to 5, the same order as _allButtons. It holds regular skills while
    /// in titan mode, and 0 means empty.
    /// </summary>
    private readonly int[] _normalModeSkills = new int[6];
    private readonly List<SkillBtnContainer> _autoFightSkilList = new List<SkillBtnContainer>();
    private Vector3 _flyStartPos;
    private Coroutine _taitanTimer;
    /// <summary>
    /// One accumulated drag delta shared by both swipe bindings, reset at each drag start.
    /// </summary>
    private Vector2 _swipeDelta;

    /// <summary>当前技能区是泰坦技能</summary>
    public bool IsCurSkillPadTaitanMode
    {
        get { return _isTaitanMode; }
    }

    /// <summary>自动战斗按顺序尝试的技能位（1、2、3、5 号位上可自动放的技能）</summary>
    public List<SkillBtnContainer> autoFightSkilList
    {
        get { return _autoFightSkilList; }
    }

    void Awake()
    {
        _instance = this;
        SkillBtnContainer[] btns = _allButtons();
        for (int i = 0; i < btns.Length; i++)
        {
            // A slot's index is its position in _allButtons, so it matches GetSkillBtn,
            // _normalModeSkills and the saved quickbar position.
            btns[i].index = i;
            btns[i].Clear();
        }
        // Swipe handling is wired only for slots whose skillGo exists at Awake.
        _bindSwipeOut(skillbutton4, OnButton4SwipeOut);
        _bindSwipeOut(skillbutton5, OnButton5SwipeOut);
        if (flySkillIcon != null)
        {
            // The start position is recorded once, and every flight begins from it.
            _flyStartPos = flySkillIcon.transform.position;
            flySkillIcon.gameObject.SetActive(false);
        }
        if (taitanTimeLab != null)
        {
            taitanTimeLab.gameObject.SetActive(false);
        }
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    private SkillBtnContainer[] _allButtons()
    {
        // This order defines slot indices. Reordering it would shift skillPos mapping,
        // _normalModeSkills and saved positions.
        return new SkillBtnContainer[] { normalbutton, skillbutton1, skillbutton2, skillbutton3, skillbutton4, skillbutton5 };
    }

    /// <summary>技能位 index 的按钮（0 普攻，1~5），没有时为 null</summary>
    public SkillBtnContainer GetSkillBtn(int index)
    {
        SkillBtnContainer[] btns = _allButtons();
        if (index < 0 || index >= btns.Length)
        {
            return null;
        }
        return btns[index];
    }

    #region 放技能

    /// <summary>普通攻击</summary>
    public void NormalAttack()
    {
        // A basic attack on an empty slot first falls back to the job's default basic skill.
        if (normalbutton.skillId <= 0 && PlayerManager.characterInfo != null)
        {
            SetNormalSkil(LoadConfigManager.clientGeneralConfig.GetCurCarrDefaultNSkill(PlayerManager.characterInfo.carr), 0);
        }
        _useSkillBtn(normalbutton);
    }

    public void OnButton1Down()
    {
        _useSkillBtn(skillbutton1);
    }

    public void OnButton2Down()
    {
        _useSkillBtn(skillbutton2);
    }

    public void OnButton3Down()
    {
        _useSkillBtn(skillbutton3);
    }

    /// <summary>4 号位（披风技能）松手：原地松手（dir 为 0）放技能，划出去则打开换技能框</summary>
    public void OnButton4SwipeOut(int dir)
    {
        if (dir == 0)
        {
            _useSkillBtn(skillbutton4);
        }
        else if (PlayerManager.Instance != null)
        {
            PlayerManager.Instance._shortcutBtnEventBack("showUI", 4, skillbutton4.index);
        }
    }

    /// <summary>5 号位（流光/辅助技能）松手：原地松手（dir 为 0）放技能，划出去则打开换技能框</summary>
    public void OnButton5SwipeOut(int dir)
    {
        if (dir == 0)
        {
            _useSkillBtn(skillbutton5);
        }
        else if (PlayerManager.Instance != null)
        {
            PlayerManager.Instance._shortcutBtnEventBack("showUI", 3, skillbutton5.index);
        }
    }

    /// <summary>按住技能位划出按钮：按划的方向（1 上、2 下、3 左、4 右）交给 swipeOut（原地松手是按钮的点击）</summary>
    private void _bindSwipeOut(SkillBtnContainer btn, System.Action<int> swipeOut)
    {
        if (btn.skillGo == null)
        {
            return;
        }
        UIEventListener lis = UIEventListener.Get(btn.skillGo);
        lis.onDragStart = delegate(GameObject go) { _swipeDelta = Vector2.zero; };
        lis.onDrag = delegate(GameObject go, Vector2 delta) { _swipeDelta += delta; };
        lis.onDragOut = delegate(GameObject go)
        {
            // The dominant axis picks the direction, and ties go to the vertical. For example,
            // delta (-30, 10) gives 3 (left) and (5, 40) gives 1 (up).
            swipeOut(Mathf.Abs(_swipeDelta.x) > Mathf.Abs(_swipeDelta.y) ? (_swipeDelta.x < 0 ? 3 : 4) : (_swipeDelta.y < 0 ? 2 : 1));
        };
    }

    /// <summary>怒气技能开关：开着时每次放技能都连带放爵位的怒气技能</summary>
    public void OnClickAngrySkill()
    {
        if (_angrySkillId <= 0 || PlayerManager.characterInfo == null)
        {
            return;
        }
        PlayerManager.characterInfo.isUsingAngrySkill = !PlayerManager.characterInfo.isUsingAngrySkill;
    }

    private int _useSkillBtn(SkillBtnContainer btn)
    {
        // Returns 1 for an empty or locked slot, or when there is no usable player. Otherwise it
        // returns whatever UseSkill returns.
        if (btn == null || btn.skillId <= 0 || btn.skillbtnState == SKillBtnState.Locked)
        {
            return 1;
        }
        if (GUIManager.CutscenePad != null)
        {
            // The cutscene pad is told about the click before the player check, so it sees the
            // click even without a player.
            GUIManager.CutscenePad.OnClickSkill(btn.index);
        }
        PlayController player = PlayController.Instance;
        if (player == null || player.components == null || player.components.skillmgr == null)
        {
            return 1;
        }
        return player.components.skillmgr.UseSkill(btn.skillId);
    }

    /// <summary>放了技能 skillID：它在 5 号位上时，5 号位的标签显示它的名字</summary>
    public void SkillFiveLab(int skillID)
    {
        // Only a skill currently sitting in slot 5 changes that slot's label.
        if (skillbutton5.skillLab == null || skillbutton5.skillId != skillID)
        {
            return;
        }
        skillbutton5.skillLab.text = SystemManager.database.GetLanguagePark("skillName", skillID.ToString());
    }

    #endregion

    #region 技能位上的技能

    /// <summary>普攻按钮放上技能 skid</summary>
    public void SetNormalSkil(int skid, int lvl)
    {
        if (skid <= 0)
        {
            return;
        }
        // In titan mode a regular basic skill is only stored for later and the button stays
        // unchanged.
        if (_isTaitanMode && !_isTaitanSkill(skid))
        {
            _normalModeSkills[normalbutton.index] = skid;
            return;
        }
        normalbutton.SetSkill(skid);
    }

    /// <summary>把技能放到它的技能位上；4/5 号位已有别的技能时，只有玩家自己选的（isSetCloak）才替换</summary>
    public void AddSkill(int skillid, int type, bool isfromadd = false)
    {
        if (SystemManager.database == null)
        {
            return;
        }
        SkillTemplate sk = SystemManager.database.GetSkill(skillid);
        if (sk == null)
        {
            return;
        }
        // A skillPos outside 0 to 5 returns null, so that skill is ignored.
        SkillBtnContainer btn = GetSkillBtn(sk.skillPos);
        if (btn == null)
        {
            return;
        }
        if (btn == normalbutton)
        {
            SetNormalSkil(skillid, 0);
            return;
        }
        // For example, if slot 4 holds 101 and 102 arrives with isSetCloak false, 101 stays.
        // Re-adding the same id passes through. The flag is cleared after one placement, so it
        // covers a single AddSkill.
        if ((btn == skillbutton4 || btn == skillbutton5) && btn.skillId > 0 && btn.skillId != skillid && !isSetCloak)
        {
            return;
        }
        isSetCloak = false;
        SetSkillBtn(btn, skillid, isfromadd);
    }

    /// <summary>技能位 skillcontainer 放上技能 skillid（泰坦模式下普通技能只记下，变回时再放上）</summary>
    private void SetSkillBtn(SkillBtnContainer skillcontainer, int skillid, bool isfromadd)
    {
        // Only titan skills reach the buttons in titan mode. Regular ones wait in the array until
        // ChangeSkillPadMode(false).
        if (_isTaitanMode && !_isTaitanSkill(skillid))
        {
            _normalModeSkills[skillcontainer.index] = skillid;
            return;
        }
        skillcontainer.SetSkill(skillid);
        if (isfromadd && SkillCdController.Instance != null)
        {
            // Only placements flagged as new ask SkillCdController to reset that slot's cooldown.
            SkillCdController.Instance.ResetSkillCd(skillcontainer.index);
        }
        _refreshAutoFightList();
    }

    /// <summary>技能 skid 从技能区拿掉</summary>
    public void RemoveSkill(uint skid)
    {
        SkillBtnContainer[] btns = _allButtons();
        // Both the visible button and the stored regular skill are checked, so removal holds in
        // either mode and clears every slot holding that id.
        for (int i = 0; i < btns.Length; i++)
        {
            if (btns[i].skillId == (int)skid)
            {
                btns[i].Clear();
            }
            if (_normalModeSkills[i] == (int)skid)
            {
                _normalModeSkills[i] = 0;
            }
        }
        _refreshAutoFightList();
    }

    /// <summary>技能书的技能放到各自的技能位上（没学会的不放）</summary>
    public void SetBookSkillBar(List<skillsInfo> books, bool isFromAdd = false)
    {
        if (books == null)
        {
            return;
        }
        for (int i = 0; i < books.Count; i++)
        {
            // Entries with level 0 are unlearned and not placed. Each learned one still goes
            // through the slot 4 and 5 rule in AddSkill.
            if (books[i] != null && books[i].sklvl > 0)
            {
                AddSkill((int)books[i].skid, 2, isFromAdd);
            }
        }
    }

    /// <summary>新学会的技能：图标飞到它的技能位后放上去，并保存快捷栏</summary>
    public void FlyNewSkill(uint skid)
    {
        SkillTemplate sk = SystemManager.database == null ? null : SystemManager.database.GetSkill((int)skid);
        if (sk == null)
        {
            return;
        }
        SkillBtnContainer btn = GetSkillBtn(sk.skillPos);
        // Falls back to immediate placement when there is no icon or target slot, or when this
        // object is inactive and a coroutine could not run.
        if (flySkillIcon == null || btn == null || btn.skillGo == null || !gameObject.activeInHierarchy)
        {
            _landNewSkill((int)skid);
            return;
        }
        StartCoroutine(_flySkill((int)skid, btn));
    }

    private IEnumerator _flySkill(int skid, SkillBtnContainer btn)
    {
        string iconName = LoadConfigManager.svrSkillConfig.GetSkillIconName(skid);
        if (GUIManager.Instance != null)
        {
            GUIManager.Instance._LoadTexture(iconName, flySkillIcon);
        }
        else
        {
            flySkillIcon.spriteName = iconName;
        }
        Transform fly = flySkillIcon.transform;
        // The target position is read once, so a slot that moves during the flight is not
        // followed.
        Vector3 to = btn.skillGo.transform.position;
        fly.position = _flyStartPos;
        flySkillIcon.gameObject.SetActive(true);
        float t = 0f;
        while (t < flyTime)
        {
            t += Time.deltaTime;
            // The flyTime guard avoids dividing by zero. For example, with flyTime 0.5 and t 0.25,
            // the icon is halfway.
            fly.position = Vector3.Lerp(_flyStartPos, to, flyTime > 0f ? Mathf.Clamp01(t / flyTime) : 1f);
            yield return null;
        }
        flySkillIcon.gameObject.SetActive(false);
        fly.position = _flyStartPos;
        _landNewSkill(skid);
    }

    private void _landNewSkill(int skid)
    {
        // Goes through AddSkill with isfromadd true, so the slot 4 and 5 protection still applies
        // and the cooldown is reset before the quickbar is saved.
        AddSkill(skid, 0, true);
        if (PlayerManager.Instance != null)
        {
            PlayerManager.Instance.SaveQuickbar();
        }
    }

    /// <summary>技能位上技能的信息（给提示用）；空的技能位给出本职业将放在这里的技能（未学会）</summary>
    public skillsInfo getSkillInfo(SkillBtnContainer skill)
    {
        if (skill == null)
        {
            return null;
        }
        // An empty slot reports the first attack skill of the job whose skillPos equals the slot
        // index, or 0 if there is none.
        int id = skill.skillId > 0 ? skill.skillId : _carrSkillForPos(skill.index);
        skillsInfo info = new skillsInfo();
        info.skid = (uint)id;
        skillsInfo learned = GameDataManager.skillData != null ? GameDataManager.skillData.GetSkillData((uint)id) : null;
        if (learned != null)
        {
            info.sklvl = learned.sklvl;
            info.bkid = learned.bkid;
            info.bk_lvl = learned.bk_lvl;
            info.idx = learned.idx;
        }
        // An unlearned skill reports level 0, so islearn is false.
        info.islearn = info.sklvl > 0;
        return info;
    }

    private int _carrSkillForPos(int pos)
    {
        if (PlayerManager.characterInfo == null || SystemManager.database == null)
        {
            return 0;
        }
        List<int> ids = LoadConfigManager.clientGeneralConfig.GetAttackSKill(PlayerManager.characterInfo.carr, int.MaxValue);
        for (int i = 0; i < ids.Count; i++)
        {
            SkillTemplate st = SystemManager.database.GetSkill(ids[i]);
            if (st != null && st.skillPos == pos)
            {
                return ids[i];
            }
        }
        return 0;
    }

    /// <summary>快捷栏（1~5 号位上的技能），存到服务器用</summary>
    public List<msg_quickbar> GetQuickBarArr()
    {
        List<msg_quickbar> arr = new List<msg_quickbar>();
        SkillBtnContainer[] btns = _allButtons();
        // Starting at 1 means the basic attack is never saved. pos is the slot index, and both id
        // and tpid carry the skill id.
        for (int i = 1; i < btns.Length; i++)
        {
            // During titan mode the stored regular layout is saved, not the titan buttons.
            int id = _isTaitanMode ? _normalModeSkills[i] : btns[i].skillId;
            if (id <= 0)
            {
                continue;
            }
            msg_quickbar bar = new msg_quickbar();
            bar.pos = (uint)i;
            bar.linktp = QUICKBAR_LINK_SKILL;
            bar.id = (uint)id;
            bar.tpid = (uint)id;
            arr.Add(bar);
        }
        return arr;
    }

    private void _refreshAutoFightList()
    {
        _autoFightSkilList.Clear();
        SkillBtnContainer[] btns = new SkillBtnContainer[] { skillbutton1, skillbutton2, skillbutton3, skillbutton5 };
        for (int i = 0; i < btns.Length; i++)
        {
            if (btns[i].skillId <= 0)
            {
                continue;
            }
            // Skills marked manual are left for the player and never auto-cast.
            if (GameDataManager.skillData != null && GameDataManager.skillData.IsManualSkill((uint)btns[i].skillId))
            {
                continue;
            }
            _autoFightSkilList.Add(btns[i]);
        }
    }

    #endregion

    #region 怒气、泰坦

    /// <summary>爵位变了：取当前爵位的怒气技能，有则解锁怒气技能的显示</summary>
    public void InitialAngrySKill()
    {
        if (PlayerManager.characterInfo == null)
        {
            return;
        }
        // The rage skill comes from rank and job. When there is none, the rage toggle is switched
        // off.
        _angrySkillId = (int)LoadConfigManager.svrGeneralConfig.GetNobilityRageByPinfo(PlayerManager.characterInfo.noblv, (uint)PlayerManager.characterInfo.carr);
        if (_angrySkillId <= 0)
        {
            PlayerManager.characterInfo.isUsingAngrySkill = false;
            return;
        }
        if (AngrySKillInfo.Instance != null)
        {
            AngrySKillInfo.Instance.LockImgSystem(true);
        }
    }

    /// <summary>切换技能区：true 换成泰坦技能（先记下并清空现有技能），false 恢复原来的技能</summary>
    public void ChangeSkillPadMode(bool isTaitan)
    {
        SkillBtnContainer[] btns = _allButtons();
        if (isTaitan)
        {
            // Calling with true again does not overwrite the stored skills with the now-empty
            // buttons.
            if (!_isTaitanMode)
            {
                for (int i = 0; i < btns.Length; i++)
                {
                    _normalModeSkills[i] = btns[i].skillId;
                    btns[i].Clear();
                }
            }
            _isTaitanMode = true;
        }
        else
        {
            if (_isTaitanMode)
            {
                _isTaitanMode = false;
                // The stored entries are zeroed after restoring, so a later titan phase starts
                // clean.
                for (int i = 0; i < btns.Length; i++)
                {
                    btns[i].Clear();
                    if (_normalModeSkills[i] > 0)
                    {
                        btns[i].SetSkill(_normalModeSkills[i]);
                    }
                    _normalModeSkills[i] = 0;
                }
            }
            // The timer is stopped on every switch back, even if titan mode was not active.
            _stopTaitanTimer();
        }
        _refreshAutoFightList();
    }

    /// <summary>开始显示泰坦变身的剩余时间（变身状态的结束时间）</summary>
    public void StarTaitanTimer()
    {
        _stopTaitanTimer();
        // The end time, in seconds, comes from the first state whose desc has a "taitan" key and a
        // positive end_tm. Zero means no timer.
        int endTm = _taitanStateEndTm();
        if (endTm <= 0 || taitanTimeLab == null || !gameObject.activeInHierarchy)
        {
            return;
        }
        taitanTimeLab.gameObject.SetActive(true);
        _taitanTimer = StartCoroutine(_taitanCountDown(endTm));
    }

    private int _taitanStateEndTm()
    {
        if (PlayerManager.characterInfo == null)
        {
            return 0;
        }
        List<msg_state_par> states = PlayerManager.characterInfo._selfStates;
        for (int i = 0; i < states.Count; i++)
        {
            if (states[i].desc != null && states[i].desc.ContainsKey("taitan") && states[i].end_tm > 0)
            {
                return states[i].end_tm;
            }
        }
        return 0;
    }

    private IEnumerator _taitanCountDown(int endTm)
    {
        while (_isTaitanMode)
        {
            // The server time in milliseconds is turned into seconds. For example, endTm 1000 and
            // 995500 ms leave 5. The loop ends when time runs out or titan mode is left.
            long left = endTm - NetSocket.Connection.cur_server_tm / 1000;
            if (left <= 0)
            {
                break;
            }
            taitanTimeLab.text = left.ToString();
            yield return new WaitForSeconds(1f);
        }
        taitanTimeLab.text = string.Empty;
        taitanTimeLab.gameObject.SetActive(false);
        _taitanTimer = null;
    }

    private void _stopTaitanTimer()
    {
        if (_taitanTimer != null)
        {
            StopCoroutine(_taitanTimer);
            _taitanTimer = null;
        }
        if (taitanTimeLab != null)
        {
            taitanTimeLab.text = string.Empty;
            taitanTimeLab.gameObject.SetActive(false);
        }
    }

    private bool _isTaitanSkill(int skillid)
    {
        if (PlayerManager.characterInfo == null)
        {
            return false;
        }
        int[] skills = LoadConfigManager.clientGeneralConfig.GetNobilitySkillID(PlayerManager.characterInfo.noblv, (uint)PlayerManager.characterInfo.carr);
        // A titan skill is any id in the rank-and-job skill list for the current character.
        return System.Array.IndexOf(skills, skillid) >= 0;
    }

    #endregion
}

/*
 * Holds the player's skill state and keeps it in step with the server replies registered in the
 * constructor. Base skills live in _skill_list, while equipment and stone level bonuses are kept
 * apart and folded into _all_skill_list by RefreshAllSkillList, which handlers call after changing
 * skills and before notifying PlayerManager and the skill panel. Book skills and books have their
 * own maps. Upgrade requests go through SendSkillUpMsg, which closes _isCanSendMsg so that further
 * requests are dropped until decCost or a learned skill reopens it. Lookups, cooldown stamping and
 * config-backed queries read these same maps.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Cross;
using NetSocket;
using NetSocket.Request;

public class SkillData
{
    /// <summary>
    /// Base skills by skid as the server sent them, without any bonus levels.
    /// </summary>
    protected Dictionary<uint, skillsInfo> _skill_list = new Dictionary<uint, skillsInfo>();
    /// <summary>
    /// A derived view rebuilt by RefreshAllSkillList. Entries without a bonus are the same objects
    /// as in _skill_list; bonused ones are shallow copies with a raised sklvl. It is null until the
    /// first rebuild.
    /// </summary>
    protected Dictionary<uint, skillsInfo> _all_skill_list;
    /// <summary>
    /// Skills with a book id, by skid. Entries are the same objects stored in _skill_list, so
    /// changes made through one map show in the other.
    /// </summary>
    protected Dictionary<uint, skillsInfo> _book_skill_list = new Dictionary<uint, skillsInfo>();
    protected Dictionary<uint, eqp_add_skill_lvl> _eqp_add_list = new Dictionary<uint, eqp_add_skill_lvl>();
    protected Dictionary<uint, stone_add_skill_lvl> _stone_add_list = new Dictionary<uint, stone_add_skill_lvl>();
    protected Dictionary<uint, skillbooks> _book_list = new Dictionary<uint, skillbooks>();
    /// <summary>
    /// Built lazily by GetCloakSkillInfo and cleared by RefreshAllSkillList and CleanSkill, so it
    /// is rebuilt after skill changes.
    /// </summary>
    private List<skillsInfo> cloakSkillList;
    /// <summary>
    /// Gate for SendSkillUpMsg. It is closed on send and reopened by decCost, by a learned skill,
    /// or through isCanSendMsg.
    /// </summary>
    private bool _isCanSendMsg = true;
    /// <summary>
    /// Loaded once from config on the first IsManualSkill call.
    /// </summary>
    private string[] _manualSkills;
    public SkillData()
    {
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_get_skill_info_res>(set_skill_list);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_skill_learn>(learn_skill);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_skexp_up_res>(decCost);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_skillup_res>(setUpSkill);
    }

    public bool isCanSendMsg
    {
        set { _isCanSendMsg = value; }
    }

    public bool isLearnSkill(int skid)
    {
        if (_skill_list.ContainsKey((uint)skid) && _skill_list[(uint)skid].sklvl != 0)
        {
            return true;
        }
        return false;
    }

    public Dictionary<uint, skillbooks> get_book_list()
    {
        return _book_list;
    }

    public Dictionary<uint, skillsInfo> get_skill_list()
    {
        return _skill_list;
    }
    public Dictionary<uint, skillsInfo> get_all_skill_list()
    {
        return _all_skill_list;
    }

    public uint get_book_lvl(uint bookid)
    {
        if (_book_list.Count > 0 && _book_list.ContainsKey(bookid) && _book_list[bookid] != null)
        {
            return _book_list[bookid].bk_lvl;
        }
        return 0;
    }

    public Dictionary<uint, skillsInfo> get_book_skill_list()
    {
        return _book_skill_list;
    }

    public Dictionary<uint, eqp_add_skill_lvl> get_eqp_add_skill_data()
    {
        return _eqp_add_list;
    }

    public Dictionary<uint, stone_add_skill_lvl> get_stone_add_skill_data()
    {
        return _stone_add_list;
    }

    public void CleanSkill() {
        if (_all_skill_list != null)
        {
            _all_skill_list.Clear();
        }
        _book_list.Clear();
        _skill_list.Clear();
        _book_skill_list.Clear();
        _eqp_add_list.Clear();
        _stone_add_list.Clear();
        cloakSkillList = null;


        // The maps are emptied before the full list is requested because set_skill_list only adds
        // and overwrites entries; without this it would keep skills the server no longer reports.
        c2s_get_skill_info data = new c2s_get_skill_info();
        NetworkManager.ClientHandle.Send(data);
    }

    public void set_skill_list(s2c_get_skill_info_res msgData)
    {
        if (msgData.skills != null)
        {
            for (int i = 0; i < msgData.skills.Count; i++)
            {
                skillsInfo info = msgData.skills[i];
                // Skills carrying a book id are also put in the book map with an idx from
                // GetBookSkillIdx. The same object goes into _skill_list, so it carries that idx
                // too.
                if (info.bkid != 0)
                {
                    _book_skill_list[info.skid] = info;
                    _book_skill_list[info.skid].idx = LoadConfigManager.clientGeneralConfig.GetBookSkillIdx((int)info.bkid,(int)info.skid);
                }
                _skill_list[info.skid] = info;
            }
        }

        if (msgData.books != null)
        {
            for(int i=0;i<msgData.books.Count;i++)
            {
                _book_list[msgData.books[i].bkid] = msgData.books[i];
            }
        }

        if (msgData.eqp_add_skill_lvl != null)
        {
            List<eqp_add_skill_lvl> add_list = msgData.eqp_add_skill_lvl;
            for (int i = 0; i < add_list.Count; i++)
            {
                eqp_add_skill_lvl ea_data = add_list[i];
                _eqp_add_list[ea_data.skid] = ea_data;
            }
        }

        if (msgData.stone_add_skill_lvl != null)
        {
            List<stone_add_skill_lvl> add_list = msgData.stone_add_skill_lvl;
            for (int i = 0; i< add_list.Count; i++)
            {
                stone_add_skill_lvl ea_data = add_list[i];
                _stone_add_list[ea_data.skid] = ea_data;
            }
        }

        // The derived list must be rebuilt before listeners read it. PlayerManager, the skill
        // panel and mission data are each notified only when present.
        RefreshAllSkillList();
        if (PlayerManager.Instance != null){
            PlayerManager.Instance.refreshSkillList(_all_skill_list, _book_list);
        }

        if (GUIManager.SkillPanel != null)
        {
            GUIManager.SkillPanel.refreshSkillList(_all_skill_list);
            GUIManager.SkillPanel.refreshBookList(_book_list);
            GUIManager.SkillPanel.setfunbarInfo();
            GUIManager.SkillPanel.showAllCnt();
        }

        if (GameDataManager.missionData != null) {
            GameDataManager.missionData.skillMisChange();
        }
    }

    public void RefreshSkillListAndSkillBtn()
    {

        RefreshAllSkillList();

        if (PlayerManager.Instance != null)
        {
            PlayerManager.Instance.refreshSkillList(_all_skill_list, _book_list);
        }
    }

    private static T ShallowCopy<T>(T src) where T : class
    {
        // object.MemberwiseClone is protected, so it is reached through reflection. The copy
        // shares reference fields with src, but setting a numeric field such as sklvl on the copy
        // leaves src unchanged.
        return (T)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(src, null);
    }

    private void RefreshAllSkillList()
    {
        // A fresh dictionary is built each time, so references obtained earlier from
        // get_all_skill_list keep pointing at the old one.
        _all_skill_list = new Dictionary<uint, skillsInfo>();
        cloakSkillList = null;
        var add_skill_list = get_eqpAndstone_add_skill_data();
        foreach (var one in _skill_list)
        {
            _all_skill_list[one.Key] = one.Value;
            if (add_skill_list.ContainsKey(one.Value.skid))
            {
                // Only skills with a nonzero sklvl get the bonus, and it is applied on a copy so
                // the base entry keeps its own level. Example: base sklvl 3 with a combined bonus
                // of 3 is stored as 6 here and stays 3 in _skill_list.
                if (one.Value.sklvl != 0)
                {
                    _all_skill_list[one.Value.skid] = ShallowCopy(one.Value);
                    _all_skill_list[one.Value.skid].sklvl = one.Value.sklvl + add_skill_list[one.Value.skid].sklvl;
                }
            }
        }
    }
    /// <summary>
    /// Performs the same rebuild as RefreshAllSkillList, except that cloakSkillList is kept.
    /// </summary>
    private void RefreshQgSkillList(uint id)
    {
        _all_skill_list = new Dictionary<uint, skillsInfo>();
        var add_skill_list = get_eqpAndstone_add_skill_data();
        foreach (var one in _skill_list)
        {
            _all_skill_list[one.Key] = one.Value;
            if (add_skill_list.ContainsKey(one.Value.skid))
            {
                if (one.Value.sklvl != 0)
                {
                    _all_skill_list[one.Value.skid] = ShallowCopy(one.Value);
                    _all_skill_list[one.Value.skid].sklvl = one.Value.sklvl + add_skill_list[one.Value.skid].sklvl;
                }
            }
        }
    }
    /// <summary>
    /// Combines equipment and stone bonuses per skid into one map of baseSkillInfo, built anew on
    /// each call.
    /// </summary>
    public Dictionary<uint, baseSkillInfo> get_eqpAndstone_add_skill_data()
    {
        Dictionary<uint, baseSkillInfo> current_skill_data = new Dictionary<uint, baseSkillInfo>();
        foreach (var one in _eqp_add_list)
        {
            // Add cannot meet a duplicate here, because set_skill_list keys _eqp_add_list by each
            // entry's own skid.
            current_skill_data.Add(one.Value.skid, one.Value);
        }
        foreach (var one in _stone_add_list)
        {
            if (current_skill_data.ContainsKey(one.Value.skid))
            {
                // When both sources boost a skill, the equipment record is copied before the stone
                // level is added, so _eqp_add_list keeps its own level. Example: equipment +1 and
                // stone +2 give 3.
                current_skill_data[one.Value.skid] = ShallowCopy(current_skill_data[one.Value.skid]);
                current_skill_data[one.Value.skid].sklvl += one.Value.sklvl;
            }
            else
            {
                current_skill_data.Add(one.Value.skid, one.Value);
            }
        }
        return current_skill_data;
    }

    public void learn_skill(s2c_skill_learn msgData)
    {
        // A positive delete_skid means removal. The skill leaves both maps, the derived list is
        // rebuilt and the player is told, and the method returns without reopening _isCanSendMsg.
        if (msgData.delete_skid > 0)
        {
            uint tempskid = msgData.delete_skid;
            if (_book_skill_list.ContainsKey(tempskid))
            {
                _book_skill_list.Remove(tempskid);
            }
            if (_skill_list.ContainsKey(tempskid))
            {
                _skill_list.Remove(tempskid);
            }

            RefreshAllSkillList();
            if (PlayerManager.Instance != null)
            {
                PlayerManager.Instance.RemoveSkill(tempskid);
            }
            return;
        }
        _isCanSendMsg = true;;
        // The server config for the skill decides, together with a positive bkid, whether the new
        // skill also goes into the book map.
        Variant data = LoadConfigManager.svrSkillConfig.get_skill_conf((int)msgData.skid);

        skillsInfo temp = new skillsInfo();
        temp.skid = msgData.skid;
        temp.sklvl = msgData.sklvl;
        temp.bkid = msgData.bkid;
        temp.bk_lvl = msgData.bk_lvl;
        temp.edu_id = msgData.edu_id;
        temp.spt = msgData.spt;//if image skill

        if (msgData.bkid > 0 && data["skill_type"]._int == Const.SKILL_TYPE_CHEATS)//magic_Book skill
        {
            _book_skill_list[msgData.skid] = temp;
            _book_skill_list[msgData.skid].idx = LoadConfigManager.clientGeneralConfig.GetBookSkillIdx((int)msgData.bkid, (int)msgData.skid);
        }

        _skill_list[msgData.skid] = temp;
        
        RefreshAllSkillList();

        // Unlike set_skill_list, these calls are not null-checked, so PlayerManager.Instance and
        // GUIManager.SkillPanel must exist when a skill is learned.
        PlayerManager.Instance.addNewSkill(msgData);
        GUIManager.SkillPanel.addNewSkill(msgData);
    }


    public void decCost(s2c_skexp_up_res msgData)
    {
        // This reply to the request sent by SendSkillUpMsg reopens the gate. It then subtracts
        // each positive reported cost from the character, passing the skexp and qexp costs as
        // negative deltas.
        _isCanSendMsg = true;

        if (msgData.gld_cost > 0)
        {
            PlayerManager.characterInfo.sub_gold(msgData.gld_cost);
        }

        if (msgData.skexp_cost > 0)
        {
            PlayerManager.characterInfo.on_skexp_change(-(int)msgData.skexp_cost);
        }

        if (msgData.qexp_cost > 0)
        {
            PlayerManager.characterInfo.on_qexp_change(-(int)msgData.qexp_cost);
        }

    }

    public List<skillsInfo> GetCloakSkillInfo()
    {
        // Built once from _skill_list, so it holds base entries without bonus levels. Skills whose
        // config is missing or has no skill_type are left out.
        if (cloakSkillList == null)
        {
            cloakSkillList = new List<skillsInfo>();
            foreach (uint id in _skill_list.Keys)
            {
                Variant skillCfg = LoadConfigManager.svrSkillConfig.get_skill_conf((int)(_skill_list[id].skid));
                if (skillCfg != null && skillCfg.ContainsKey("skill_type") && skillCfg["skill_type"]._int == Const.SKILL_TYPE_CLOAK)
                {
                    cloakSkillList.Add(_skill_list[id]);
                }
            }
        }
        return cloakSkillList;
    }

    public void setUpSkill(s2c_skillup_res msgData) {
        // A positive tp is a book upgrade, and only tp 1 is handled; other positive values do
        // nothing. When tp is not positive, bkid and skid both positive mean a book skill, and a
        // positive skid alone leads to the branch marked as qigong.
        if (msgData.tp > 0)
        {
            if (msgData.tp == 1)
            {
                // A book counts as new when no stored book has this bkid. The stored entry is
                // replaced either way.
                bool isFrist = true;
                foreach (skillbooks skillBook in _book_list.Values)
                {
                    if (skillBook.bkid == msgData.bkid)
                    {
                        isFrist = false;
                    }
                }

                skillbooks temp = new skillbooks();
                temp.bkid = msgData.bkid;
                temp.bk_lvl = msgData.bk_lvl;
                _book_list[msgData.bkid] = temp;

                if (isFrist)
                {
                    GUIManager.SkillPanel.addNewBook(msgData);
                }
                else
                {
                    GUIManager.SkillPanel.SetBookUpLvl(_book_list[msgData.bkid]);
                    GameManager.audioManager.PlayPeristSoundWithName("jm_ls_1", "jm_ls_1", false, true);
                }
            }
        }
        else if (msgData.bkid > 0 && msgData.skid > 0)//magic_Book skill
        {

            PlayerManager.Instance.OnSkilLvlUp(msgData);

            // The book skill is replaced by a new object holding only the fields set below.
            // Earlier values of other fields, such as edu_id, spt and cd, are not carried over.
            skillsInfo temp = new skillsInfo();
            temp.skid = msgData.skid;
            temp.sklvl = msgData.sklvl;
            temp.bkid = msgData.bkid;
            temp.bk_lvl = msgData.bk_lvl;
            temp.islearn = (msgData.sklvl == 0 ? false : true);
            _book_skill_list[msgData.skid] = temp;
            _book_skill_list[msgData.skid].idx = LoadConfigManager.clientGeneralConfig.GetBookSkillIdx((int)msgData.bkid, (int)msgData.skid);

            _skill_list[msgData.skid] = temp;
            RefreshAllSkillList();
            GUIManager.SkillPanel.setSkillUp(_skill_list[msgData.skid]);
            GameManager.audioManager.PlayPeristSoundWithName("jm_ls_1", "jm_ls_1", false, true);
        }
        else if (msgData.skid > 0) //magic_Qigong skill
        {
            // The skill must already be in _skill_list, since its level is changed in place. The
            // panel then gets the entry from the rebuilt list, which includes bonus levels.
            _skill_list[msgData.skid].sklvl = msgData.sklvl;

            RefreshQgSkillList(msgData.skid);
            GUIManager.SkillPanel.SetQiGongUpLvl(_all_skill_list[msgData.skid]);
            GUIManager.SkillPanel._skillprefabpanel.RefreshPanel(msgData.skid, msgData.sklvl);
            GameManager.audioManager.PlayPeristSoundWithName("jm_ls_1", "jm_ls_1", false, true);
        }
    }

    public void SendSkillUpMsg(uint skid, int tp = 0)
    {
        // While the gate is closed, further calls are dropped without sending anything.
        if (_isCanSendMsg)
        {
            _isCanSendMsg = false;
            c2s_skexp_up msgData = new c2s_skexp_up();
            // tp 0 sends the skill id alone, tp 2 sends the id as a book id, and any other tp
            // sends the skill id together with tp.
            if (tp == 0)
            {
                msgData.skid = (int)skid;
                NetworkManager.ClientHandle.Send(msgData);
            }
            else if (tp == 2)//books lvlup
            {
                msgData.bkid = (int)skid;
                msgData.tp = tp;
                NetworkManager.ClientHandle.Send(msgData);
            }
            else
            {
                msgData.skid = (int)skid;
                msgData.tp = tp;
                NetworkManager.ClientHandle.Send(msgData);
            }
        }

    }

    /// <summary>
    /// Searches book skills first, then _skill_list, so the result carries the base level without
    /// bonuses. Returns null when the skill is not found.
    /// </summary>
    public skillsInfo GetSkillData(uint skid)
    {
        skillsInfo temp = null;
        foreach (skillsInfo info in _book_skill_list.Values)
        {
            if (info.skid == skid)
            {
                temp = info;
                break;
            }
        }
        if (temp == null)
        {
            foreach (skillsInfo info in _skill_list.Values)
            {
                if (skid == info.skid)
                {
                    temp = info;
                    break;
                }
            }
        }
        return temp;
    }
    /// <summary>
    /// Works like GetSkillData but falls back to _all_skill_list, so non-book skills come with
    /// bonus levels while book skills still return the base entry. _all_skill_list must already be
    /// built, or the second loop fails on null.
    /// </summary>
    public skillsInfo Get_Skill_Data(uint skid)
    {
        skillsInfo temp = null;
        foreach (skillsInfo info in _book_skill_list.Values)
        {
            if (info.skid == skid)
            {
                temp = info;
                break;
            }
        }
        if (temp == null)
        {
            foreach (skillsInfo info in _all_skill_list.Values)
            {
                if (skid == info.skid)
                {
                    temp = info;
                    break;
                }
            }
        }
        return temp;
    }


    public skillbooks GetBookData(uint bookid) {
        foreach (skillbooks bookData in _book_list.Values) {
            if (bookid == bookData.bkid) {
                return bookData;
            }
        }
        return null;
    }

    public bool IsManualSkill(uint sid)
    {
        if (_manualSkills == null)
        {
            _manualSkills = LoadConfigManager.clientGeneralConfig.GetManualSkill();
        }
        for (int i = 0; i < _manualSkills.Length; i++)
        {
            uint tempid = 0;
            // Entries that fail to parse become 0, so a sid of 0 matches any such entry.
            uint.TryParse(_manualSkills[i], out tempid);
            if (tempid == sid)
            {
                return true;
            }
        }
        return false;
    }

    public void SetSkillCD(Variant data, Variant cds, Variant icd) {
        long now_tm = Connection.cur_server_tm;
        // cdtm is multiplied by 100 and added to the current server time: a now of 5000 and a cdtm
        // of 15 give 6500.
        long skillCD_end_tm = now_tm + data["cdtm"]._uint * 100;
      
        foreach (var _skill in _skill_list)
        {
            Variant one_skill = LoadConfigManager.svrSkillConfig.get_skill_conf((int)_skill.Value.skid);
            {
                if (one_skill == null)
                {
                    continue;
                }
                int current_cdtp = one_skill["cdtp"]._int;
                // A skill whose cdtp matches icd gets its own end time, start_tm plus cd_tm times
                // 100; for example, start_tm 1000 with cd_tm 30 gives 4000. Every other skill with
                // a config gets the shared end time.
                if (icd != null && icd["cdtp"]._int == current_cdtp)
                {
                    var start_tm = icd["start_tm"]._int;
                    _skill.Value.cd = start_tm+ icd["cd_tm"]._int * 100;
                }
                else//all skill used one cdtm
                {
                    _skill.Value.cd = (int)skillCD_end_tm;
                } 
                // Bonused entries in _all_skill_list are separate copies, so the cooldown is
                // written there too. For shared entries this rewrites the same value.
                if (_all_skill_list != null && _all_skill_list.ContainsKey(_skill.Key)) _all_skill_list[_skill.Key].cd = _skill.Value.cd;
            }
        }
    }


    public int GetQiSkillBySkillid(uint _skid)
    {
        int iTime = 0;
        // Returns 0 when the skill is not in the derived list, has no config, or its first att
        // entry lacks interval_rage_buf_tm.
        if (_all_skill_list.ContainsKey(_skid))
        {
            //获得当前气功技能的的技能数据
            skillsInfo temp = _all_skill_list[_skid];

            //获得技能lv 
            Variant skillData = LoadConfigManager.svrSkillConfig.get_skill_conf((int)_skid);
            if (skillData != null)
            {
                // The level used to index the config is the bonused sklvl from _all_skill_list, so
                // a bonus changes which lv row is read.
                Variant attData = skillData["lv"][temp.sklvl]["att"];
                if (attData[0].ContainsKey("interval_rage_buf_tm"))
                {
                    iTime = attData[0]["interval_rage_buf_tm"]._int;
                }
            }
        }
        return iTime;
    }
}

/*
 * Renders one slot of the team panel: either an empty slot with an invite button, or a teammate's
 * name, level, class, captain mark, combat power and role background, plus a context menu when the
 * member is clicked. SetData fills the labels at once, then asks RemotePlayerManager for the
 * member's full info. The reply arrives asynchronously in onGetPlyModeChallengeInfoRes, which
 * resolves the visible weapon, clothing and pet ids in UpdateEqp, keeps a snapshot to compare with
 * the previous reply, and loads the background texture. Each menu handler acts on the slot's cid
 * and then hides the tooltip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System;
using NetSocket;
using Cross;

public class teamprefab : MonoBehaviour
{
    public UILabel name;
    public UILabel lvl;
    public UILabel carr;
    public GameObject captain;
    public UITexture roleBg;
    public UILabel powerValue;

    /// <summary>
    /// cid and Name are copied by the last non-null SetData call; Name keeps the plain name for the
    /// menu and chat, unlike the formatted name label.
    /// </summary>
    public uint cid;
    string Name;

    public Transform ModelParent;

    public GameObject addBtnGo;

    public UISprite Bg;

    public GameObject msgGo;

    public UILabel state;

    /// <summary>
    /// Null while the slot is empty; OnClick uses this to ignore clicks.
    /// </summary>
    team_teammate _data = null;

    public bool online;


    /// <summary>
    /// Set from outside through SetIsClick; it decides whether the add button opens the invite
    /// panel or only shows a message.
    /// </summary>
    bool isClick = false;

    string roleBgName;

    #region 模型信息
    /// <summary>
    /// Results of UpdateEqp: template ids for the right-hand weapon, clothing and pet, and whether
    /// the weapon or clothing came from an active education item rather than regular equipment.
    /// </summary>
    bool isEduCloth = false;
    bool isEduWeapon = false;
    int weapon_right_ = 0;
    int clothing = 0;
    int BaoBao_id = 0;
    #endregion

    void Awake()
    {
        UIEventListener.Get(addBtnGo.gameObject).onClick = OnClickAddPl;
    }

    void OnClickAddPl(GameObject go)
    {
        if (isClick)
        {
            UIToolTipManager.Instance.ShowInvitePanelTip();
        }
        else
        {
            UIToolTipManager.Instance.ShowPopTipMessage("只有隊長可以邀請", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        }
    }

    public void SetIsClick(bool clk)
    {
        isClick = clk;
    }

    /// <summary>
    /// States 0, 1 and 2 map to colored NGUI label text; any other value leaves the previous text
    /// in place.
    /// </summary>
    public void SetPlyState(int type)
    {
        switch (type)
        {
            case 0:
                state.text = @"[00ff00]在線[-]";
                break;
            case 1:
                state.text = @"[ff0000]遠離[-]";
                break;
            case 2:
                state.text = @"[959595]離線[-]";
                break;
        }
    }
    public void SetData(team_teammate data)
    {
        _data = data;
        // An empty slot returns after switching the visuals, so cid, Name and the other labels
        // keep whatever an earlier member set.
        if (data != null)
        {
            addBtnGo.SetActive(false);
            Bg.spriteName = "选中人物底板";
            msgGo.SetActive(true);
        }
        else
        {
            addBtnGo.SetActive(true);
            Bg.spriteName = "非选中人物底板";
            msgGo.SetActive(false);
            return;
        }

        online = data.online;
        // cid must be assigned before _setName, because _setName compares this field, not its
        // argument, with the local player's cid.
        cid = data.cid;
        Name = data.name;
        _setName(data.name);
        _setLvl((int)data.level);
        _setCaption(data.cid);
        _setCarr(data.carr);
        _setModel(data);
        // The local player's own power comes from local character info instead of the team record.
        if (cid == PlayerManager.characterInfo.cid)
        {
            _setPoweValue((uint)PlayerManager.characterInfo.combpt);
        }
        else
        {
            _setPoweValue(data.combat);
        }
    }

    void _setName(string txt)
    {
        if (name != null)
        {
            if (PlayerManager.characterInfo.cid == cid)
            {
                // Only the local player's own slot gets its name wrapped in an NGUI color tag.
                name.text = @"[00ff00]" + txt + @"[-]";
            }
            else
            {
                name.text = txt;
            }
        }
    }

    void _setLvl(int txt)
    {
        if (lvl != null)
        {
            lvl.text = "LV." + txt.ToString();
        }
    }


    void _setCaption(uint _cid)
    {
        if (captain != null)
        {
            if (GameDataManager.teamData.team_leader == _cid)
            {
                captain.SetActive(true);
            }
            else
            {
                captain.SetActive(false);
            }
        }
    }

    void _setCarr(uint _carr)
    {
        if (carr != null)
        {
            string carrTxt = string.Empty;

            // Class ids 1 to 4 map to fixed strings; any other id clears the label.
            switch (_carr)
            {
                case 1:
                    carrTxt = @"dao";
                    break;
                case 2:
                    carrTxt = @"jian";
                    break;
                case 3:
                    carrTxt = @"qiang";
                    break;
                case 4:
                    carrTxt = @"gong";
                    break;
            }


            carr.text = carrTxt;
        }
    }


    void _setPoweValue(uint value)
    {
        if (powerValue != null)
        {
            powerValue.text = value.ToString();
        }
    }


    /// <summary>
    /// Resets every appearance field first, so anything not found in this reply falls back to 0 or
    /// false. Regular equipment is scanned by slot, and when several items share a slot the later
    /// one in the list wins. Active education items then override the clothing or the weapon.
    /// </summary>
    public void UpdateEqp(NetSocket.Request.s2c_query_ply_info_res msg)
    {
        isEduWeapon = false;
        weapon_right_ = 0;
        isEduCloth = false;
        clothing = 0;
        BaoBao_id = 0;
        // Only these attributes are filled in; they are what attchk receives when an education
        // variant is chosen.
        BaseAttrInfo info = new BaseAttrInfo();
        info.carr = (int)msg.carr;
        info.carrlvl = (int)msg.carrlvl;
        info.sex = msg.sex;
        info.level = msg.level;
        info.camp = msg.camp;

        if (msg.equip != null)
        {
            for (int i = 0; i < msg.equip.Count; i++)
            {
                EquipInfo einfo = msg.equip[i];
                int type = LoadConfigManager.svrItemConfig.getEqpPosByTpid(einfo.tpid);
                if (type == (int)icon_type.weapon_right_)
                {
                    weapon_right_ = (int)einfo.tpid;
                }
                else if (type == (int)icon_type.clothing)
                {
                    clothing = (int)einfo.tpid;
                }
                else if (type == (int)icon_type.monster)
                {
                    BaoBao_id = (int)einfo.tpid;
                }
            }
        }
        if (msg.edu_equip != null && msg.edu_equip.is_active == true)
        {

            Variant t_item = LoadConfigManager.clientGeneralConfig.GetEduConfByIdAndLine(msg.edu_equip.id, msg.edu_equip.line);
            Variant t_conf = LoadConfigManager.svrGeneralConfig.GetEducationConfById(msg.edu_equip.id);
            //取默认象
            if (t_item.ContainsKey("cha"))
            {
                // Picks the first cha entry that has no attchk, or whose first attchk passes for
                // this player. If no entry qualifies, t_item stays the top-level config, and that
                // config's own ava is used if it has one.
                for (int i = 0; i < t_item["cha"]._arr.Count; i++)
                {
                    var t = t_item["cha"]._arr[i];
                    if (!t.ContainsKey("attchk"))
                    {
                        t_item = t;
                        break;
                    }
                    else
                    {
                        if (PlayerManager.chks.attchk(info, t["attchk"]._arr[0]))
                        {
                            t_item = t;
                            break;
                        }
                    }
                }
            }

            if (t_item.ContainsKey("ava"))
            {
                // Only the first ava entry's id is taken as the clothing id.
                clothing = t_item["ava"][0]["id"]._int32;
                isEduCloth = true;
            }
        }
        // Same variant selection as for clothing, applied to the weapon.
        if (msg.edu_weapon != null && msg.edu_weapon.is_active == true)
        {
            Variant t_item = LoadConfigManager.clientGeneralConfig.GetEduConfByIdAndLine(msg.edu_weapon.id, msg.edu_weapon.line);
            Variant t_conf = LoadConfigManager.svrGeneralConfig.GetEducationConfById(msg.edu_weapon.id);
            //取默认象

            if (t_item.ContainsKey("cha"))
            {
                for (int i = 0; i < t_item["cha"]._arr.Count; i++)
                {
                    var t = t_item["cha"]._arr[i];
                    if (!t.ContainsKey("attchk"))
                    {
                        t_item = t;
                        break;
                    }
                    else
                    {
                        if (PlayerManager.chks.attchk(info, t["attchk"]._arr[0]))
                        {
                            t_item = t;
                            break;
                        }
                    }
                }
            }

            if (t_item.ContainsKey("ava"))
            {
                weapon_right_ = t_item["ava"][0]["id"]._int32;
                isEduWeapon = true;
            }
        }
    }

    /// <summary>
    /// Returns true when there is no earlier snapshot, or when cid, clothing, weapon, either
    /// education flag or the pet id differs between the last two replies; two identical replies in
    /// a row give false.
    /// </summary>
    bool judgeCreatMode()
    {
        if (_OldData == null)
        {
            return true;
        }
        if (_NowData.cid == _OldData.cid
            && _NowData.clothing == _OldData.clothing
            && _NowData.weapon_right_ == _OldData.weapon_right_
            && _NowData.isEduCloth == _OldData.isEduCloth
            && _NowData.isEduWeapon == _OldData.isEduWeapon
            && _NowData.BaoBao_id == _OldData.BaoBao_id
            )
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Snapshots of consecutive replies for this slot; _OldData holds the one before _NowData.
    /// </summary>
    bufferData _OldData = null;
    bufferData _NowData = null;
    void onGetPlyModeChallengeInfoRes(uint cid, NetSocket.Request.s2c_query_ply_info_res data)
    {
        // The current snapshot moves to _OldData before UpdateEqp overwrites the fields, so the
        // comparison is between this reply and the previous one.
        _OldData = _NowData;
        UpdateEqp(data);
        _NowData = new bufferData();
        _NowData.cid = cid;

        _NowData.clothing = clothing;
        _NowData.weapon_right_ = weapon_right_;
        _NowData.isEduCloth = isEduCloth;
        _NowData.isEduWeapon = isEduWeapon;
        _NowData.BaoBao_id = BaoBao_id;

        _setRoleBG((int)data.carr, (int)data.sex);
        if (judgeCreatMode())
        {

        }
        // Removes this cid from the manager's backActlist once its reply has been handled.
        if (RemotePlayerManager.Instance.backActlist.ContainsKey(cid))
        {
            RemotePlayerManager.Instance.backActlist.Remove(cid);
        }

    }

    void _setRoleBG(int carr, int sex)
    {
        if (roleBg != null)
        {
            // The texture name is built from class and sex: class 2 with sex 1 gives role_2_1.
            // roleBgName is set only when the load callback runs, and that name is then registered
            // with the team panel.
            LuaHelper.LoadTexture("role_" + carr + "_" + sex,
            (Texture2D obj) =>
            {
                roleBg.mainTexture = obj;
                roleBgName = "role_" + carr + "_" + sex;
                GUIManager.Teampanel.AddRoleBG(roleBgName);
            });
        }
    }

    void _setPandaBG()
    { }

    Animator PandaAni = null;

    public Transform AroundParent;

    void _setModel(team_teammate _data)
    {
        // The reply arrives later through onGetPlyModeChallengeInfoRes, so the model data lags
        // behind the labels set in SetData.
        RemotePlayerManager.Instance.GetPlayerInfoByCid(_data.cid, onGetPlyModeChallengeInfoRes, 1);
    }


    void Update()
    {

    }

    public void DelayAction(int framTimes, Action action)
    {
        StartCoroutine(DoAction(framTimes, action));
    }

    /// <summary>
    /// Waits one frame per count, then invokes the action. StartCoroutine runs up to the first
    /// yield at once, so a count of 0 or less runs the action inside the DelayAction call itself.
    /// </summary>
    IEnumerator DoAction(int framTimes, Action action)
    {
        while (framTimes > 0)
        {
            yield return null;
            --framTimes;
        }
        action();
    }

    public void LateUpdate()
    {
    }


    /// <summary>
    /// Looks for an active NGUI draw call of the panel named teamPrefabList, keeping the last
    /// match. The model is then set one render queue below it, so it draws before that panel's
    /// widgets.
    /// </summary>
    void SetUpRenderQueue()
    {
        UIDrawCall temp = null;
        if (ModelParent != null)
        {
            for (int i = 0; i < UIDrawCall.activeList.size; ++i)
            {
                if (UIDrawCall.activeList[i].panel.name == "teamPrefabList")
                {
                    temp = UIDrawCall.activeList[i];
                }
            }
        }
        if (temp != null)
        {
            int finalRenderQueue = temp.finalRenderQueue;
            setFinalQueu(ModelParent, finalRenderQueue - 1);
        }
    }

    private void setFinalQueu(Transform trans, int _finalQuee)
    {
        // Reading material gives each renderer its own material instance, so the queue change
        // affects only this model's renderers.
        SkinnedMeshRenderer[] SkinMesh = trans.GetComponentsInChildren<SkinnedMeshRenderer>();

        for (int i = 0; i < SkinMesh.Length; ++i)
        {
            SkinMesh[i].material.renderQueue = _finalQuee;
        }
        MeshRenderer[] SkinMesh2 = trans.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < SkinMesh2.Length; ++i)
        {
            SkinMesh2[i].material.renderQueue = _finalQuee;
        }

        ParticleRenderer[] SkinMesh3 = trans.GetComponentsInChildren<ParticleRenderer>();
        for (int i = 0; i < SkinMesh3.Length; ++i)
        {
            SkinMesh3[i].material.renderQueue = _finalQuee;
        }

        ParticleSystem[] SkinMesh4 = trans.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < SkinMesh4.Length; ++i)
        {
            SkinMesh4[i].GetComponent<Renderer>().material.renderQueue = _finalQuee;
        }

    }

    float speed = 0;


    static Action axt;
    bool _playAni = true;
    int _waittime = 1500;

    public void OnClick()
    {
        // Clicks on the local player's own slot or on an empty slot open no menu.
        if (cid == PlayerManager.characterInfo.cid || _data == null)
        {
            return;
        }

        List<UIToolTipManager.TipsEnum> btnList = new List<UIToolTipManager.TipsEnum>();
        // Only the team leader gets the kick and promote entries; everyone gets view info, add
        // friend and private chat.
        if (PlayerManager.characterInfo.cid == GameDataManager.teamData.team_leader)
        {
            btnList.Add(UIToolTipManager.TipsEnum.lookInfo);
            btnList.Add(UIToolTipManager.TipsEnum.addFriend);
            btnList.Add(UIToolTipManager.TipsEnum.kickTeam);
            btnList.Add(UIToolTipManager.TipsEnum.privateChat);
            btnList.Add(UIToolTipManager.TipsEnum.promoteToCap);
        }
        else
        {
            btnList.Add(UIToolTipManager.TipsEnum.lookInfo);
            btnList.Add(UIToolTipManager.TipsEnum.addFriend);
            btnList.Add(UIToolTipManager.TipsEnum.privateChat);
        }
        // The callback passed here reopens the team panel.
        UIToolTipManager.Instance.ShowCheckTip(btnList,Name,cid,true, () => { GUIManager.Teampanel.ShowPad(true); } );
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1","jm_ty_1",false,true);
    }

    void check()
    {
        UIToolTipManager.Instance.SetToolTipsHide();
        PadBase.needCallBack = true;
        RemotePlayerManager.Instance.GetPlayerInfoByCid(cid, GUIManager.RoleInfoPanel.setVlaue, 1);
    }

    void addfiend()
    {
        GameDataManager.buddyData.add_buddy(cid, 1);
        UIToolTipManager.Instance.SetToolTipsHide();
    }

    void kickTeam()
    {
        GameDataManager.teamData.kick_team_member(cid);
        UIToolTipManager.Instance.SetToolTipsHide();
    }

    void privateChat()
    {
        GUIManager.chattingroomPanel.ShowPad(true);
        // Fills the chat input with a leading slash followed by the member's plain name.
        GUIManager.chattingroomPanel.UIInputText.value = "/" + Name + string.Empty;
        UIToolTipManager.Instance.SetToolTipsHide();
    }

    void promoteToCap()
    {
        GameDataManager.teamData.change_team_leader(cid);
        UIToolTipManager.Instance.SetToolTipsHide();
    }
}

/// <summary>
/// Plain snapshot of a member's cid and appearance fields, compared field by field in
/// judgeCreatMode.
/// </summary>
public class bufferData
{
    public uint cid;

    public bool isEduCloth;
    public bool isEduWeapon;
    public int weapon_right_;
    public int clothing;
    public int BaoBao_id;
}

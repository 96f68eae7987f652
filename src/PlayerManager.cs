/*
 * Acts as the scene-wide hub for the local player and every other spawned object. Static fields
 * hold the player's role data, and Recipients maps each object's iid to its controller. Awake
 * registers handlers for leave-zone, add-state and remove-state server messages. States, state
 * removals and fashion equips that arrive before their target controller is ready are parked in
 * WaitingStates, WaitingRemoveStates and waitingAddEquip, and are replayed later by
 * AddWaitingState, RemoveWaitingRmStates and AddWaitingEquip. The same class also builds the skill
 * bar by classifying learned skills with _get_skill_type, swaps the titan skill set in and out,
 * moves the two target-ring particles, and applies delayed damage each frame in Update.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NetSocket.Request;
using Cross;

/// <summary>
/// Holds one queued fashion equip. Because it is a struct, List.IndexOf and List.Remove in
/// AddFashionEquip match entries by comparing both equipid and pos.
/// </summary>
public struct FashionEquip
{
	public uint equipid;
	public int pos;
}

public class PlayerManager : MonoBehaviour
{
	/// <summary>
	/// The reference is readonly but its fields are not, so other code updates this one shared
	/// instance. Its iid tells the local player apart from every other object in ChangeTaitanMode
	/// and WhenAttChange.
	/// </summary>
	public static readonly RoleInfo characterInfo = new RoleInfo();
	public static BagPacks bagPacks = new BagPacks();
	public static Temp_info temp_info = new Temp_info();
	public static checks chks = new checks();
	/// <summary>
	/// Set to true by a non-titan refreshSkillList run; nothing in this class sets it back to
	/// false.
	/// </summary>
	public static bool SkillRefreshed = false;
    public Mission mission = new Mission();
    public PlayController PlayerController;
    public CharacterGene characterGene;

    public Camera cameraCurrent;
    public bool isSpawned = false;

    [SerializeField]
    private GameObject HudTextPrefab;

    public GameObject npcParent;
    public GameObject remotePlayerParent;
    public GameObject petParent;
    public GameObject trapParent;
    public GameObject dropitemParent;
    public GameObject mountParent;

    public List<msg_yb_cost_rnk_pt_arr> yb_cost_rnk_pt_arr;

    /// <summary>
    /// Registry keyed by object iid. Every message handler here looks its target up in this map and
    /// ignores iids it does not find, unless that handler queues the message.
    /// </summary>
    public Dictionary<uint, BaseController> Recipients = new Dictionary<uint, BaseController>();
	public Dictionary<uint, BaseController> Recipients_ply = new Dictionary<uint, BaseController>(); //按照cid索引,只针对玩家

	/// <summary>
	/// Holds one state list per iid. A second add-state message for the same iid replaces the
	/// earlier list rather than appending to it.
	/// </summary>
	public Dictionary<uint, List<msg_state_par>> WaitingStates = new Dictionary<uint, List<msg_state_par>> ();
	/// <summary>
	/// Remove-state messages whose target was not registered yet. RemoveWaitingRmStates tries each
	/// one once and then empties the list.
	/// </summary>
	public List<s2c_rmv_state> WaitingRemoveStates = new List<s2c_rmv_state>();
	/// <summary>
	/// GUID of the controller that currently carries the kind-0 ring particle, or 0 when the ring
	/// is detached.
	/// </summary>
	public uint SelectRootGuid
    {
        get
        {
            return _selectRootGuid;
        }
    }
    private GameObject SelectRootParticle;


    /// <summary>
    /// GUID of the controller that currently carries the kind-1 ring particle, or 0 when the ring
    /// is detached.
    /// </summary>
    public uint ClickSelectRootGuid
    {

        get
        {
            return _clickselectRootGuid;
        }
    }
    private GameObject ClickSign;
    private GameObject ClickSelectRootParticle;
    uint _selectRootGuid = 0;
    uint _clickselectRootGuid = 0;
    /// <summary>
    /// Fashion equips per iid, queued by AddFashionEquip while that controller's components are not
    /// yet initialised and drained by AddWaitingEquip.
    /// </summary>
    public Dictionary<uint, List<FashionEquip>> waitingAddEquip = new Dictionary<uint,List<FashionEquip>>();
    
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so Instance is null before this component wakes and
	/// after it is destroyed.
	/// </summary>
	private static PlayerManager _instance;
	public static PlayerManager Instance
	{
		get{return _instance;}
	}
    
    public Shader remotePlayerSkinShader;
    public Shader mainRoleSkinShader;
    public Shader remotePlayerWeaponShader;
    public Shader mainRoleWeaponShader;
    public Shader remotePlayerMountShader;
    public Shader mainRoleMountShader;

	/// <summary>
	/// Ids of learned skills whose ids appear in the buff-skill config. RefreshAutoBuffSkill
	/// rebuilds this list.
	/// </summary>
	protected List<uint> autoBuffSkills = new List<uint> ();
    /// <summary>
    /// Maps entries to skill ids for the titan skill set, loaded from config when titan skills are
    /// shown or removed.
    /// </summary>
    private Dictionary<uint, uint> curTaitanSkillList = new Dictionary<uint, uint>();

	/// <summary>
	/// Every learned skill record, filled by refreshSkillList and addNewSkill. _get_skill_by_type
	/// and RemoveSkill read it.
	/// </summary>
	protected List<skillsInfo> _skillArr = new List<skillsInfo> (20);
	/// <summary>
	/// The book-skill bar: at most one entry per slot index, kept sorted by index by _setBookSkils.
	/// </summary>
	protected List<skillsInfo> _curSKilBook = new List<skillsInfo> (10);
	/// <summary>
	/// Candidate skills for the fourth shortcut slot, which refreshSkillList fills from skills
	/// classified as type 3.
	/// </summary>
	private List<uint> pos4SkillList = new List<uint>();
	/// <summary>
	/// Candidate skills for the fifth shortcut slot, which refreshSkillList fills from skills
	/// classified as type 4 or 5.
	/// </summary>
	private List<uint> pos5SkillList = new List<uint>();


    /// <summary>
    /// Publishes the singleton before registering the message handlers, so handler code that
    /// reaches Instance finds it. If no camera was assigned in the inspector, Camera.main is used
    /// instead.
    /// </summary>
    void Awake()
    {
        _instance = this;
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_sprite_leave_zone>(SpriteLeave);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_add_state>(AddCharStates);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_rmv_state>(RemoveCharStates);
        if (cameraCurrent == null)
        {
            Debug.LogWarning("cameraCurrent is null");
            cameraCurrent = Camera.main;
        }     
    }

    /// <summary>
    /// Starts loading both ring particles from the config names, with kind 0 for the enemy ring and
    /// kind 1 for the click ring. A missing config entry simply skips that ring.
    /// </summary>
    void InitialSelectRoot()
    {
        Variant SelectRootConf = LoadConfigManager.clientGeneralConfig.GetCommonConf("enemyselectroot");
        if (SelectRootConf != null)
        {
            DownLoadSelectRoot(SelectRootConf._str, 0);
        }

        Variant ClickRootConf = LoadConfigManager.clientGeneralConfig.GetCommonConf("clickselectroot");
        if (ClickRootConf != null)
        {
            DownLoadSelectRoot(ClickRootConf._str, 1);
        }
        DownloadClickSign("zhishijiantou");
    }

    /// <summary>
    /// Drops the particle references and clears the singleton so that Instance returns null after
    /// destruction.
    /// </summary>
    void OnDestroy()
    {
        SelectRootParticle = null;
        ClickSelectRootParticle = null;
        ClickSign = null;
        _instance = null;
    }

    public void HugNpc(uint iid, uint npcid, bool ishug) //拥抱npc
    {
    }

    public void SpawnPlayer(RoleInfo info)
    {
        PlayController.Instance.Spawn(info);
    }

    public bool MajorShiftAttack()
    {
        return characterInfo != null && characterInfo.carr != 4;
    }

    public void AddHeadHudText(uint objectid)
    {
        if (HeadTextEffectManager.Instance != null)
        {
            HeadTextEffectManager.Instance.AddParticipant(objectid);
        }
    }

    /// <summary>
    /// 挂名称ui
    /// </summary>
    /// <param name="bc"></param>
    public void InitialHudtext(BaseController bc)
    {
        if (HeadTextEffectManager.Instance == null)
        {
            return;
        }
        if (HeadTextEffectManager.Instance.HudTextDic.ContainsKey(bc.GUID))
        {
            if (bc.cacheModelInfo == null)
            {
                return;
            }
            UIFollowTarget follow = HeadTextEffectManager.Instance.HudTextDic[bc.GUID].gameObject.GetComponent<UIFollowTarget>();
            if (follow == null)
            {
                follow = HeadTextEffectManager.Instance.HudTextDic[bc.GUID].gameObject.AddComponent<UIFollowTarget>();
            }
            follow.enabled = true;
            follow.target = bc.cacheModelInfo.nameTrans;
            follow.Inital();
            HeadTextEffectManager.Instance.HudTextDic[bc.GUID].gameObject.GetComponent<HeadTextDisplay>().target = bc.cacheModelInfo.nameTrans;
            HeadTextEffectManager.Instance.HudTextDic[bc.GUID].basecontroller = bc;
        }
    }

    /// <summary>
    /// 显示模式转换
    /// </summary>
    /// <param name="iid"></param>
    /// <param name="onlyNameMode"></param>
    /// <param name="name"></param>
    public void HeadInfoShowModeChange(uint iid, bool onlyNameMode, string name)
    {
        if (onlyNameMode)    //如果是仅显示名字模式
        {
            if (Recipients.ContainsKey(iid))
            {
                GUIManager.headsDisplay.HeadInfoShowModeChange(Recipients[iid], onlyNameMode, name);
            }
        }
        else
        {
            if (Recipients.ContainsKey(iid))
            {
                GUIManager.headsDisplay.HeadInfoShowModeChange(Recipients[iid], onlyNameMode, Recipients[iid].components.attr.mBaseAttrib.name);
            }
        }
    }

    /// <summary>
    /// Removing the VIP tag passes a VIP level of 0 together with the hide flag.
    /// </summary>
    public void SetVipName(BaseController bc, uint vip,bool isRemove = false)
    {
        if (isRemove)
        {
            GUIManager.headsDisplay.UpdateVip(bc, false, 0);
        }
        else
        {
            GUIManager.headsDisplay.UpdateVip(bc, true, vip);
        }
    }

    /// <summary>
    /// Chooses the rank language key by level: levels 1 to 4 use only the level, and level 5 and
    /// above also add the camp. For example, level 3 gives "juewei_3" and level 6 in camp 2 gives
    /// "juewei_6_2". For level 0 or below the text stays empty but is still wrapped in the colour
    /// tag.
    /// </summary>
    public void SetnNobName(BaseController bc,int level, int camp, bool show,bool ismon = false)
    {
        if (show)
        {
			string levelstr = string.Empty;
            string nameColor = "[ffffff]";
			string noblename = string.Empty;
			if (level > 0 && level < 5)
			{
				levelstr = SystemManager.database.GetLanguagePark("nobility_name", "juewei_"+level);
			}
			else if (level >= 5)
			{
				levelstr = SystemManager.database.GetLanguagePark("nobility_name", "juewei_"+level +"_"+ camp);
			}
            nameColor = LoadConfigManager.clientGeneralConfig.getNobilityColor(camp, level);
			// The label is sent as colour tag, then text, then the closing "[-]" tag.
			GUIManager.headsDisplay.UpdateWuxun(bc, nameColor + levelstr +"[-]", false);
            
            if (ismon)
            {
                noblename = SystemManager.database.GetLanguagePark("nobility_name", "eff_" + level +"_"+ camp);
                // On maps where CloseWuxunMap reports true, only the local player gets the body
                // effect; every other object returns here.
                if (bc.ObType != ObjectType.MajorCharacter && MapManager.Instance != null && MapManager.Instance.CloseWuxunMap())
                {
                    return;
                }
				SetPlayerNobEff(noblename,bc.IID);
            }
			
        }
		else
		{
			GUIManager.headsDisplay.UpdateWuxun(bc, null, false);
		}
    }

    //锻造名称
    public void SetForgeEffName(BaseController bc, int level, int camp, bool show)
    {
        if (show)
        {
            string effname = string.Empty;
            effname = SystemManager.database.GetLanguagePark("forge_name", "eff_" + level + "_" + camp);
            if (bc.ObType != ObjectType.MajorCharacter && MapManager.Instance != null && MapManager.Instance.CloseWuxunMap())
            {
                return;
            }
            SetPlayerNobEff(effname, bc.IID);
        }
    }

    /// <summary>
    /// The configured effect name has the form "&lt;type&gt;_&lt;depth&gt;", and only the second
    /// part is used to remove the particle. Any name that does not split into exactly two parts is
    /// ignored.
    /// </summary>
    public void RemoveNobParticle( BaseController bc,uint level, uint camp)
    {
        string effname = SystemManager.database.GetLanguagePark("nobility_name", "eff_" + level +"_"+ camp);
        string[] typeDepth = effname.Split('_');
        if (typeDepth.Length == 2)
        {
            SkillManager.RemoveStateParticle(System.Convert.ToInt32(typeDepth[1]), bc.IID);
        }
    }

    //锻造名称
    public void RemoveForgeParticle(BaseController bc, uint level, uint camp)
    {
        string effname = SystemManager.database.GetLanguagePark("forge_name", "eff_" + level + "_" + camp);
        string[] typeDepth = effname.Split('_');
        if (typeDepth.Length == 2)
        {
            SkillManager.RemoveStateParticle(System.Convert.ToInt32(typeDepth[1]), bc.IID);
        }
    }

    /// <summary>
    /// 设置人物身上特效
    /// </summary>
    public void SetPlayerNobEff( string effname,uint iid)
    {
        if (!string.IsNullOrEmpty(effname))
        {
            string[] typeDepth = effname.Split('_');
            if (typeDepth.Length == 2)
            {
                SkillManager.AddStateParticle(System.Convert.ToInt32(typeDepth[0]), System.Convert.ToInt32(typeDepth[1]), iid);
            }
        }
    }

    public void DownloadClickSign(string name)
    {
    }

    /// <summary>
    /// Loads the particle only once. The coroutine yields each frame until the load is done, stops
    /// if no object was created, and then parents the object to this manager's transform.
    /// </summary>
    private IEnumerator _DownloadClickSign(string name)
    {
        if (ClickSign == null)
        {
            AssetBundles.ABLoadInfo abinfo = GameManager.assetBundleNew.CreatParticleAB(name, false, true, false);
            while (!abinfo.IsDone)
            {
                yield return null;
            }
            if (abinfo.objInst == null)
            {
                yield break;
            }

            ClickSign = abinfo.objInst as GameObject;
            ClickSign.transform.parent = transform;
        }
    }

    public void HideClickSign()
    {
        if (ClickSign == null)
        {
            return;
        }
        if (ClickSign.activeSelf)
        {
            ClickSign.SetActive(false);
        }
    }

    public GameObject GetClickSign()
    {
        return ClickSign;
    }

    /// <summary>
    /// Does nothing until the asset bundle system has initialised. A later AddSelectRoot on an
    /// unloaded ring calls InitialSelectRoot again, which retries the load.
    /// </summary>
    public void DownLoadSelectRoot(string name, int Kind)
    {
        if (GameManager.AssetbundleNewInitialized)
        {
            StartCoroutine(_DownLoadSelectRoot(name, Kind));
        }
    }

    /// <summary>
    /// Each kind is loaded only while its particle is still null. Once the particle exists,
    /// RemoveSelectRoot hides it and reparents it to this manager, so a new ring starts inactive
    /// and unassigned. Any kind other than 0 or 1 does nothing.
    /// </summary>
    IEnumerator _DownLoadSelectRoot(string name, int kind)
    {
        if (kind == 0)
        {
            if (SelectRootParticle == null)
            {
                AssetBundles.ABLoadInfo abinfo = GameManager.assetBundleNew.CreatParticleAB(name, false, true, true);
                while (!abinfo.IsDone)
                {
                    yield return null;
                }
                if (abinfo.objInst == null)
                {
                    yield break;
                }
                SelectRootParticle = abinfo.objInst as GameObject;
            }


            if (SelectRootParticle)
            {
                RemoveSelectRoot(0);
            }
        }
        else if (kind == 1)
        {
            if (ClickSelectRootParticle == null)
            {
                AssetBundles.ABLoadInfo abinfo = GameManager.assetBundleNew.CreatParticleAB(name, false, true, true);
                while (!abinfo.IsDone)
                {
                    yield return null;
                }
                if (abinfo.objInst == null)
                {
                    yield break;
                }
                ClickSelectRootParticle = abinfo.objInst as GameObject;
            }
            if (ClickSelectRootParticle)
            {
                RemoveSelectRoot(1);
            }
        }
    }

    /// <summary>
    /// Each kind has a single particle instance, so attaching it to a new target takes it away from
    /// the previous one. If the particle is not loaded yet, this call only starts loading and
    /// returns; the requested target is not remembered, so the caller must ask again.
    /// </summary>
    public void AddSelectRoot(BaseController bc, int kind = 0)
    {
        GameObject go = null;
        uint checkId = 0;
        if (kind == 0)
        {
            go = SelectRootParticle;
            checkId = _selectRootGuid;
        }
        else if (kind == 1)
        {
            go = ClickSelectRootParticle;
            checkId = _clickselectRootGuid;
        }

        if (go == null)
        {
            InitialSelectRoot();
            return;
        }

        if (go != null && bc != null && bc.CoreModel != null)
        {
            // The ring is already on this target, so the call returns without reparenting or
            // resetting the offset.
            if (checkId == bc.GUID)
            {
                return;
            }

            go.transform.SetParent(bc.CoreModel.transform);
            // A mounted target gets the ring 0.5 below its model origin; any other state puts it
            // 0.5 above.
            if (bc.readyState == eReadyState.Mount)
            {
                go.transform.localPosition = new Vector3(0, -0.5f, 0);
            }
            else
            {
                go.transform.localPosition = new Vector3(0, 0.5f, 0);
            }
            
            go.transform.localEulerAngles = Vector3.zero;
            if (kind == 0)
            {
                _selectRootGuid = bc.GUID;
            }
            else if (kind == 1)
            {
                _clickselectRootGuid = bc.GUID;
            }
            go.SetActive(true);
        }
    }

    /// <summary>
    /// Parents the particle back to this manager so that it is not destroyed along with a departing
    /// target, and resets the matching GUID to 0 so the next AddSelectRoot on any target goes
    /// ahead.
    /// </summary>
    public void RemoveSelectRoot(int kind = 0)
    {
        GameObject go = null;
        if (kind == 0)
        {
            go = SelectRootParticle;

        }
        else if (kind == 1)
        {
            go = ClickSelectRootParticle;
        }
        if (go != null)
        {
            go.SetActive(false);
            go.transform.SetParent(transform);
            if (kind == 0)
            {
                _selectRootGuid = 0;
            }
            else if (kind == 1)
            {
                _clickselectRootGuid = 0;
            }
        }
    }

    /// <summary>
    /// Remote players are handed to RemotePlayerManager and every other known object hides itself.
    /// Nothing is removed from Recipients here, and unknown iids are skipped.
    /// </summary>
    public void SpriteLeave(s2c_sprite_leave_zone msg)
    {
        for (int i = 0; i < msg.iidary.Count; i++)
        {
            uint _iid = msg.iidary[i];

            if (Recipients.ContainsKey(_iid))
            {
                if (Recipients[_iid].ObType == ObjectType.RemoteCharacter)
                {
                    RemotePlayerManager.Instance.OnRemotePlayerLeave(_iid);
                }
                else
                {
                    Recipients[_iid].LeaveHide();
                }
            }
        }
    }

    /// <summary>
    /// Returns null when the iid is not registered.
    /// </summary>
    public BaseController get_Character_by_iid(uint iid)
    {
        BaseController bc = null;
        Recipients.TryGetValue(iid, out bc);
        return bc;
    }

    /// <summary>
    /// 返回玩家baseController
    /// </summary>
    /// <param name="cid"></param>
    /// <returns></returns>
    public BaseController get_ply_base_controller_by_cid(uint cid)
    {
        BaseController bc = null;
        Recipients_ply.TryGetValue(cid, out bc);
        return bc;
    }

    /// <summary>
    /// 返回玩家BaseAttrInfo，主要属性
    /// </summary>
    /// <param name="cid"></param>
    /// <returns></returns>
    public BaseAttrInfo get_ply_base_attr_by_cid(uint cid)
    {
        BaseController bc = get_ply_base_controller_by_cid(cid);
        if (bc == null || bc.components == null || bc.components.attr == null || bc.components.attr.mBaseAttrib == null)
        {
            return null;
        }

        return bc.components.attr.mBaseAttrib;
    }

    private Transform jijia;
    /// <summary>
    /// Looks for the child named "Cutscene04" under the scene object named "cutscene", turns it on,
    /// and schedules SetJijiaFinish ten seconds later. Invoke refers to that method by its string
    /// name, so renaming the method would silently break the hide.
    /// </summary>
    public void SetJijiaStar()
    {
        jijia = GameObject.Find("cutscene").transform.FindChild("Cutscene04");
       
        if( jijia != null)
        {
            jijia.gameObject.SetActive(true);
            Invoke("SetJijiaFinish", 10);
        }
    }

    public void SetJijiaFinish()
    {
        if( jijia.gameObject)
        {
            jijia.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Type 1 starts a crossing and type 2 reports a crossing error; any other type is ignored.
    /// Crossings flagged in config go through FlyToPoint to (to_x, 0.1, to_y); all others go
    /// through CrossCollisionToPos, and for the local player the "Cutscene04" object is also shown.
    /// </summary>
    public void SetPlayerCrossCollision(int type, int iid, cross cross)
	{
        if (type == 1)
        {
            if (Recipients.ContainsKey((uint)iid))
		    {
					BaseController bc = Recipients [(uint)iid];
			        bool isfly = LoadConfigManager.clientGeneralConfig.IsMisUseCross((int)cross.cross_id);
			            
			        if (bc.ObType == ObjectType.RemoteCharacter || bc.ObType == ObjectType.MajorCharacter)
					{
                        if (isfly)
                        {
                            Vector3 pos = new Vector3((float)cross.to_x, 0.1f, (float)cross.to_y);
                            ((bc as MovCharacterController)).FlyToPoint(pos);
                        }
                        else
                        {
                            ((bc as MovCharacterController)).CrossCollisionToPos(cross);
                            if (bc.ObType == ObjectType.MajorCharacter)
                            {
                                SetJijiaStar();
                            }
                        }
						
					}
					// Only the local player's AI is told about the crossing. For a flying
					// crossing, SetCrossStart runs before the crossing data is stored.
					if(bc.ObType == ObjectType.MajorCharacter)
					{
                        if (isfly)
                        {
                            bc.components.aiMgr.SetCrossStart();
                        }
						bc.components.aiMgr.SetCrossCollisionData(cross);
					}
				}
		}
        else if (type == 2)//跨越错误
        {
            if (Recipients.ContainsKey((uint)iid))
            {
				BaseController bc = Recipients [(uint)iid];
                if (bc.ObType == ObjectType.MajorCharacter)
                {
					bc.components.aiMgr.CrossCollisionError();
				}
				
            }
        }
	}

	#region state

	/// <summary>
	/// A state list is applied directly only when no map change is in progress and the target is
	/// registered, initialised and not hidden. Otherwise it is parked, replacing any earlier list
	/// for that iid. A null list is never parked.
	/// </summary>
	public void AddCharStates(s2c_add_state msg)
	{
		if (!SystemManager.IsChangingMap && Recipients.ContainsKey (msg.iid) && Recipients [msg.iid].IsInitialedAndNotHide ()) {
			Recipients [msg.iid].AddStates (msg.states);
		} else {
			if (msg.states != null)
				WaitingStates [msg.iid] = msg.states;
		}
	}

	/// <summary>
	/// Applies the parked states at most once, then drops them so a second call adds nothing.
	/// </summary>
	public void AddWaitingState (BaseController bc)
	{
		if (WaitingStates.ContainsKey (bc.IID)) {
			bc.AddStates (WaitingStates [bc.IID]);
			WaitingStates.Remove (bc.IID);
		}
	}

	/// <summary>
	/// Removals for objects not yet registered are queued without limit until RemoveWaitingRmStates
	/// runs.
	/// </summary>
	public void RemoveCharStates(s2c_rmv_state msg)
	{
		if (Recipients.ContainsKey (msg.iid)) {
			removeCharStates (msg, Recipients [msg.iid]);
		} else {
			WaitingRemoveStates.Add (msg);
		}
	}

	/// <summary>
	/// When no controller is passed, as happens on the retry path, the target is looked up again.
	/// If it is still missing, the removal is dropped.
	/// </summary>
	private void removeCharStates(s2c_rmv_state msg, BaseController bc = null)
	{
		if (null == bc || null == (object)bc) {
			if (Recipients.ContainsKey (msg.iid)) {
				bc = Recipients [msg.iid];
			} else {
				return;
			}
		}

		bc.RemoveStates (msg.ids);
	}

    /// <summary>
    /// 穿时装/卸时装
    /// </summary>
    /// <param name="iid"></param>
    /// <param name="equipid"></param>
    /// <param name="isAdd"></param>
	public void AddStatequip(uint iid, uint equipid, bool isAdd)
	{
        if (Recipients.ContainsKey(iid) && Recipients[iid].IsCompInitialed_get)
		{
            if (isAdd)
            {
				Recipients [iid].AddShowEquip (equipid, false, -1);
            }
            else
            {
				Recipients [iid].RemoveShowEquip (equipid,-1);
            }
		}
		else
		{
			Debug.LogWarning ("add state euip failed " + iid + " equip id" + equipid);
		}
	}

    /// <summary>
    /// For the local player, the change runs in order: swap the model, replace the skill pad with
    /// titan skills, play the transform effect, reset cooldown slots 1 to 3, switch the camera and
    /// start the titan timer. Removal restores the model, skills and camera and resets the same
    /// slots. Other players only swap models, and only if RemotePlayerManager knows them.
    /// </summary>
    public void ChangeTaitanMode(uint iid, uint buffid, bool isAdd, int _noblevel = -1)
    {
        if (iid == characterInfo.iid)
        {
            if (isAdd)
            {
                uint avatarID = LoadConfigManager.svrGeneralConfig.GetNobilitySkillAvatarByBuffid(buffid);
				PlayController.Instance.StartChangeModelToTaitan((int)avatarID);
                //移除原来技能换成爵位技能
				ChangeToTaitanSkill(_noblevel);
				SkillManager.PlaySkillEffect (PlayController.Instance, 90005);
				for(int i=1;i<4;i++)//重置慢速技能。
				{
					SkillCdController.Instance.ResetSkillCd (i);
				}
				SkillManager.ChangeTaiTanCamera(true);
				PlayerSkillUseController.Instance.StarTaitanTimer ();
            }
            else
            {
				PlayController.Instance.ChangeModelToNormal();
                //换回原来技能
                RemoveTaitanSkill();
				PlayerSkillUseController.Instance.ChangeSkillPadMode (false);
				GameDataManager.skillData.RefreshSkillListAndSkillBtn ();
				SkillManager.ChangeTaiTanCamera(false);
				for(int i=1;i<4;i++)//重置慢速技能。
				{
					SkillCdController.Instance.ResetSkillCd (i);
				}
            }

        }
        else
        {
            if (RemotePlayerManager.Instance.RemotePlayerControllers.ContainsKey(iid))
            {
                RemotePlayerController ricd = RemotePlayerManager.Instance.RemotePlayerControllers[iid];
                if (isAdd)
                {
                    uint avatarID = LoadConfigManager.svrGeneralConfig.GetNobilitySkillAvatarByBuffid(buffid);
                    ricd.StartChangeModelToTaitan((int)avatarID);
                }
                else
                {
                    ricd.ChangeModelToNormal();
                }
            }
        }
    }

    /// <summary>
    /// 穿时装
    /// </summary>
    /// <param name="iid"></param>
    /// <param name="equipid"></param>
    /// <param name="isAdd"></param>
	public void AddFashionEquip(uint iid, uint equipid, bool isAdd, int pos)
	{
        if (Recipients.ContainsKey(iid)&&Recipients[iid].IsCompInitialed_get)
        {
            if (isAdd)
            {
				Recipients [iid].AddShowEquip (equipid,true, pos);
            }
            else
            {
				Recipients [iid].RemoveShowEquip (equipid,pos);
            }
        }
        else
        {
            FashionEquip newEquip;
            newEquip.equipid = equipid;
            newEquip.pos = pos;
            if (isAdd)
            {
                if (!waitingAddEquip.ContainsKey(iid))
                {
                    waitingAddEquip[iid] = new List<FashionEquip>();
                }
                waitingAddEquip[iid].Add(newEquip);
            }
            else
            {
                if (waitingAddEquip.ContainsKey(iid) && waitingAddEquip[iid].IndexOf(newEquip) >= 0)
                {
                    waitingAddEquip[iid].Remove(newEquip);
                }
            }
        }
	}

    public void UpdateEduShow(uint iid)
    {
        if (Recipients.ContainsKey(iid) && Recipients[iid].IsCompInitialed_get)
        {
            Recipients[iid].UpdateEduShow();
        }
    }
    
    /// <summary>
    /// Replays the queued equips in the order they arrived, then empties the list. The dictionary
    /// key stays, holding an empty list.
    /// </summary>
    public void AddWaitingEquip(BaseController bc)
    {
        if (waitingAddEquip.ContainsKey(bc.IID))
        {
            for (int i = 0; i < waitingAddEquip[bc.IID].Count; ++i)
            {
                FashionEquip equip = waitingAddEquip[bc.IID][i];
				bc.AddShowEquip (equip.equipid,true, equip.pos);
            }
            waitingAddEquip[bc.IID].Clear();
        }
    }
	 //刷新等待移除状态
	public void RemoveWaitingRmStates()
	{
		if (WaitingRemoveStates.Count > 0) {
			for (int i = 0; i < WaitingRemoveStates.Count; ++i) {
				removeCharStates (WaitingRemoveStates [i]);
			}
		}
		WaitingRemoveStates.Clear ();
	}

	#endregion

	/// <summary>
	/// Ignored unless the controller exists and its components are initialised; the avatar id is
	/// used only when mounting.
	/// </summary>
	public void UpEduRider(uint iid, bool isUp ,uint avatarid)
	{
		if ( Recipients.ContainsKey (iid)&&Recipients [iid].IsCompInitialed_get) {
			if (isUp) {
				Recipients [iid].GetOnMount ((int)avatarid);
			} else {
				Recipients [iid].GetDownMount();
			}
		}
	}

	public void ChangeFollowPet(uint iid, bool isOn ,uint avatarid)
	{
		if ( Recipients.ContainsKey (iid)&&Recipients [iid].IsCompInitialed_get) {
			if (isOn) {
					Recipients [iid].SpawnElf ((int)avatarid);
			} else {
				Recipients [iid].RemoveElf();
			}
		}
	}

	public void ChangeBaoBao(uint iid, bool isOn ,uint avatarid)
	{
		if ( Recipients.ContainsKey (iid)&&Recipients [iid].IsCompInitialed_get) {
			if (isOn) {
				Recipients [iid].SpawnBaobao ((int)avatarid);
			} else {
				Recipients [iid].RemoveBaobao ();
			}
		}
	}


    /// <summary>
    /// 筛选出需要自动buff的技能
    /// </summary>
    /// <param name="ownSkills">已学技能</param>
    private void RefreshAutoBuffSkill(List<skillsInfo> ownSkills)
    {
        autoBuffSkills.Clear();
        if (buffskill == null)
        {
            buffskill = LoadConfigManager.clientGeneralConfig.get_buffSkill();
        }
        if (buffskill == null)
        {
            return;
        }

        for (int i = 0; i < ownSkills.Count; ++i )
        {
            if (buffskill.ContainsKey(ownSkills[i].skid.ToString()))
            {
                if (!autoBuffSkills.Contains(ownSkills[i].skid))
                {
                    autoBuffSkills.Add(ownSkills[i].skid);
                }
            }
        }
    }

    /// <summary>
    /// Returns the live list, which the next RefreshAutoBuffSkill call clears and refills.
    /// </summary>
    public List<uint> GetAutoBuffSkill()
    {
        return autoBuffSkills;
    }

    /// <summary>
    /// 更换泰坦技能
    /// </summary>
    public void ChangeToTaitanSkill(int _noblevel = -1)
    {
		PlayerSkillUseController.Instance.ChangeSkillPadMode (true);
        RefreshTaitanSkill(_noblevel);
    }

    /// <summary>
    /// 刷新泰坦技能栏
    /// </summary>
	public void RefreshTaitanSkill(int _nobnoblevel = -1)
    {
        curTaitanSkillList.Clear();
		uint noblv = 0;
		if(_nobnoblevel != -1)
		{
			noblv = (uint)_nobnoblevel;
		}
		else
		{
			noblv = PlayerManager.characterInfo.noblv;
		}
		curTaitanSkillList = LoadConfigManager.clientGeneralConfig.GetNobilitySkill(noblv, (uint)PlayerManager.characterInfo.carr);
        foreach (KeyValuePair<uint, uint> pair in curTaitanSkillList)
        {
            SkillTemplate st = SystemManager.database.GetSkill((int)pair.Value);
            if (st != null)
            {
                if (st.skillPos == 0)
                {
                    if (PlayerSkillUseController.Instance != null)
                        PlayerSkillUseController.Instance.SetNormalSkil(st.skillID, 0);
                }
                else
                {
                    if (PlayerSkillUseController.Instance != null)
                        PlayerSkillUseController.Instance.AddSkill(st.skillID, 0);
                }
            }
        }
    }

    /// <summary>
    /// 移除泰坦技能栏
    /// </summary>
    public void RemoveTaitanSkill()
    {
        curTaitanSkillList.Clear();
        curTaitanSkillList = LoadConfigManager.svrGeneralConfig.GetNobilitySkillList(PlayerManager.characterInfo.noblv, (uint)PlayerManager.characterInfo.carr,5);
        foreach (KeyValuePair<uint, uint> pair in curTaitanSkillList)
        {
            SkillTemplate st = SystemManager.database.GetSkill((int)pair.Value);
            if (st != null)
            {
                PlayerSkillUseController.Instance.RemoveSkill((uint)st.skillID);
            }
        }
        int[] skills = LoadConfigManager.clientGeneralConfig.GetNobilitySkillID(PlayerManager.characterInfo.noblv, (uint)PlayerManager.characterInfo.carr);
        for (int i = 0; i < skills.Length;i++)
        {
            SkillTemplate st = SystemManager.database.GetSkill(skills[i]);
            if (st != null)
            {
                PlayerSkillUseController.Instance.RemoveSkill((uint)skills[i]);
            }
        }

    }

  
	/// <summary>
	/// A reused buffer. SortBcsByToDisUp returns this same instance every time, so each call
	/// overwrites the result of the previous one.
	/// </summary>
	private List<uint> bclist = new List<uint> (50);

	/// <summary>
	/// Collects remote characters and monsters that are valid and have a cached transform, skipping
	/// monsters that are collectables. It then sorts their iids by distance to the target, nearest
	/// first. For example, distances of 5, 2 and 8 give the order 2, 5, 8.
	/// </summary>
	public List<uint> SortBcsByToDisUp(Transform target)
	{
		bclist.Clear ();
		foreach (KeyValuePair<uint, BaseController> pair in Recipients) {
			BaseController bc = pair.Value;
			if (bc.ObType != ObjectType.RemoteCharacter && bc.ObType != ObjectType.Monster) {
				continue;
			}
			if (bc.ObType == ObjectType.Monster && bc.is_collect) {
				continue;
			}
			if (bc.IsValid () && bc.CacheTrans != null) {
				bclist.Add (bc.IID);
			}
		}
		bclist.Sort (delegate(uint bc1, uint bc2) {
			BaseController bc = null;
			BaseController bc11 = null;
			if (Recipients.ContainsKey (bc1)) {
				bc = Recipients [bc1];
			}
			if (Recipients.ContainsKey (bc2)) {
				bc11 = Recipients [bc2];
			}

			if (bc.CacheTrans == null || bc11.CacheTrans == null || target == null) {
				return 0;
			}
			
			float dis1 = Vector3.Distance (bc.CacheTrans.position, target.position);
			float dis2 = Vector3.Distance (bc11.CacheTrans.position, target.position);
			if (dis1 == dis2) {
				return 0;
			} else if (dis1 > dis2) {
				return 1;
			} else {
				return -1;
			}
		});
		return bclist;
	}

    #region 玩家数据
    /// <summary>
    /// In titan mode only the titan pad is refreshed and the normal rebuild is skipped. Otherwise
    /// the skill records and both slot-candidate lists are rebuilt. Type 1 sets the normal attack,
    /// type 3 feeds the fourth-slot candidates and types 4 and 5 feed the fifth-slot candidates.
    /// Every skill, including those of type -1, is kept in _skillArr.
    /// </summary>
    public void refreshSkillList(Dictionary<uint, skillsInfo> skillList, Dictionary<uint, skillbooks> bookList)
    {
        if (PlayerSkillUseController.Instance != null && PlayerSkillUseController.Instance.IsCurSkillPadTaitanMode)
        {
            RefreshTaitanSkill();
            return;
        }
        PlayerManager.SkillRefreshed = true;
        pos4SkillList.Clear ();
		pos5SkillList.Clear ();
        _skillArr.Clear();
        var enu = skillList.GetEnumerator();
        while (enu.MoveNext())
        {
            skillsInfo skill = enu.Current.Value;
            int type = _get_skill_type(skill);
			if(type != -1 && type != 1 && type != 5 && type != 4 && type != 3)
			{
				if (PlayerSkillUseController.Instance != null)
					PlayerSkillUseController.Instance.AddSkill ((int)skill.skid, type,false);
			}
			if (type == 3 && !pos4SkillList.Contains (skill.skid)) {
				pos4SkillList.Add (skill.skid);
			}
			if ((type == 4 || type == 5) && !pos5SkillList.Contains (skill.skid)) {
				pos5SkillList.Add (skill.skid);
			}
			if (type == 1) 
            {
            	if (PlayerSkillUseController.Instance != null)
                    PlayerSkillUseController.Instance.SetNormalSkil((int)skill.skid, (int)skill.sklvl);
            }
			
			_skillArr.Add(skill);
            
        }
        // The saved choice key combines the server id, the character id and a slot suffix; for
        // example, sid 2 and cid 1001 give "2_1001Pos4Skillid". If the saved id is among the
        // candidates, only that skill is placed. Otherwise every candidate is placed in list
        // order. A missing key reads as 0.
        var pos4cache = PlayerPrefs.GetInt(SystemManager.sid + "_" + characterInfo.cid + "Pos4Skillid",0);
        if(pos4SkillList.Contains((uint)pos4cache))
        {
			if (PlayerSkillUseController.Instance != null)
				PlayerSkillUseController.Instance.AddSkill(pos4cache, 0,false);
        }
        else
        {
            for(int i = 0;i < pos4SkillList.Count;i++)
            {
				if (PlayerSkillUseController.Instance != null)
					PlayerSkillUseController.Instance.AddSkill((int)pos4SkillList[i], 0,false);
            }
        }
		var pos5cache = PlayerPrefs.GetInt(SystemManager.sid + "_" + characterInfo.cid + "Pos5Skillid",0);
        if(pos5SkillList.Contains((uint)pos5cache))
        {
			if (PlayerSkillUseController.Instance != null)
				PlayerSkillUseController.Instance.AddSkill(pos5cache, 0,false);
        }
        else
        {
            for(int i = 0;i < pos5SkillList.Count;i++)
            {
				if (PlayerSkillUseController.Instance != null)
					PlayerSkillUseController.Instance.AddSkill((int)pos5SkillList[i], 0,false);
            }
        }
		
		// Auto-buff and book-bar refreshes run after _skillArr is fully rebuilt, because both read
		// the new list.
		RefreshAutoBuffSkill(_skillArr);

        //刷新技能书
        flushBookSkills(false);
        
        if (isLoadShortcutData())
        {
            setShortcutInfo();
        }
    }

	/// <summary>
	/// Checks run in order and the first match wins. The result is -1 when there is no skill
	/// config, 1 for the career's default normal attack, 3 for a cloak skill, 4 for an id in the
	/// comma-separated "lightSkill" config, 5 for a skill from a book whose bk_type is 2, and -1
	/// for anything else.
	/// </summary>
	protected int _get_skill_type(skillsInfo data)
    {
        int carId = characterInfo.carr;
        long skillid = LoadConfigManager.clientGeneralConfig.GetCurCarrDefaultNSkill(carId);
        Variant skConf = LoadConfigManager.svrSkillConfig.get_skill_conf((int)data.skid);
        if (skConf == null)
        {
            return -1;
        }

        if (skillid == data.skid)
        {
            return 1;
        }
        if (skConf["skill_type"]._uint == Const.SKILL_TYPE_CLOAK)
        {
            return 3;
        }
        string lightStr = LoadConfigManager.clientGeneralConfig.GetCommonConf("lightSkill")._str;
        // Each entry is parsed with Convert.ToInt32, so a non-numeric entry in the config throws.
        string[] ls = lightStr.split(",");
        foreach(string l in ls)
        {
            if(data.skid == System.Convert.ToInt32(l))
            {
                return 4;
            }
        }
        if(data.bkid > 0)
        {
            Variant bkConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)data.bkid);
            if(bkConf != null)
            {
                if (bkConf["bk_type"]._int == 2)
                {
                    return 5;
                }
            }
        }
        
        return -1;
    }

    /// <summary>
    /// The comma-separated "need_hide_fz_skill" ids, split once on first use in addNewSkill and
    /// then cached.
    /// </summary>
    private string[] needHideSkill;

    /// <summary>
    /// 添加技能
    /// </summary>
    /// <param name="skill"></param>
    public void addNewSkill(s2c_skill_learn skill)
    {
        uint skid = skill.skid;
        skillsInfo skInfo = new skillsInfo();
        if (needHideSkill == null)
        {
            needHideSkill = LoadConfigManager.clientGeneralConfig.GetCommonConf("need_hide_fz_skill")._str.split(",");
        }
        if (System.Array.IndexOf(needHideSkill, skid.ToString()) > -1)
        {
            return;
        }
		skInfo.skid = skill.skid;
		skInfo.sklvl = skill.sklvl;
		skInfo.spt = skill.spt;
		skInfo.bkid = skill.bkid;
		skInfo.bk_lvl = skill.bk_lvl;
		skInfo.edu_id = skill.edu_id;
        int createType = _get_skill_type(skInfo);
        //不是技能，查找是不是技能书
        if (createType == -1 && skInfo.bkid > 0)
        {
            createType = 2;//技能书
        }
		if (_skillArr == null)
			_skillArr = new List<skillsInfo> (5);
        _skillArr.Add(skInfo);
		
        //处理技能
        if (createType != -1)
        {
            skInfo.type = createType;
            skInfo.name = SystemManager.database.GetLanguagePark("skillName", skid.ToString());
            skInfo.color = "ff00ff";
            // Level-learned skills read the "getskill1" config entry and all other skills read
            // "getskill0".
            uint getSkillIndex = 0;
            if(isLvlLearnSkill(skid))
            {
                getSkillIndex = 1;
            }
			skInfo.getskill = (string)LoadConfigManager.clientGeneralConfig.GetCommonConf("getskill"+getSkillIndex);



			// The first matching rule places the skill: cutscene-level list, then enter-level
			// rule, then auto-learn, then self-learn. The last two play the fly-in animation
			// instead of adding the skill directly. Only the final fallback goes through
			// setSkillInfo, which also refreshes the book bar and saves the quickbar.
			if (isCutscenelvlLearnSkill((int)skInfo.skid))
            {
				if (PlayerSkillUseController.Instance != null)
					PlayerSkillUseController.Instance.AddSkill((int)skInfo.skid, createType,false);
            }
            else if(isEnterlvlLearn(skInfo))
            {
				if (PlayerSkillUseController.Instance != null)
					PlayerSkillUseController.Instance.AddSkill ((int)skInfo.skid, createType, false);
            }
            else if(LoadConfigManager.clientGeneralConfig.IsAutoLearn((uint)characterInfo.carr, skid))
            {
                if (PlayerSkillUseController.Instance != null)
                    PlayerSkillUseController.Instance.FlyNewSkill(skid);

            }
			else if(LoadConfigManager.clientGeneralConfig.IsSelfLearn((uint)characterInfo.carr, skid))
			{
				if (PlayerSkillUseController.Instance != null)
					PlayerSkillUseController.Instance.FlyNewSkill(skid);
			}
			else
			{
				setSkillInfo (skInfo);
			}
        }
    }

	/// <summary>
	/// Removes only the last matching record, because the search runs backwards and stops at the
	/// first hit. The bar removal and the quickbar save still run when no record matched. A null
	/// _skillArr skips everything.
	/// </summary>
	public void RemoveSkill(uint del_id)
	{
		if (_skillArr != null) {
			for(int i = _skillArr.Count - 1; i >= 0; i--) {
				if (_skillArr[i].skid == del_id) {
					_skillArr.RemoveAt(i);
					break;
				}
			}

			if(PlayerSkillUseController.Instance != null)
			{
				PlayerSkillUseController.Instance.RemoveSkill(del_id);
			}

			SaveQuickbar();
		}
	}
    /// <summary>
    /// Returns true when the id appears in the comma-separated "cutscelvllearnskills" config. A
    /// missing config gives false, and a non-numeric entry throws.
    /// </summary>
    private bool isCutscenelvlLearnSkill(int skillid)
    {
        Variant skill = LoadConfigManager.clientGeneralConfig.GetCommonConf("cutscelvllearnskills");

        if (skill != null)
        {
            string[] skillarr = skill._str.split(",");
            for (int i = 0; i < skillarr.Length; i++)
            {
                if ((uint)skillid == System.Convert.ToUInt32(skillarr[i]))
                {
                    return true;
                }
            }
        }

        return false;
    }
    /// <summary>
    /// Always false for skills that are not level-learned, and always true outside a level. Inside
    /// a level, the first enter_lvl entry must list this skill under "addskill" with an attribute
    /// check the player passes. If its prerequisite mission was finished during this session, the
    /// result is false. Otherwise it is true only when mission data reports that mission complete.
    /// </summary>
    private bool isEnterlvlLearn(skillsInfo skill)
    {
        if (!isLvlLearnSkill(skill.skid))
        {
            return false;
        }

        if (!GameDataManager.levelData.in_level)
        {
            return true;
        }

        Variant lvl_conf = GameDataManager.levelData.get_curr_lvl_conf();
        if (null == lvl_conf || !lvl_conf.ContainsKey("enter_lvl"))
        {
            return false;
        }

        if (!lvl_conf["enter_lvl"][0].ContainsKey("addskill"))
        {
            return false;
        }
        Variant list = lvl_conf["enter_lvl"][0]["addskill"];

        Variant target = null;
        for (int i = 0; i < list._arr.Count; ++i)
        {
            Cross.Variant data = list._arr[i];
            if (data["skid"]._uint == skill.skid && checks.is_attchk (data["attchk"], characterInfo))
            {
                target = data;
                break;
            }
        }
        if (null == target)
        {
            return false;
        }

        if (_online_finmis.ContainsKey(target["premis"]._uint))
        {
            return false;
        }


        if (GameDataManager.missionData.is_mis_has_complete(target["premis"]._uint))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Missions finished during this session, recorded by FinishMis. Only the presence of a key is
    /// checked; the stored value is always true.
    /// </summary>
    public Dictionary<uint, bool> _online_finmis = new Dictionary<uint, bool>();

    public void FinishMis(uint misid)
    {
        _online_finmis[misid] = true;
    }

    /// <summary>
    /// Returns true when the id appears in the comma-separated "lvllearnskills" config. A missing
    /// config gives false, and a non-numeric entry throws.
    /// </summary>
    private bool isLvlLearnSkill(uint skid)
    {
        Variant skill = LoadConfigManager.clientGeneralConfig.GetCommonConf("lvllearnskills");

        if (skill != null)
        {
            string[] skillarr = skill._str.split(",");
            for (int i = 0; i < skillarr.Length; i++)
            {
                if (System.Convert.ToUInt32(skillarr[i]) == skid)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 设置技能信息
    /// 技能分为 普通技能，buffer技能，tip技能
    /// 三个技能使用不同的显示区域
    /// </summary>
    /// <param name="skill"></param>
    private void setSkillInfo(skillsInfo skill)
    {
        int skillType = _get_skill_type(skill);
        if (skillType != -1)
        {
            if (skillType == 5)//技能书
            {
                Variant bkConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)skill.bkid);
                if (bkConf != null)
                {
                    if (bkConf["bk_type"]._uint == 2)
                    {
                        if (PlayerSkillUseController.Instance != null)
                            PlayerSkillUseController.Instance.AddSkill((int)skill.skid, skillType, true);
                    }
                }
            }
            else
            {
                if (PlayerSkillUseController.Instance != null)
                    PlayerSkillUseController.Instance.AddSkill((int)skill.skid, skillType, true);
            }
            if(skillType == 1)
            {
                if (PlayerSkillUseController.Instance != null)
                    PlayerSkillUseController.Instance.SetNormalSkil((int)skill.skid, (int)skill.sklvl);
            }
        }
        flushBookSkills(true);

        if (isLoadShortcutData())
        {
            SaveQuickbar();
        }
    }

    /// <summary>
    /// 加载技能书，这个书刷新所有的技能
    /// </summary>
    private void flushBookSkills(bool isFromAdd)
    {
        _curSKilBook.Clear();
        Dictionary<uint, skillsInfo> bookDic = GameDataManager.skillData.get_book_skill_list();
        var _enum = bookDic.Values.GetEnumerator();
        while (_enum.MoveNext())
        {
            _setBookSkils(_enum.Current);
        }
        if (PlayerSkillUseController.Instance != null)
            PlayerSkillUseController.Instance.SetBookSkillBar(_curSKilBook, isFromAdd);
    }

    /// <summary>
    /// Preloads the effects for every skill currently on the book bar, when an object cache manager
    /// exists.
    /// </summary>
    public void CachelPlayerBookSkills()
    {
        for (int i = 0; i < _curSKilBook.Count; ++i)
        {
            if (GameManager.objectCacheMgr != null)
            {
                GameManager.objectCacheMgr.CacheSkillEffBySkid((int)_curSKilBook[i].skid);
            }
        }
    }
    /// <summary>
    /// 删除技能
    /// </summary>
    /// <param name="skill"></param>
	public void DeleteSkill(skillsInfo skill)
    {
        if (isLoadShortcutData())
        {
            SaveQuickbar();
        }
    }

    /// <summary>
    /// Only book skills are handled. The upgraded entry is merged into the existing book bar
    /// without a full rebuild.
    /// </summary>
    public void OnSkilLvlUp(s2c_skillup_res skill)
    {
        if (skill != null)
        {
            if (skill.bkid > 0)
            {
                skillsInfo include = new skillsInfo();
                include.skid = skill.skid;
                include.sklvl = skill.sklvl;
                include.bkid = skill.bkid;
                include.bk_lvl = skill.bk_lvl;
                _setBookSkils(include);
                PlayerSkillUseController.Instance.SetBookSkillBar(_curSKilBook);
            }
        }
    }

    /// <summary>
    /// Only books with bk_type 1 take part. Each slot index holds one entry, and an existing entry
    /// is replaced only when the new book's skill_carr_type is greater than or equal to the old
    /// one's. For example, a new book with type 2 replaces an old one with type 1 at the same
    /// index, but a new book with type 0 does not.
    /// </summary>
    protected void _setBookSkils(skillsInfo skill)
    {
        if (skill == null)
        {
            return;
        }
        Variant bkConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)skill.bkid);
        if (bkConf != null && bkConf["bk_type"]._int == 1)//不是通用技能书
        {
            int new_bookSkillIdx = _getBookSkilIndex(skill);
            bool isAdd = true;
            skill.index = new_bookSkillIdx;
            for (int i = 0; i < _curSKilBook.Count; ++i )
            {
                int old_bookSkillIdx = _getBookSkilIndex(_curSKilBook[i]);
                if (old_bookSkillIdx == new_bookSkillIdx)
                {
                    if (_isCanChange(skill.bkid, _curSKilBook[i].bkid))
                    {
                        _curSKilBook[i] = skill;
                    }
                    isAdd = false;
                    break;
                }
            }
            if (isAdd)
            {
                _curSKilBook.Add(skill);
            }

            // Sorting by index after every merge keeps the bar in slot order for SetBookSkillBar.
            _curSKilBook.Sort(delegate(skillsInfo small, skillsInfo big)
            {
                return small.index.CompareTo(big.index);
            });
        }
        
    }

    /// <summary>
    /// Reads the book's level entry at the skill's book level and returns the "idx" of the bk_skill
    /// entry that matches both the skill id and the skill level. Returns 0 when no entry matches.
    /// </summary>
    protected int _getBookSkilIndex(skillsInfo skill)
    {
        int index = 0;
        Variant bkConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)skill.bkid);
        Variant bkLvls = bkConf["bk_lvl"][(int)skill.bk_lvl];
        for (int i = 0; i < bkLvls["bk_skill"]._arr.Count; ++i )
        {
            Variant var = bkLvls["bk_skill"]._arr[i];
            if (var["skid"]._uint == skill.skid && var["sklvl"]._uint == skill.sklvl)
            {
                index = var["idx"]._int;
                break;
            }
        }

        return index;
    }

    /// <summary>
    /// Returns true when both books have equal carr types, so a same-type book always replaces the
    /// old one.
    /// </summary>
    protected bool _isCanChange(uint bk_id, uint old_bkid)
    {
        Variant new_bkConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)bk_id);
        Variant old_bkConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)old_bkid);

        return new_bkConf["skill_carr_type"]._int >= old_bkConf["skill_carr_type"]._int;
    }

    /// <summary>
    /// The buff-skill config, cached by RefreshAutoBuffSkill after its first successful load.
    /// </summary>
    private Variant buffskill;

    #endregion

    #region 客户端配置存储

    /// <summary>
    /// Set once, on the first SaveQuickbar, to the timer time plus 60000; this class never resets
    /// it.
    /// </summary>
    protected long _saveQuickbarTm = 0L;

    /// <summary>
    /// 打开快捷栏
    /// </summary>
    public void _shortcutBtnEventBack(string msg, uint type = 0, int skillpos = 0)
    {
        if (msg == "showUI")
        {
            List<skillsInfo> sks = _get_skill_by_type(type);
            SkillChangeController.Instance.OpenChangeSKill(sks, delegate(int id) {
                PlayerSkillUseController.Instance.isSetCloak = true;
				PlayerSkillUseController.Instance.AddSkill(id,0,false);
                SaveQuickbar();
				if(PlayerManager.characterInfo != null)
				{
					if(type == 4)
					{
						PlayerPrefs.SetInt(SystemManager.sid + "_" + PlayerManager.characterInfo.cid + "Pos4Skillid",id);
					}
					else if(type == 3)
					{
						PlayerPrefs.SetInt(SystemManager.sid + "_" + PlayerManager.characterInfo.cid + "Pos5Skillid",id);
					}
				}
			SkillCdController.Instance.ResetSkillCd(skillpos);
            });
        }
    }

    /// <summary>
    /// 获取所有的通用技能
    /// </summary>
    /// <returns></returns>
    public List<skillsInfo> GetCurrentTypeSkil(uint type = 0)
    {
        List<skillsInfo> skills = _get_skill_by_type(type);
        return skills;
    }

    /// <summary>
    /// Uses its own type numbers: 4 matches cloak skills, 5 matches ids in "lightSkill", and 3
    /// matches ids in the "skill" shortcut config. For any type, a skill from a bk_type 1 book
    /// whose slot index equals the type is included first and skips the other checks.
    /// </summary>
    protected List<skillsInfo> _get_skill_by_type(uint type)
    {
        List<skillsInfo> skills = new List<skillsInfo>();
        Variant skConf = null;
        string[] pos6SkillIds=null;
        Variant bkConf = null;
        int bkType = 0;
        for(int i = 0; i < _skillArr.Count; ++i)
        {
            skillsInfo oneSkill = _skillArr[i];
            if (oneSkill.bkid > 0)
            {
                bkConf = LoadConfigManager.svrSkillConfig.get_book_conf((int)oneSkill.bkid);
                if (bkConf != null && bkConf["bk_type"]._int == 1 
                    && _getBookSkilIndex(oneSkill) == (int)type)//不是通用技能书
                {
                    skills.Add(oneSkill);
                    continue;
                }
            }

            if(type == 4)//变身技能
            {
                skConf = LoadConfigManager.svrSkillConfig.get_skill_conf((int)oneSkill.skid);
                if (skConf != null && skConf["skill_type"]._uint == Const.SKILL_TYPE_CLOAK)
                {
                    skills.Add(oneSkill);
                }
            }
            else if(type == 5)//流光技能
            {
                string lightStr = LoadConfigManager.clientGeneralConfig.GetCommonConf("lightSkill")._str;
                string[] ls = lightStr.split(",");
                foreach (string l in ls)
                {
                    if (oneSkill.skid == System.Convert.ToUInt32(l))
                    {
                        skills.Add(oneSkill);
                        break;
                    }
                }
            }
            else if(type == 3)
            {
                pos6SkillIds= _getOtherShortcutKeys("skill");
                 foreach (string l in pos6SkillIds)
                {
                    if (oneSkill.skid == System.Convert.ToUInt32(l))
                    {
                        skills.Add(oneSkill);
                        break;
                    }
                }
            }
        }
        return skills;
    }

    /// <summary>
    /// Returns the comma-split "id" field of the shortcut config entry for the given type.
    /// </summary>
    protected string[] _getOtherShortcutKeys(string type)
    {
        Variant shortCutConfig = LoadConfigManager.clientGeneralConfig.GetShortcutKey(type);
        string keys = shortCutConfig["id"]._str;
        return keys.split(",");

    }

    public List<msg_quickbar> _quickbar;

    /// <summary>
    /// 接受客户端快捷栏数据
    /// </summary>
    /// <param name="clientConf"></param>
    public void setClientConfig(List<msg_quickbar> clientConf)
    {
        _quickbar = clientConf;
        if (isLoadShortcutData())
        {
            setShortcutInfo();
        }
    }

    /// <summary>
    /// Sent by SaveQuickbar. When no pad controller exists, an empty list is saved and sent.
    /// </summary>
    private List<msg_quickbar> quickBarData = new List<msg_quickbar>(6);

    /// <summary>
    /// Always returns true, so every call gated on this check runs.
    /// </summary>
    protected bool isLoadShortcutData()
    {
        return true;
    }

    protected void setShortcutInfo()
    {
        if (_quickbar == null)
        {
            return;
        }
    }
    
    /// <summary>
    /// 保存快捷技能栏
    /// </summary>
    public void SaveQuickbar()
    {
        quickBarData.Clear();
        if (PlayerSkillUseController.Instance != null)
        {
            quickBarData = PlayerSkillUseController.Instance.GetQuickBarArr();
        }
        GameDataManager.generalData.SetClientConf(quickBarData);
        GameDataManager.generalData.SendSaveQuickbar(quickBarData);
        if (_saveQuickbarTm == 0L)
        {
            _saveQuickbarTm = APP.Instance.timer.getTime() + 60000;//一分钟
        }
    }

    #endregion

    /// <summary>
    /// Discards every pending delayed action without applying it.
    /// </summary>
    public void ClearAllDelayAction()
    {
        DelayActList.Clear();
    }

    private float clicksigntime = 0;

    /// <summary>
    /// Each delayed action whose ActTime has passed is applied if it has not been sent yet. It is
    /// then removed from the list, and its data and the action itself are returned to their pools.
    /// After that, the click sign hides itself two real-time seconds after it was first seen
    /// active; for example, one shown at 10.0 is hidden on the first frame after 12.0.
    /// </summary>
    void Update()
    {
        if (DelayActList == null)
        {
            return;
        }
        for (int i = 0; i < DelayActList.Count;i++ )
        {
            DelayActPerformInfo da = DelayActList[i];
            if (da == null)
            {
                Debug.LogError("there is a null delayaction");
                continue;
            }
            // Actions that are not yet due stay in the list and are checked again next frame.
            if (da.ActTime > Time.time)
            {
                continue;
            }
            else
            {
                if (!da.IsSent)
                {
                    switch (da.type)
                    {
                        case DelayActionType.DamageAction:
                            {
                                WhenAttChange(da.iid, (msg_hpchange)da.Data);
                            }
                            break;
                        default:
                            break;
                    }
                }
                DelayActList.RemoveAt(i);
                // Data is released as hit-point change data whatever the action type is.
                DelayDamageInfo.Release((msg_hpchange)da.Data);
                DelayActPerformInfo.Release(da);

            }
        }

        //定时关闭特效
        if (ClickSign != null && ClickSign.activeSelf)
        {
            if(clicksigntime == 0)
                clicksigntime = Time.realtimeSinceStartup;
            if(Time.realtimeSinceStartup - clicksigntime > 2f)
            {
                clicksigntime = 0;
                ClickSign.SetActive(false);
            }

        }
    }

    /// <summary>
    /// Pending delayed actions, processed in list order by Update.
    /// </summary>
    public List<DelayActPerformInfo> DelayActList = new List<DelayActPerformInfo>();

    /// <summary>
    /// Damage to the local player goes to its health component, but only when PlayController and
    /// its components exist. Damage to any other iid is passed to both the monster manager and the
    /// remote player manager.
    /// </summary>
    private void WhenAttChange(uint iid, msg_hpchange msg)
    {
        if (iid == characterInfo.iid)
        {
			if(PlayController.Instance != null && PlayController.Instance.components != null)
			{
            	PlayController.Instance.components.health.OnHpChange(msg);
			}
        }
        else
        {
            MonsterManager.Instance.UpdateHpChange(iid, msg);
            RemotePlayerManager.Instance.UpdateHpChange(iid, msg);
        }

    }

    #region 成就
    /// <summary>
    /// Ids of active achievements. AddAchive adds each id only once.
    /// </summary>
    public List<uint> _actAchives = new List<uint>();
    /// <summary>
    /// When false, AddAchive and RemoveAchive change the list without updating the head titles.
    /// </summary>
    private bool _showAchTitle = true;

    public List<uint> GetActAchives()
    {
        return _actAchives;
    }

    //显示成就
    public void ShowAchive(bool b)
    {
        if (_showAchTitle == b)
        {
            return;
        }
        _showAchTitle = b;
    }

    //初使化
    protected uint  Z_CAMP_MZ = 105;		//中立---马赛
    protected uint  X_CAMP_MZ = 103;		//西方---马赛
    protected uint  Z_CAMP_JY = 112;		//中立---锦衣
    protected uint  X_CAMP_JY = 114;		//西方---锦衣

    /// <summary>
    /// Achievement Z_CAMP_MZ is mapped by camp: camp 1 keeps it and every other camp gets X_CAMP_MZ
    /// instead. The clan achievement lookup runs afterwards, except inside a battle-server level.
    /// </summary>
    public void initAchives(List<uint> achs)
    {
        uint camp = PlayerManager.characterInfo.camp;
        for (int i = 0; i < achs.Count; ++i)
        {
            uint achid = achs[i];
            if (achid == Z_CAMP_MZ)
            {
                if (camp == 1)
                {
                    AddAchive(Z_CAMP_MZ);
                }
                else
                {
                    AddAchive(X_CAMP_MZ);
                }
            }
            else
            {
                AddAchive(achid);
            }
        }
        if (!GameDataManager.levelData.IsInBattleSrvLvl())
        {
            UpdateClanAchive(camp);
        }
    }

    /// <summary>
    /// 更新军团成就
    /// </summary>
    /// <param name="camp"></param>
    public void UpdateClanAchive(uint camp)
    {
        Variant curr_ter = null;
        if (camp == 1)//蓝色
        {
            curr_ter = LoadConfigManager.svrLevelConfig.get_clan_territory(2);//首都
        }
        else if (camp == 2)//红色
        {
            curr_ter = LoadConfigManager.svrLevelConfig.get_clan_territory(4);
        }

        if (curr_ter != null)
        {
            _clan_achive_tar = curr_ter;
            GameDataManager.levelData.GetClanTerrInfo(curr_ter["id"]._uint, getClanTerrInfoBack);
        }
    }

    Variant _clan_achive_tar;
    /// <summary>
    /// Uses the remembered territory id, or 0 when none was set, to find the owning clan, and
    /// compares it with the player's clan id, skipping a player with clan id 0.
    /// </summary>
    private void getClanTerrInfoBack(s2c_clanter_res data)
    {
        uint clanqid = 0;
        if (_clan_achive_tar != null)
        {
            clanqid = _clan_achive_tar["id"]._uint;
        }
        
        uint cur_clanid = (uint)GameDataManager.levelData.IsClanHasClte(clanqid);
        if (PlayerManager.characterInfo.clanid != 0 && PlayerManager.characterInfo.clanid == cur_clanid)//军团之前隶属
        {
            if (PlayerManager.characterInfo.achs != null)
            {
                for (int i = 0; i < PlayerManager.characterInfo.achs.Count; ++i )
                {
                    if (PlayerManager.characterInfo.achs[i] == Z_CAMP_MZ)
                    {
                        //已经拥有成就先不处理
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Z_CAMP_MZ is mapped by camp in the same way as in initAchives. Every active achievement is
    /// first marked as not current, even when the new id is a duplicate. A new id is recorded, but
    /// a fashion achievement shows no title.
    /// </summary>
    public void AddAchive(uint achid)
    {
        if (achid == Z_CAMP_MZ)
        {
            uint camp = PlayerManager.characterInfo.camp;
            if (camp == 1)
            {
                achid = Z_CAMP_MZ;
            }
            else
            {
                achid = X_CAMP_MZ;
            }
        }
        if (_actAchives.Count > 0)
        {
            for (int i = 0; i < _actAchives.Count; i++ )
            {
                GameDataManager.achivesData.set_cur_archive(_actAchives[i], false);
            }
        }
        //已有不需要处理
        if (_actAchives.IndexOf(achid) < 0)
        {
            _actAchives.Add(achid);
            //时装成就不显示称号
            if (LoadConfigManager.clientGeneralConfig.IsFashionAchid((int)achid))
            {
                return;
            }


            if (_showAchTitle)
            {
                //飞字
                string achname = SystemManager.database.GetLanguagePark("achive", achid.ToString());

                GUIManager.headsDisplay.UpdateTitles(Instance.PlayerController, true, achname);
            }
   
        }
	    

    }

    /// <summary>
    /// Unknown ids are ignored. If the removed achievement is the character's current fashion, the
    /// stored fashion id is reset to 0 before the title is taken down.
    /// </summary>
    public void RemoveAchive(uint achid)
    {
        int index = _actAchives.IndexOf(achid);
        if(index >= 0)
        {
            _actAchives.RemoveAt(index);

            //清空装备的时装，取消时装穿着成就的时候改变模型
            if (achid == GameDataManager.achivesData.GetFashionid(PlayerManager.characterInfo.cid))
            {
                GameDataManager.achivesData.SetFashionid(PlayerManager.characterInfo.cid, 0);
            }

            if (_showAchTitle)
            {
                string achname = SystemManager.database.GetLanguagePark("achive", achid.ToString());
                GUIManager.headsDisplay.UpdateTitles(Instance.PlayerController, false, achname);
            }
        }
    }

    /// <summary>
    /// 初使化平台成就
    /// </summary>
    public void initPlatAchives()
    {
        Variant achive_conf = LoadConfigManager.svrGeneralConfig.GetAchiveData();
        List<msg_achives> ach_data = GameDataManager.achivesData.GetAchives();
        //平台成就
        List<uint> array = GetActAchives();
        for (int i = 0; i < achive_conf._arr.Count; ++i)
        {
            Variant d = achive_conf._arr[i];
            if (!d.ContainsKey("auto_get"))
            {
                continue;
            }
            bool exit = false;
            for (int j = 0; j < ach_data.Count; ++j)
            {
                msg_achives a_data = ach_data[j];
                if (a_data.id == d["id"]._uint)
                {
                    exit = true;
                    break;
                }
            }
            if (exit)
            {
                continue;
            }
            Variant attchk = null;
            if (d.ContainsKey("auto_get"))
            {
                attchk = d["auto_get"]._arr[0]["attchk"];
            }
        }
    }
    #endregion

    /// <summary>
    /// Joins a random surname with a random male or female given name, each side chosen with equal
    /// chance. Random.Range with integers excludes the upper bound, so every index is valid as long
    /// as the lists are not empty; an empty list throws.
    /// </summary>
    public string getPlayerName()
    {
        int index = 0;
        index = Random.Range(0, SystemManager.database.Surname_surname_list.Count);
        string surName = SystemManager.database.Surname_surname_list[index];
        string playerName = string.Empty;
        int boyorgirl = Random.Range(0, 2);
        if (boyorgirl == 0)
        {
            index = Random.Range(0, SystemManager.database.Surname_boyname_List.Count);
            playerName = SystemManager.database.Surname_boyname_List[index];
        }
        else
        {
            index = Random.Range(0, SystemManager.database.Surname_girlname_List.Count);
            playerName = SystemManager.database.Surname_girlname_List[index];
        }
        return surName + playerName;
    }

	/// <summary>
	/// The delay is in the same milliseconds as the timer used by SaveQuickbar. The effect attaches
	/// to the local player's model as it exists when the timer fires, not when the call was made.
	/// </summary>
	public void PlayMajorLevelUpEff()
	{
		TimerManager tm = APP.Instance.timer;
		int delay = 1000;

		tm.doOnce(delay, ()=>{
			GameManager.particle.PlayParticleWithName("level_up", PlayController.Instance.CoreModel.transform);
			GUIManager.effectManager.ShowLevelUp();
		});
	}

	/// <summary>
	/// Shows or hides the weapon special effect on every registered controller that has an
	/// equipment model manager; controllers without one are skipped.
	/// </summary>
	public void WpnSpcEffControl(bool isShow)
	{
		foreach (KeyValuePair<uint, BaseController> pair in Recipients) {
						if (pair.Value != null) {
								if (pair.Value.components != null && pair.Value.components.equipModelMgr != null) {
										pair.Value.components.equipModelMgr.ShowWpnSpcEff (isShow);
								}
						}
				}
	}
}

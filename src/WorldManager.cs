/*
 * Builds and owns the map scene's object tree and handles world-level server messages. BuildWorld
 * creates an inactive root, adds the managers, the major character and the main camera, and wires
 * their parent objects before activating the root. It then attaches the joystick, head text and
 * minimap under the UI camera. Activation runs Awake, which records the instance and registers the
 * static message handlers. A change-map reply either leaves character selection and waits for the
 * map manager to appear, or builds the world directly, and then starts the map change on
 * GameManager.
 */
using System.Collections;
using Mogo.Game;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 游戏世界（地图场景）的根：场景里的各个管理器、主角、相机；摇杆的显示；
/// 以及世界相关的服务器消息（换图开始、主角/其他玩家的血量与移动、升级）
/// </summary>
public class WorldManager : MonoBehaviour
{
    private static WorldManager _instance;

    public static WorldManager Instance
    {
        get { return _instance; }
    }

    /// <summary>场景里的管理器（玩家、怪物、NPC……）都挂在它下面，换角色时整个销毁</summary>
    public GameObject controlmanager;
    /// <summary>摇杆</summary>
    public GameObject joyStick;

    void Awake()
    {
        // For a world made by BuildWorld, Awake runs only when the root is activated, so Instance
        // is still null while the tree is being built.
        _instance = this;
        RegisterMessages();
    }

    void OnDestroy()
    {
        // Only the current instance clears the field, so destroying an older copy leaves a newer
        // world registered.
        if (_instance == this)
        {
            _instance = null;
        }
    }

    public void ShowJoyStick(bool isShow)
    {
        // The joystick is toggled only when its state differs, and a missing joystick is ignored.
        if (joyStick != null && joyStick.activeSelf != isShow)
        {
            joyStick.SetActive(isShow);
        }
    }

    #region 建立世界

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        // Passing false keeps the child's local position, rotation and scale at identity under the
        // parent, instead of preserving a world placement.
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// 地图场景里的对象：管理器（地图、玩家、怪物、NPC、其他玩家、掉落、墓碑）、主角、相机，
    /// 以及挂在界面相机下的头顶文字和小地图。已经建过时直接返回
    /// </summary>
    public static WorldManager BuildWorld()
    {
        // A second call returns the existing world without building anything.
        if (_instance != null)
        {
            return _instance;
        }
        GameObject root = new GameObject("World");
        // The root is built inactive so that Awake on the components added below runs after their
        // parent fields are filled in.
        root.SetActive(false);
        WorldManager world = root.AddComponent<WorldManager>();

        GameObject control = Child(root, "ManagerControl");
        world.controlmanager = control;
        control.AddComponent<MapManager>();

        GameObject players = Child(control, "PlayerManager");
        PlayerManager pm = players.AddComponent<PlayerManager>();
        // These child objects are shared: the NPC, remote-player and drop managers below are given
        // the same parents.
        pm.npcParent = Child(players, "npc");
        pm.remotePlayerParent = Child(players, "remoteplayer");
        pm.petParent = Child(players, "pet");
        pm.trapParent = Child(players, "trap");
        pm.dropitemParent = Child(players, "dropitem");
        pm.mountParent = Child(players, "mount");

        GameObject monsters = Child(control, "MonsterManager");
        MonsterManager mm = monsters.AddComponent<MonsterManager>();
        mm.monsterParent = Child(monsters, "monsters");

        GameObject npcs = Child(control, "NpcManager");
        NpcManager nm = npcs.AddComponent<NpcManager>();
        nm.npcParent = pm.npcParent;

        GameObject remotes = Child(control, "RemotePlayerManager");
        RemotePlayerManager rm = remotes.AddComponent<RemotePlayerManager>();
        rm.remotePlayerParent = pm.remotePlayerParent;

        GameObject drops = Child(control, "DropItemManager");
        DropItemManager dm = drops.AddComponent<DropItemManager>();
        dm.dropItemParent = pm.dropitemParent;

        Child(control, "BossGraveManager").AddComponent<BossGraveManager>();

        GameObject major = Child(players, "MajorCharacter");
        // The major character lives under PlayerManager and is reached through its
        // PlayerController field.
        pm.PlayerController = major.AddComponent<PlayController>();

        GameObject camRig = Child(root, "MainCamera");
        GameObject cam = Child(camRig, "Camera");
        Camera camera = cam.AddComponent<Camera>();
        // This tag makes the camera the one Unity returns as Camera.main.
        cam.tag = "MainCamera";
        camRig.AddComponent<CameraManager>().MainCamera = camera;
        camRig.AddComponent<FreeLookCam>().CameraTrans = cam.transform;
        pm.cameraCurrent = camera;

        // Activating the root runs Awake on every component added above, including this
        // WorldManager's message registration.
        root.SetActive(true);

        GameObject uiCamera = UICamera();
        Transform stick = uiCamera.transform.Find("JoyStick");
        // The joystick is null when the UI camera has no JoyStick child, and ShowJoyStick then
        // does nothing.
        world.joyStick = stick != null ? stick.gameObject : null;
        GameObject headText = AddScreen(uiCamera, "UI/HeadText");
        HeadTextEffectManager hm = headText != null ? headText.GetComponent<HeadTextEffectManager>() : null;
        // The head-text pool is created only when the manager has none, so reusing an existing
        // HeadText keeps its entries. A missing prefab skips this step entirely.
        if (hm != null && (hm.hudTextGos == null || hm.hudTextGos.Count == 0))
        {
            hm.InitialHudtext();
        }
        AddScreen(uiCamera, "UI/MiniMap");
        return world;
    }

    /// <summary>界面根（"UI Root/Camera"），场景里没有时建一个</summary>
    private static GameObject UICamera()
    {
        // The scene's UI camera is reused when present. Otherwise an existing UI Root gets a new
        // Camera child, and if there is no UI Root, one is created on the UI layer.
        GameObject uiCamera = GameObject.Find("UI Root/Camera");
        if (uiCamera != null)
        {
            return uiCamera;
        }
        GameObject uiRoot = GameObject.Find("UI Root");
        if (uiRoot == null)
        {
            uiRoot = new GameObject("UI Root");
            uiRoot.layer = LayerMask.NameToLayer("UI");
            uiRoot.AddComponent<UIRoot>();
        }
        uiCamera = new GameObject("Camera");
        uiCamera.layer = uiRoot.layer;
        uiCamera.transform.SetParent(uiRoot.transform, false);
        uiCamera.AddComponent<Camera>();
        return uiCamera;
    }

    /// <summary>界面相机下加一个界面（按 Resources 路径），已有同名时不重复加</summary>
    private static GameObject AddScreen(GameObject uiCamera, string path)
    {
        // The object name is the last part of the path, so "UI/MiniMap" gives "MiniMap". A path
        // without '/' gives the whole path, because LastIndexOf returns -1.
        string name = path.Substring(path.LastIndexOf('/') + 1);
        Transform exist = uiCamera.transform.Find(name);
        if (exist != null)
        {
            return exist.gameObject;
        }
        // A missing resource yields null rather than an error, and no screen is added.
        GameObject prefab = Resources.Load(path) as GameObject;
        if (prefab == null)
        {
            return null;
        }
        GameObject go = NGUITools.AddChild(uiCamera, prefab);
        go.name = name;
        return go;
    }

    #endregion

    #region 世界相关的服务器消息

    /// <summary>注册世界相关的消息处理（选角界面和地图场景都会注册，重复注册只保留一份）</summary>
    public static void RegisterMessages()
    {
        MessageDispatch.Dispatcher.Register<s2c_begin_change_map_res>(OnBeginChangeMap);
        MessageDispatch.Dispatcher.Register<s2c_attchange>(OnAttChange);
        MessageDispatch.Dispatcher.Register<s2c_move>(OnMove);
        MessageDispatch.Dispatcher.Register<s2c_stop>(OnStop);
        MessageDispatch.Dispatcher.Register<s2c_lvl_up>(OnLevelUp);
        MessageDispatch.Dispatcher.Register<s2c_ply_msg>(RENAME_TP, OnRenameRes);
    }

    /// <summary>改名（c2s_ply_msg tp=17）的结果</summary>
    public const uint RENAME_TP = 17;

    /// <summary>
    /// 改名结果：成功时角色、头顶和角色列表换成改名面板里填的新名字并关上面板，失败时提示错误
    /// </summary>
    public static void OnRenameRes(s2c_ply_msg msg)
    {
        Pad_changeName pad = GUIManager.ChangeNamePanel;
        // A negative res is an error code, shown as a system message.
        if (msg.res < 0)
        {
            if (UIToolTipManager.Instance != null)
            {
                UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetSystemErrorMsg(msg.res), PopTipMsgType.SYSMSG_TYPE_RB1);
            }
            return;
        }
        // The new name is read from the rename panel, so nothing changes if the panel is gone or
        // its field is empty.
        if (pad == null || pad.LbNewName == null || string.IsNullOrEmpty(pad.LbNewName.value))
        {
            return;
        }
        string newName = pad.LbNewName.value;
        RoleInfo info = PlayerManager.characterInfo;
        info.name = newName;
        if (SystemManager.instance != null)
        {
            for (int i = 0; i < SystemManager.instance.mCharList.Count; i++)
            {
                // Every entry in the character list with this character's id gets the new name as
                // well.
                if ((uint)SystemManager.instance.mCharList[i].cid == info.cid)
                {
                    SystemManager.instance.mCharList[i].name = newName;
                }
            }
        }
        // The head label is updated only once the major character's components are initialized.
        if (GUIManager.headsDisplay != null && PlayController.Instance != null && PlayController.Instance.IsCompInitialed_get)
        {
            GUIManager.headsDisplay.HeadInfoShowModeChange(PlayController.Instance, false, newName);
        }
        pad.ShowPad(false);
    }

    /// <summary>
    /// 服务器同意换图（进游戏时也一样）：还在选角界面时先离开选角场景、建好地图场景，再开始换图
    /// </summary>
    public static void OnBeginChangeMap(s2c_begin_change_map_res msg)
    {
        if (msg.res < 0)
        {
            // Without the database the raw code is shown.
            string err = SystemManager.database != null ? SystemManager.database.GetSystemErrorMsg(msg.res) : msg.res.ToString();
            // On the character-select screen the error goes to its tips; elsewhere it appears as a
            // pop-up.
            if (CharacterBuilder.instance != null)
            {
                CharacterBuilder.instance.SetTips(err);
            }
            else if (UIToolTipManager.Instance != null)
            {
                UIToolTipManager.Instance.ShowPopTipMessage(err, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
            }
            return;
        }
        if (GameManager.Instance == null)
        {
            return;
        }
        // A static handler cannot run a coroutine itself, so GameManager hosts it.
        GameManager.Instance.StartCoroutine(_BeginChangeMap());
    }

    private static IEnumerator _BeginChangeMap()
    {
        if (MapManager.Instance == null)
        {
            if (CharacterBuilder.instance != null)
            {
                // PrepareEnter supplies the target map id before the select screen starts loading
                // the game.
                uint mapid = CharbuilderManager.Instance.PrepareEnter();
                CharacterBuilder.instance.StartCoroutine("_DoEnterGame");
                // The coroutine waits one frame at a time until the map scene's MapManager exists;
                // only then can the map id be stored on it.
                while (MapManager.Instance == null)
                {
                    yield return null;
                }
                MapManager.Instance._change_map_id = mapid;
            }
            else
            {
                // Outside character select, the world is built here within the same frame.
                BuildWorld();
            }
        }
        // This is reached in all three cases: the map manager was already present, was built here,
        // or was awaited.
        GameManager.Instance.onBeginChangeMap();
    }

    /// <summary>血量变化：主角与其他玩家（怪物由 MonsterManager 处理）</summary>
    public static void OnAttChange(s2c_attchange msg)
    {
        if (msg.hpchange == null)
        {
            return;
        }
        // The player's own hp changes go to the health component only after its components are
        // initialized; earlier changes are dropped.
        if (msg.iid == PlayerManager.characterInfo.iid)
        {
            if (PlayController.Instance != null && PlayController.Instance.IsCompInitialed_get)
            {
                PlayController.Instance.components.health.OnHpChange(msg.hpchange);
            }
        }
        else if (RemotePlayerManager.Instance != null && RemotePlayerManager.Instance.RemotePlayerControllers.ContainsKey(msg.iid))
        {
            // Ids that do not belong to a known remote player are ignored.
            RemotePlayerManager.Instance.UpdateHpChange(msg.iid, msg.hpchange);
        }
    }

    /// <summary>其他玩家移动（怪物由 MonsterManager 处理）</summary>
    public static void OnMove(s2c_move msg)
    {
        RemotePlayerController rpc;
        if (RemotePlayerManager.Instance != null && RemotePlayerManager.Instance.RemotePlayerControllers.TryGetValue(msg.iid, out rpc) && rpc != null)
        {
            rpc.components.locomotor.onMsgMoveTo(msg);
        }
    }

    public static void OnStop(s2c_stop msg)
    {
        RemotePlayerController rpc;
        if (RemotePlayerManager.Instance != null && RemotePlayerManager.Instance.RemotePlayerControllers.TryGetValue(msg.iid, out rpc) && rpc != null)
        {
            rpc.components.locomotor.Stop();
            // Server coordinates are in hundredths of a world unit, and y maps to z. For example,
            // x 1250 and y 300 place the player at (12.5, 0, 3).
            rpc.SetEntityPosition(new Vector3(msg.x / 100f, 0, msg.y / 100f));
        }
    }

    /// <summary>升级：主角记下升级前的属性，更新等级和上限，播升级表现；其他人更新等级</summary>
    public static void OnLevelUp(s2c_lvl_up msg)
    {
        if (msg.iid == PlayerManager.characterInfo.iid)
        {
            RoleInfo info = PlayerManager.characterInfo;
            // The old values are saved before the new ones are written, so the level-up view can
            // compare old and new.
            PlayerManager.temp_info.Save(info);
            info.level = msg.level;
            if (msg.pinfo != null)
            {
                info.max_hp = (int)msg.pinfo.max_hp;
                info.max_mp = (int)msg.pinfo.max_mp;
                info.max_dp = (int)msg.pinfo.max_dp;
                // Hp and mp are refilled to the new maxima, while dp only gets its new maximum.
                info.hp = info.max_hp;
                info.mp = info.max_mp;
            }
            if (GUIManager.MainGUIPanel != null)
            {
                GUIManager.MainGUIPanel.CheckLevelOrMission();
            }
            if (PlayerManager.Instance != null && PlayController.Instance != null && PlayController.Instance.IsCompInitialed_get)
            {
                PlayController.Instance.components.health.RefreshHpShow();
                PlayerManager.Instance.PlayMajorLevelUpEff();
            }
        }
        else if (PlayerManager.Instance != null)
        {
            // Other characters only get their level changed, and only if they are found with
            // attributes.
            BaseController bc = PlayerManager.Instance.get_Character_by_iid(msg.iid);
            if (bc != null && bc.BaseAttr != null)
            {
                bc.BaseAttr.level = msg.level;
            }
        }
    }

    #endregion
}

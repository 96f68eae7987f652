/*
 * Handles character-select results and the move into the game. Create and delete replies update
 * SystemManager's character list and selection. PrepareEnter finds the selected character by cid,
 * or else by selectIndex, fills the player info and returns its map. EnterMapLevel loads the map
 * scene and builds the world once that scene has loaded, and DoBack cancels that pending entry.
 * The singleton is created on first access when missing and cleared when destroyed.
 */
using NetSocket.Request;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 选角界面的流程：创建、删除角色的结果，选中角色进游戏（离开选角场景、进入地图场景）、返回登录
/// </summary>
public class CharbuilderManager : MonoBehaviour
{
    private static CharbuilderManager _instance;

    /// <summary>进游戏时要进入的地图（选中角色所在的地图）</summary>
    private uint enterMapid;

    public static CharbuilderManager Instance
    {
        get
        {
            // Adding the component runs Awake, which sets _instance and registers the handlers.
            if (_instance == null)
            {
                GameObject go = new GameObject("CharbuilderManager");
                _instance = go.AddComponent<CharbuilderManager>();
            }
            return _instance;
        }
    }

    public uint EnterMapid
    {
        get { return enterMapid; }
    }

    void Awake()
    {
        _instance = this;
        MessageDispatch.Dispatcher.Register<s2c_creat_char_res>(OnCreatCharRes);
        MessageDispatch.Dispatcher.Register<s2c_delete_char_res>(OnDeleteCharRes);
        WorldManager.RegisterMessages();
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>创建角色的结果：成功时新角色加入角色列表并选中，失败时提示</summary>
    public void OnCreatCharRes(s2c_creat_char_res msg)
    {
        CharacterBuilder cb = CharacterBuilder.instance;
        // A negative result or a missing character counts as failure: the create box is hidden and
        // the error text shown.
        if (msg.res < 0 || msg.cha == null)
        {
            if (cb != null)
            {
                cb.createBox.gameObject.SetActive(false);
                cb.SetTips(SystemManager.database.GetSystemErrorMsg(msg.res));
            }
            return;
        }
        SystemManager sm = SystemManager.instance;
        sm.mCharList.Add(msg.cha);
        // The new character is appended, so its index is the old count; with 2 characters it
        // becomes index 2.
        sm.selectIndex = (uint)(sm.mCharList.Count - 1);
        sm.cid = (uint)msg.cha.cid;
        sm.selChaCamp = msg.cha.camp;
        PlayerManager.characterInfo.SetFromCharInfo(msg.cha);
        enterMapid = (uint)msg.cha.mpid;
    }

    /// <summary>删除角色的结果：成功时从列表移除并刷新列表</summary>
    public void OnDeleteCharRes(s2c_delete_char_res msg)
    {
        CharacterBuilder cb = CharacterBuilder.instance;
        if (msg.res < 0)
        {
            if (cb != null)
            {
                cb.SetTips(SystemManager.database.GetSystemErrorMsg(msg.res));
            }
            return;
        }
        SystemManager sm = SystemManager.instance;
        // Removes every entry with that cid, then resets the selection to the first character.
        sm.mCharList.RemoveAll(c => (uint)c.cid == msg.cid);
        sm.selectIndex = 0;
        if (cb != null)
        {
            cb.ShowCharList(true);
        }
    }

    /// <summary>
    /// 要进游戏了：用选中的角色填好主角数据，记下要进的地图
    /// </summary>
    public uint PrepareEnter()
    {
        SystemManager sm = SystemManager.instance;
        CharInfo selected = null;
        for (int i = 0; i < sm.mCharList.Count; i++)
        {
            // A cid match is preferred over selectIndex.
            if ((uint)sm.mCharList[i].cid == sm.cid)
            {
                selected = sm.mCharList[i];
                break;
            }
        }
        // Falls back to selectIndex only when it is inside the list; otherwise enterMapid keeps
        // its earlier value.
        if (selected == null && sm.selectIndex < sm.mCharList.Count)
        {
            selected = sm.mCharList[(int)sm.selectIndex];
        }
        if (selected != null)
        {
            PlayerManager.characterInfo.SetFromCharInfo(selected);
            enterMapid = (uint)selected.mpid;
        }
        return enterMapid;
    }

    /// <summary>离开选角场景，进入地图场景（场景载入后建立游戏世界）</summary>
    public void EnterMapLevel()
    {
        // Removing before adding keeps a single subscription if EnterMapLevel is called twice.
        SceneManager.sceneLoaded -= OnSceneLoaded;
        SceneManager.sceneLoaded += OnSceneLoaded;
        SceneManager.LoadScene(SystemManager.mapLevel);
    }

    private static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Loads of other scenes are ignored. The handler unsubscribes only after the map scene
        // loads, so the world is built once.
        if (scene.name != SystemManager.mapLevel)
        {
            return;
        }
        SceneManager.sceneLoaded -= OnSceneLoaded;
        WorldManager.BuildWorld();
    }

    /// <summary>从选角界面返回登录：不再进游戏</summary>
    public void DoBack()
    {
        enterMapid = 0;
        // Unsubscribing here stops a pending map load from building the world.
        SceneManager.sceneLoaded -= OnSceneLoaded;
        PlayerManager.characterInfo.cid = 0;
    }
}

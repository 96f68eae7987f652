/*
 * Draws a minimap: a per-map texture that scrolls under the player, with icons for characters,
 * monsters, NPCs, bosses and map links parented to it. OnChangeMap passes the previous map's "_s"
 * name to LuaHelper.UnloadObject, clears the icon table, destroys old children and requests the
 * new texture. The LoadMiniMap callback then sets the name, the world-to-map Scale and the link
 * icons. Other code feeds positions through UpdatePos and RemoveIcon, keyed by object id, and
 * FixedUpdate recentres the map while the player moves.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiniMap : MonoBehaviour {
    public GameObject minimapPanel;
    public UISprite PlayIcon, RemoteIcon, NpcIcon, LinkIcon, MonsterIcon, bossIcon;
    public UILabel mapName, mapPos;
    /// <summary>
    /// Set in Awake, so it reads null until this component has woken.
    /// </summary>
    public static MiniMap instance
    {
        get
        {
            return _instance;
        }
    }
    private static MiniMap _instance;
    /// <summary>
    /// Map pixels per world unit, set in LoadMiniMap as size / Width; for example, size 256 and
    /// Width 512 give 0.5. It is zero until the first texture loads, so any icon placed before then
    /// lands at the origin.
    /// </summary>
    float Scale;
    uint mapId;

    public UITexture map;

    /// <summary>
    /// Icon sprites by object id, filled by UpdatePos and emptied by RemoveIcon and OnChangeMap.
    /// </summary>
    Dictionary<int, UISprite> mList = new Dictionary<int, UISprite>();
    string pos = string.Empty;

    void Awake()
    {
        _instance = this;
    }

    public uint getMapid()
    {
        return mapId;
    }

    public void OnClickMiniMap()
    {
        GUIManager.MapPanel.ShowPad(true);
    }

    private void LoadMiniMap(Texture2D t)
    {
        map.mainTexture = t;
        // Name, scale, size and links are set only when a texture arrives; a null texture leaves
        // the previous values and adds no link icons.
        if (t != null)
        {
            var curMapInfo = SystemManager.database.GetMapInfo((int)mapId);
            mapName.text = curMapInfo.name;
            Scale = curMapInfo.size * 1.0f / curMapInfo.Width;
            map.width = curMapInfo.size;
            map.height = curMapInfo.size;

            // Offsetting the map by the player's negated, scaled position keeps the player's point
            // at the panel centre. A player at x 100, z 40 with Scale 0.5 puts the map at (-50,
            // -20, 0); world z becomes map y.
            map.transform.localPosition = new Vector3(-PlayController.Instance.GetReadyBc().CacheTrans.position.x * Scale,
                -PlayController.Instance.GetReadyBc().CacheTrans.position.z * Scale, 0);
            _initMapLink();
        }
    }

    public void OnChangeMap(uint mapid)
    {
        // This still uses the old mapId, so the name unloaded here belongs to the outgoing map.
        var info = SystemManager.database.GetMapInfo((int)mapId);
        if (info != null)
        {
            LuaHelper.UnloadObject(info.fileName + "_s");
        }
        mapId = mapid;
        // Ids from the old map are forgotten, so UpdatePos creates fresh icons for the new one.
        mList.Clear();
        
        var curMapInfo = SystemManager.database.GetMapInfo((int)mapId);
        if (curMapInfo == null)
            return;

        NGUITools.DestroyChildren(map.transform);

        // The texture arrives through the LoadMiniMap callback, and Scale keeps the old map's
        // value until then.
        LuaHelper.LoadTexture(curMapInfo.fileName + "_s", LoadMiniMap);

        // Shows integer world coordinates at once; FixedUpdate replaces this text with
        // UIUtility.get00to100 values once the player runs, attacks or jumps.
        mapPos.text = ((int)PlayController.Instance.GetReadyBc().CacheTrans.position.x).ToString() + "," + ((int)PlayController.Instance.GetReadyBc().CacheTrans.position.z).ToString();
    }

    Vector3 cacheEA = Vector3.zero;
    void FixedUpdate()
    {
        if (PlayController.Instance != null && PlayController.Instance.MainObject != null && map != null)
        {
            // In any other state, the map offset and the coordinate text stay where they were.
            if (PlayController.Instance.ObState == ObjectState.Run || 
                PlayController.Instance.ObState == ObjectState.Attack || 
                PlayController.Instance.ObState == ObjectState.Jump)
            {
                 map.transform.localPosition = new Vector3(-PlayController.Instance.GetReadyBc().CacheTrans.position.x * Scale,
                -PlayController.Instance.GetReadyBc().CacheTrans.position.z * Scale, 0);

                pos = string.Format("{0},{1}", UIUtility.get00to100((uint)PlayController.Instance.GetReadyBc().CacheTrans.position.x), UIUtility.get00to100((uint)PlayController.Instance.GetReadyBc().CacheTrans.position.z));
                mapPos.text = pos;
            }
        }

        if (FreeLookCam.Instance != null && cacheEA != FreeLookCam.Instance.transform.localEulerAngles) 
        {
            cacheEA = FreeLookCam.Instance.transform.localEulerAngles;
        }
    }

    void _initMapLink()
    {
        if (MapManager.Instance._mapInfo != null)
        {
            // Adds one half-scale LinkIcon copy per link of the current map, placed at the link's
            // x and y times Scale.
            for (int i = 0; i < MapManager.Instance._mapInfo.Link.Count; i++)
            {
                var link = MapManager.Instance._mapInfo.Link[i];
                UISprite sprite = Instantiate(LinkIcon) as UISprite;
                sprite.transform.parent = map.transform;
                sprite.transform.localScale = Vector3.one * 0.5f;
                sprite.transform.localPosition = new Vector3(link.x, link.y, 0) * Scale;
            }
        }
    }

    /// <summary>
    /// Creates an icon the first time an id is seen, then moves it on every call. Types other than
    /// the five listed get no sprite and are ignored. pos is in world space, with x and z scaled
    /// into map x and y.
    /// </summary>
    public void UpdatePos(int id, ObjectType type, Vector3 pos)
    {
        if (map != null)
        {
            if (!mList.ContainsKey(id))
            {
                UISprite sprite = null;

                if (type == ObjectType.MajorCharacter)
                {
                    sprite = Instantiate(PlayIcon) as UISprite;
                }
                else if (type == ObjectType.Monster)
                {
                    sprite = Instantiate(MonsterIcon) as UISprite;
                }
                else if (type == ObjectType.RemoteCharacter)
                {
                    sprite = Instantiate(RemoteIcon) as UISprite;
                }
                else if (type == ObjectType.Npc)
                {
                    sprite = Instantiate(NpcIcon) as UISprite;
                }
                else if (type == ObjectType.Boss)
                {
                    sprite = Instantiate(bossIcon) as UISprite;
                }

                if (sprite != null)
                {
                    // Naming the sprite by id makes it identifiable in the hierarchy.
                    sprite.name = id.ToString();
                    sprite.transform.parent = map.transform;
                    sprite.transform.localScale = Vector3.one;
                    mList.Add(id, sprite);
                }
            }
            if (mList.ContainsKey(id))
            {
                // While the large map panel is shown, monster and remote-character positions are
                // also forwarded to it.
                if (type == ObjectType.Monster && GUIManager.MapPanel.IsShow())
                    GUIManager.MapPanel.UpdateMonsterPos(id, pos);
                else if (type == ObjectType.RemoteCharacter && GUIManager.MapPanel.IsShow())
                    GUIManager.MapPanel.UpdateRemoterPos(id, pos);
                // Only the player icon rotates. The yaw is negated because world yaw and UI z
                // rotation turn in opposite senses.
                if (type == ObjectType.MajorCharacter)
                    mList[id].transform.localEulerAngles = new Vector3(0, 0, -PlayController.Instance.GetReadyBc().CacheTrans.localEulerAngles.y);
                mList[id].transform.localPosition = new Vector3(pos.x * Scale, pos.z * Scale, 0);
            }
        }
    }

    /// <summary>
    /// Unknown ids are ignored, so removing the same id twice does nothing.
    /// </summary>
    public void RemoveIcon(int id)
    {
        if (mList.ContainsKey(id))
        {
            Destroy(mList[id].gameObject);
            mList.Remove(id);
        }
    }

    /// <summary>
    /// Swaps an NPC's icon sprite: type 1 and type 3 each pick their own sprite, and any other
    /// value falls back to a third. NPCs without an icon yet are skipped.
    /// </summary>
    public void UpdateNpcState(Map_npcInfo npc,int type)
    {
        if(mList.ContainsKey((int)npc.nid))
        {
            if(type == 1)
            {
                mList[(int)npc.nid].spriteName = "感叹号";
            }
            else if (type == 3)
            {
                mList[(int)npc.nid].spriteName = "问号";
            }else
            {
                mList[(int)npc.nid].spriteName = "副盟主";
            }
        }
    }
}

/*
 * Spawns an NPC from server info and then manages it each frame. Spawn runs the _Spawn coroutine,
 * which looks up the NPC template, waits for its model to load, and stops early if the NPC was
 * removed during loading. It then places the model on the terrain and, unless the NPC is fake,
 * registers it with attributes, a shadow and a head display. Callbacks run in this order:
 * info.doAction, the caller's action, then any action given to WhenSpawnDone. Update does nothing
 * for fake NPCs; for the rest it toggles visibility by distance, plays idle animations and removes
 * timed NPCs.
 */
using AssetBundles;
using System;
using System.Collections;
using System.Collections.Generic;
using Cross;
using Nordarix;
using UnityEngine;


public class NPCController : BaseController
{
    /// <summary>
    /// Each Awake overwrites this, so Instance returns the most recently awakened NPC.
    /// </summary>
    static NPCController _instance;
    NpcData npcTemplate = null;
    /// <summary>
    /// Update removes the NPC once the app timer minus ctm reaches dis_tm, and only while both
    /// values are above zero.
    /// </summary>
    public double ctm = 0;
    public double dis_tm = 0;

    public bool IsFakeNpc = false;
    private Action DoneAction = null;


    public NPCController()
      : base()
    {
    }

    public static NPCController Instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        ObType = ObjectType.Npc;
        _instance = this;
        // If parsing fails, TryParse writes 0 into playfunnytick and replaces its default of 10.
        float.TryParse((string)LoadConfigManager.clientGeneralConfig.GetCommonConf("npcplayfunnyIdleTick"), out playfunnytick);
    }

    public NpcData getData()
    {
        return this.npcTemplate;
    }

    public void Spawn(NPCInfo info, Action<NPCController> doneaction, bool isFake)
    {
        // The coroutine is hosted by GameManager.assetBundleNew, not by this component.
        GameManager.assetBundleNew.StartCoroutine(_Spawn(info, doneaction, isFake));
    }

    IEnumerator _Spawn(NPCInfo info, Action<NPCController> doneaction, bool isfake)
    {
        // For example, nid 42 gives IID 100000042; this key is used for Recipients and for
        // RemoveNpc.
        IID = info.nid + 100000000;
        ctm = info.ctm;
        dis_tm = info.dis_tm;

        yield return null;
        // An unknown nid ends spawning silently, and none of the callbacks run.
        if (SystemManager.database.npcIndexs.TryGetValue((int)info.nid, out npcTemplate) == false)
        {

            yield break;
        }
        int modelId = npcTemplate.modelId;
        ABLoadInfo abinfo = GameManager.assetBundleNew.CreateModelAB(modelId, false);
        if (abinfo == null)
        {
            Debug.LogError(" npc modelid" + modelId + " not exist");
            yield break;
        }
        // Polls once per frame until the bundle finishes loading.
        while (!abinfo.IsDone)
        {
            yield return null;
        }
        if (abinfo.objInst == null)
        {
            yield break;
        }



        MainObject = this.gameObject;
        CoreModel = abinfo.objInst as GameObject;

        // If the NPC was removed while loading, the host and the model are both destroyed and no
        // callbacks fire.
        if (IsRemoved)
        {
            GameObject.Destroy(gameObject);
            GameObject.Destroy(CoreModel);
            yield break;
        }
        isModelSpawnedOver = true;

        if (CoreModel == null)
        {
            Debug.Log("generate npc model " + modelId + " error");
            yield break;
        }
        CacheTrans = MainObject.transform;
        CoreModel.transform.SetParent(this.transform);
        CoreModel.transform.localPosition = Vector3.zero;
        CoreModel.transform.localEulerAngles = Vector3.zero;
        CoreModel.transform.localScale = npcTemplate.modelscale * Vector3.one;

        // Colliders become triggers on the Npc layer.
        Collider[] colliders = MainObject.GetComponentsInChildren<Collider>();
        foreach (Collider c in colliders)
        {
            CheckEnvironment.SetLayer(c.gameObject, SceneLayer.Npc);
            c.isTrigger = true;
        }

        Transform[] objs = MainObject.GetComponentsInChildren<Transform>();
        foreach (Transform o in objs)
        {
            CheckEnvironment.SetLayer(o.gameObject, SceneLayer.Npc);
        }

        MainObject.transform.position = TerrainWorldManager.RaycastPos(info.pos);
        // nr counts 45-degree steps; for example, nr 3 gives a yaw of 135 degrees.
        MainObject.transform.localRotation = Quaternion.Euler(0, info.nr * 45, 0);
        IsInitial = true;
        if (!CoreModel.activeSelf)
        {
            CoreModel.SetActive(true);
        }
        ModelReadyInit(false);
        // This runs after the Npc layer pass above, so layer 21 is what remains on MainObject and
        // all its children.
        MainObject.layer = 21;
        NGUITools.SetChildLayer(MainObject.transform, 21);
        if (isfake == false)
        {
            SkillManager.CreateShadow(CoreModel, npcTemplate.radius, (go) =>
            {
                shadow = go.transform;
            });
            components.attr = new AttributeInfo(this);
            components.attr.npcTemplate = this.npcTemplate;
            PlayerManager.Instance.Recipients[IID] = this;

            // create name display box
            if (GUIManager.headsDisplay)
            {
				mHeadInfoIndex = GUIManager.headsDisplay.AddHeadInfo(CoreModel,(int)ObType, npcTemplate.name, null, false);
				GUIManager.headsDisplay.UpdateHeadDisplay(this, false, 0);
            }
        }

        if (info.doAction != null)
        {
            info.doAction();
        }

        if (isfake == true)
        {
            IsFakeNpc = true;

        }

        if (doneaction != null)
        {
            doneaction(this);
        }

        // The action is cleared after one use, so a WhenSpawnDone call made after spawning has
        // finished never runs.
        if (DoneAction != null)
        {
            DoneAction();
            DoneAction = null;
        }
    }

    public void WhenSpawnDone(Action act)
    {
        DoneAction = act;
    }
    float timer = 0f;
    float updateTick = 0.6f;

    float playfunnyidletmer = 0f;
    float playfunnytick = 10f;
    void Update()
    {
        if (IsFakeNpc == true)
        {
            return;
        }
        // Throttled to once every 0.6 seconds: the model is hidden when it is more than 10 units
        // from the player's model and shown again when it comes within range.
        if (timer < Time.time)
        {
            timer = Time.time + updateTick;

            if (CoreModel != null && PlayController.Instance != null && PlayController.Instance.CoreModel != null)
            {
                if (Vector3.Distance(CoreModel.transform.position, PlayController.Instance.CoreModel.transform.position) > 10f)
                {
                    if (CoreModel.activeSelf == true)
                    {
                        CoreModel.SetActive(false);
                    }
                }
                else
                {
                    if (CoreModel.activeSelf == false)
                    {
                        CoreModel.SetActive(true);
                    }
                }
            }
        }


        if (playfunnyidletmer < Time.time)
        {
            // With the default tick, the next idle animation comes 10 to 15 seconds later.
            playfunnyidletmer = Time.time + playfunnytick + 5f * UnityEngine.Random.value;
            if (AnimState != null && CoreModel.activeSelf == true)
            {
                AnimState.NpcFunnyIdle();
            }
        }




        ///销毁npc
        if (ctm > 0 && dis_tm > 0)
        {
            // For example, with ctm 100 and dis_tm 30, removal happens once the timer reaches 130;
            // zeroing both values stops repeated removal calls.
            if (dis_tm <= APP.Instance.timer.getTimer() - ctm)
            {
                NpcManager.Instance.RemoveNpc(IID);
                ctm = 0;
                dis_tm = 0;
            }
        }
    }


}

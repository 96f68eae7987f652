/*
 * Creates NPC objects from map data and keeps the non-fake ones in NpcControllers. AddNPC spawns
 * an NPC at once if it is within 10 units of the player on the ground plane; otherwise it parks it
 * in waitingSpawnNpc, and CheckSapwnNpc polls that queue and spawns entries as the player comes
 * near. waitingFakeNpc remembers which parked NPCs are fake, so the flag survives until spawn. NPC
 * iids are their nid plus 100000000, which AddNPC, GetNpc and RemoveNpc rely on.
 */
using UnityEngine;
using NetSocket.Request;
using System.Collections.Generic;

///<summary>
///npc manager
///</summary>
public class NpcManager : MonoBehaviour
{
    //instance
    public GameObject npcParent;
    private static NpcManager _instance;
    public List<NPCController> NpcControllers = new List<NPCController>();
    /// <summary>
    /// nid mapped to the NPC info waiting for the player to come within range.
    /// </summary>
    private Dictionary<uint, NPCInfo> waitingSpawnNpc = new Dictionary<uint, NPCInfo>(30);  //标记过距离以后远处生成的npc
    private List<uint> toremove = new List<uint>(30);  //标记移除waitingSpawnNpc的
    private HashSet<uint> waitingFakeNpc = new HashSet<uint>();

    public static NpcManager Instance
    {
        get { return _instance; }
    }


    public void AddNPC(Map_npcInfo npc)
    {
        // An NPC already registered under nid + 100000000 in Recipients is not added again.
        if (!PlayerManager.Instance.Recipients.ContainsKey(npc.nid + 100000000))
        {
            NPCInfo info = new NPCInfo();
            info.nid = npc.nid;
            info.nr = npc.nr;
            info.pos = new Vector3(npc.x, 0, npc.y);
            info.ctm = npc.ctm;
            info.dis_tm = npc.dis_tm;
            info.doAction = npc.doAction;

            if (CheckNpcCanSpawn(info.pos))
                Spawn(info, null, npc.isVir);
            else
            {
                waitingSpawnNpc[info.nid] = info;
                // Re-adding a parked nid overwrites its info and updates its fake flag, so the
                // flag always matches the latest call.
                if (npc.isVir) waitingFakeNpc.Add(info.nid); else waitingFakeNpc.Remove(info.nid);
            }
        }
    }

    public void CheckSapwnNpc()
    {
        // With nothing queued this returns before any work.
        if (waitingSpawnNpc.Count == 0)
            return;
        toremove.Clear();
        var it = waitingSpawnNpc.GetEnumerator();
        while (it.MoveNext())
        {
            if (CheckNpcCanSpawn(it.Current.Value.pos))
            {
                // HashSet.Remove returns whether the nid was there, so it gives the fake flag and
                // clears it in one call.
                Spawn(it.Current.Value, null, waitingFakeNpc.Remove(it.Current.Value.nid));
                toremove.Add(it.Current.Value.nid);
            }
        }
        it.Dispose();
        // Spawned entries are removed after enumeration, because the dictionary cannot change
        // while it is being enumerated.
        for (int i = 0; i < toremove.Count; i++)
        {
            if (waitingSpawnNpc.ContainsKey(toremove[i]))
            {
                waitingSpawnNpc.Remove(toremove[i]);
            }
        }
    }

    private bool CheckNpcCanSpawn(Vector3 npcPos)
    {
        // Without a player transform nothing can spawn, so NPCs stay queued.
        if (PlayController.Instance == null || PlayController.Instance.CacheTrans == null)
        {
            return false;
        }
        Vector3 playerPos;
        Vector3 playerPosY = PlayController.Instance.CacheTrans.position;
        // Height is set to 0 so only ground distance counts, e.g. an NPC at (3, 0, 4) and a player
        // at (0, 5, 0) are 5 apart and can spawn.
        playerPos = new Vector3(playerPosY.x, 0, PlayController.Instance.CacheTrans.position.z);
        if (Vector3.Distance(npcPos, playerPos) > 10f)
        {
            return false;
        }

        return true;
    }

    public void Spawn(NPCInfo info, System.Action<NPCController> doneAction = null, bool isfake = false)
    {
        GameObject npcObject = new GameObject();
        npcObject.name = "NPC_" + info.nid;
        npcObject.transform.parent = npcParent.transform;
        NPCController npcController = npcObject.AddComponent<NPCController>();
        //防止假人npc在自动任务中导向假人npc
        if (!isfake)
        {
            // Fake NPCs are never listed here, so GetNpc, RemoveNpc and Dispose do not reach them.
            NpcControllers.Add(npcController);
        }
        npcController.Spawn(info, doneAction, isfake);

    }

    void Awake()
    {
        _instance = this;
    }

    void OnDestroy()
    {
        _instance = null;
    }


    public NPCController GetNpc(uint npicid)
    {
        for (int i = 0; i < NpcControllers.Count; i++)
        {
            // Each listed iid minus 100000000 is compared with npicid, e.g. iid 100000012 matches
            // nid 12.
            if (npicid == (NpcControllers[i].IID - 100000000))
            {
                return NpcControllers[i];
            }
        }
        return null;
    }

    /// <summary>
    /// remove single npc
    /// </summary>
    /// <param name="iid"></param>
    public void RemoveNpc(uint iid)
    {
        // Takes the full iid; the Recipients entry is removed even when no listed controller
        // matches.
        if (PlayerManager.Instance.Recipients.ContainsKey(iid))
        {
            PlayerManager.Instance.Recipients.Remove(iid);
        }
        for (int i = 0; i < NpcControllers.Count; i++)
        {
            NPCController c = NpcControllers[i];
            if (c.IID == iid)
            {
                NpcControllers[i].RemoveFromScene();
                NpcControllers.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// remove all npc
    /// </summary>
    public void Dispose()
    {
        // Only listed, non-fake NPCs are removed from the scene; the queues are then cleared so
        // parked NPCs never spawn.
        var it = NpcControllers.GetEnumerator();
        while (it.MoveNext())
        {
            if (PlayerManager.Instance.Recipients.ContainsKey(it.Current.IID))
            {
                PlayerManager.Instance.Recipients.Remove(it.Current.IID);
            }
            if (it.Current != null)
            {
                it.Current.RemoveFromScene();
            }

        }
        it.Dispose();
        waitingSpawnNpc.Clear();
        waitingFakeNpc.Clear();
        toremove.Clear();
        NpcControllers.Clear();
    }

}

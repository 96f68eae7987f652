/*
 * Turns server drop-item records into scene objects and keeps one DropItemController per drop id
 * in _dropItems. Spawn starts a coroutine that picks a model name from the drop's contents.
 * AddDropObj then reuses a cached model or loads its asset bundle, places it on the terrain under
 * dropItemParent and registers the controller. RemoveDropobj and Dispos undo that registration,
 * asking each controller to take its object out of the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NetSocket.Request;
using AssetBundles;

///<summary>
///掉落物管理controller
///</summary>
public class DropItemManager : MonoBehaviour
{
    //instance
    public GameObject dropItemParent;
    private static DropItemManager _instance;

    public static DropItemManager Instance
    {
        get { return _instance; }
    }

    //drop
    [HideInInspector]
    public Dictionary<uint, DropItemController> _dropItems = new Dictionary<uint, DropItemController>(); //掉落物controller

    void Awake()
    {
        // Instance is null until Awake runs and again after OnDestroy, so callers can only reach
        // the manager while it is alive.
        _instance = this.GetComponent<DropItemManager>();
    }

    void OnDestroy()
    {
        _instance = null;
    }

    public void Spawn(dropItem item)
    {
        StartCoroutine(StartSpawn(item));
    }

    public IEnumerator StartSpawn(dropItem item)
    {
        // Ids already in _dropItems are ignored, but an id is only added at the end of AddDropObj,
        // once its model is placed.
        if (!_dropItems.ContainsKey(item.dpid))
        {
            string dropitem = string.Empty;
            // Gold takes the first model name; item, equipment and any other drop all use the
            // second.
            if (item.gold != null)
            {
                dropitem = "rj_diaoluo_qian";
            }
            else if (item.itm != null || item.eqp != null)
            {
                dropitem = "rj_diaoluo_baoguo";
            }
            else
            {
                dropitem = "rj_diaoluo_baoguo";
            }
            // The y of 20 is not kept, because AddDropObj replaces the position with a terrain
            // raycast from that height. item.x and item.y become world x and z.
            yield return StartCoroutine(AddDropObj(item, AssetBundles.AssetBundleManagerNew.DirCharacter, dropitem, new Vector3((float)item.x, 20, (float)item.y), dropItemParent));
        }
    }


    /// <summary>
    /// 选入掉落物
    /// </summary>
    public IEnumerator AddDropObj(dropItem item, string path, string objname, Vector3 pos, GameObject parent)
    {
        // The model id is read from the general config under the object name, used for the cache
        // lookup and later stored on the controller.
        int modelid = LoadConfigManager.clientGeneralConfig.GetCommonConf(objname)._int;
        GameObject obj = GameManager.objectCacheMgr.SpawnByModelID(CacheType.ResName_Model, modelid, true);
        
        if (obj == null)
        {
            // On a cache miss the prefab path is path + objname + PrefabSuffix, and the coroutine
            // waits one frame at a time until the load reports IsDone.
            var abinfo = GameManager.assetBundleNew.CreatAB(path + objname + AssetBundleManagerNew.PrefabSuffix, objname, false, true, AssetBundles.AssetType.Normal, false, false, true);
            while (!abinfo.IsDone)
            {
                yield return null;
            }
            // A finished load with no instance logs an error and stops without registering the
            // drop, so a later Spawn for the same id will try again.
            if (abinfo.objInst == null)
            {
                Debug.LogError(" dropitem not exist ");
                yield break;
            }
            obj = abinfo.objInst as GameObject;
        }
        if (obj != null)
        {
            NGUITools.SetLayer(obj, 19);
            obj.transform.position = TerrainWorldManager.RaycastPos(new Vector3(pos.x, 20f, pos.z));
            obj.transform.parent = parent.transform;
            if (!obj.activeSelf)
            {
                obj.SetActive(true);
            }
            // Drop 42, for example, is named dp_42.
            obj.name = "dp_" + item.dpid;
            DropItemController dpc = obj.AddComponent<DropItemController>();
            dpc.dpitem = item;
            dpc.modelId = modelid;
            dpc.UpdateData();
            // Dictionary.Add throws if the id is already present.
            _dropItems.Add(item.dpid, dpc);
        }
    }

    /// <summary>
    /// Unknown ids do nothing; a known controller leaves the scene before its entry is removed.
    /// </summary>
    public void RemoveDropobj(uint dpid)
    {
        if (_dropItems.ContainsKey(dpid))
        {
            _dropItems[dpid].RemoveDropItemFromScene();
        }
        _dropItems.Remove(dpid);
    }

    /// <summary>
    /// All controllers leave the scene first, and the map is then cleared in one step, because
    /// entries cannot be removed while the foreach runs.
    /// </summary>
    public void Dispos()
    {
        foreach (var kp in _dropItems)
        {
            kp.Value.RemoveDropItemFromScene();

        }
        _dropItems.Clear();
    }
}

/*
 * Manages the current map scene and the objects placed in it. LoadMap loads a map's scene bundle,
 * remembers its file name in currentScene and then unloads the bundle. Before a map change,
 * ReleaseTerrianRes destroys placed effects and releases map bundles only when currentScene is
 * set. AddSceneParticle places effects on the ground through RaycastPos and records them in
 * sceneObjects for ClearObjects, while the static helpers snap positions to ground on layer 8 and
 * set the ambient light.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssetBundles;

/// <summary>
/// 地形与场景：加载/释放地图场景，地面高度（射线落点），场景里的传送点、跳点、安全区特效，
/// 以及按地图表设置场景光照
/// </summary>
public class TerrainWorldManager : MonoBehaviour
{
    /// <summary>地面所在层</summary>
    public const int TerrainLayerMask = 1 << 8;
    /// <summary>射线起点在目标点上方的高度</summary>
    public const float RayHeight = 200f;

    private string currentScene;
    private readonly List<GameObject> sceneObjects = new List<GameObject>();

    /// <summary>
    /// 地面上的落点：从 pos 上方向下打射线，打到地面取交点，否则原样返回
    /// </summary>
    public static Vector3 RaycastPos(Vector3 pos)
    {
        RaycastHit hit;
        Vector3 origin = new Vector3(pos.x, pos.y + RayHeight, pos.z);
        // The ray spans from RayHeight above pos to RayHeight below it, so a pos.y of 10 casts
        // from 210 down to −190.
        if (Physics.Raycast(origin, Vector3.down, out hit, RayHeight * 2f, TerrainLayerMask))
        {
            return hit.point;
        }
        return pos;
    }

    /// <summary>
    /// 跳跃的落点：从 pos 的高度向下找地面，没有地面时落在 pos 的水平位置、高度 0
    /// </summary>
    public static Vector3 JumpRayCast(Vector3 pos)
    {
        RaycastHit hit;
        // Unlike RaycastPos, the ray starts at pos itself, so ground above pos is never found.
        if (Physics.Raycast(pos, Vector3.down, out hit, RayHeight, TerrainLayerMask))
        {
            return hit.point;
        }
        return new Vector3(pos.x, 0f, pos.z);
    }

    /// <summary>
    /// 按地图表的光照颜色与强度设置场景环境光
    /// </summary>
    public static void CheckCameraEff(int mapid)
    {
        if (SystemManager.database == null)
        {
            return;
        }
        MapInfoConfig info = SystemManager.database.GetMapInfo(mapid);
        // Zero or negative intensity leaves the current ambient light unchanged.
        if (info == null || info.Intensity <= 0f)
        {
            return;
        }
        Color c = new Color(info.R / 255f, info.G / 255f, info.B / 255f, 1f);
        // Multiplying a Color by a float scales alpha too, so R 255, G 0, B 0 at intensity 0.5
        // gives (0.5, 0, 0, 0.5).
        RenderSettings.ambientLight = c * info.Intensity;
    }

    /// <summary>
    /// 加载地图的场景
    /// </summary>
    public IEnumerator LoadMap(uint mapid, bool isAsync)
    {
        MapInfoConfig info = SystemManager.database != null ? SystemManager.database.GetMapInfo((int)mapid) : null;
        if (info == null || string.IsNullOrEmpty(info.fileName))
        {
            Debug.LogError("TerrainWorldManager: no map " + mapid);
            yield break;
        }
        ABLoadInfo ab = GameManager.assetBundleNew.CreatScene(info.fileName, true, isAsync, false, true);
        // Polls once per frame until the bundle reports that it is done.
        while (!ab.IsDone)
        {
            yield return null;
        }
        currentScene = info.fileName;
        UnloadScene(currentScene);
    }

    /// <summary>
    /// 切换地图前释放：地形换了时清掉场景物体并释放场景资源
    /// </summary>
    public IEnumerator ReleaseTerrianRes(bool landresChange, bool unloadUnused)
    {
        ClearObjects();
        if (landresChange && !string.IsNullOrEmpty(currentScene))
        {
            AssetBundleManagerNew.ReleaseMapRelevantBundle();
            // Clearing currentScene stops a later release, with no new load in between, from
            // releasing again.
            currentScene = null;
        }
        // Waiting one frame lets the deferred Destroy calls from ClearObjects complete before
        // unused assets are unloaded.
        yield return null;
        if (unloadUnused)
        {
            yield return Resources.UnloadUnusedAssets();
        }
    }

    /// <summary>
    /// 场景加载完后释放场景的资源包（场景本身保留）
    /// </summary>
    public void UnloadScene(string sceneName)
    {
        // The bundle path places the lowercased scene name between the scene directory and the
        // bundle suffix.
        AssetBundleManagerNew.UnloadAssetBundle(AssetBundleManagerNew.DirScene + sceneName.ToLower() + AssetBundleManagerNew.AssetSuffix, false);
    }

    /// <summary>
    /// 地图换好后恢复主界面，按等级与任务重新判断功能图标
    /// </summary>
    public void MapChangeInitPanel()
    {
        if (GUIManager.MainGUIPanel != null)
        {
            if (!GUIManager.MainGUIPanel.IsShow())
            {
                GUIManager.MainGUIPanel.ShowPad(true);
            }
            GUIManager.MainGUIPanel.CheckLevelOrMission();
        }
    }

    /// <summary>
    /// 在场景的若干位置（服务器坐标）放特效；gotoMapids 为传送点通往的地图（特效名后缀）
    /// </summary>
    public IEnumerator AddSceneParticle(string particleName, List<Vector2> poss, List<int> gotoMapids = null)
    {
        if (string.IsNullOrEmpty(particleName) || poss == null)
        {
            yield break;
        }
        for (int i = 0; i < poss.Count; i++)
        {
            ABLoadInfo ab = GameManager.assetBundleNew.CreatParticleAB(particleName, false, true, true);
            while (!ab.IsDone)
            {
                yield return null;
            }
            GameObject go = ab.objInst as GameObject;
            if (go == null)
            {
                // A failed load skips that position, so sceneObjects can end up with fewer entries
                // than poss.
                continue;
            }
            // When a goto list is given, the effect name gets "_" plus the target map id at the
            // same index, so "portal" going to map 1002 becomes "portal_1002".
            go.name = gotoMapids != null && i < gotoMapids.Count ? particleName + "_" + gotoMapids[i] : particleName;
            // The server's x and y become game x and z at height 20 through APP.GetGamePos, and
            // the point is then dropped to the ground.
            go.transform.position = RaycastPos(APP.GetGamePos(new Vector3(poss[i].x, 20f, poss[i].y)));
            go.SetActive(true);
            sceneObjects.Add(go);
        }
    }

    /// <summary>清掉放在场景里的特效</summary>
    public void ClearObjects()
    {
        for (int i = 0; i < sceneObjects.Count; i++)
        {
            // Objects already destroyed elsewhere compare equal to null in Unity and are skipped.
            if (sceneObjects[i] != null)
            {
                Destroy(sceneObjects[i]);
            }
        }
        sceneObjects.Clear();
    }
}

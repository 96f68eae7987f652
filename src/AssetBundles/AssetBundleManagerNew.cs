/*
 * Loads game assets from asset bundles whose paths are built from a category folder, the
 * lower-cased name and a suffix, such as ui/ + loginpanel + .prefab.unity3d. Each Creat call fills
 * an ABLoadInfo and hands it to Begin, which counts it as loading and finishes it on a later
 * frame. Finish loads the asset, instantiates GameObjects unless disableInst is set, and marks the
 * info done. Loaded bundles sit in a static table with their manifest dependencies, and the
 * Release methods unload them by type or by map relevance. Missing assets fall back to Resources,
 * then to placeholders for art types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AssetBundles
{
    /// <summary>
    /// 资源包管理：按类别目录从 bundle（先持久化目录里下载更新的，再随包的 StreamingAssets）加载
    /// 界面、模型、特效、声音、贴图、过场与场景；bundle 不存在时退回 Resources。
    /// 缺少的美术资源（模型、特效、声音、贴图）给空白占位，界面缺失则结果为 null。
    /// </summary>
    public class AssetBundleManagerNew : MonoBehaviour
    {
        /// <summary>资源包目录（拼在资源服务器地址、持久化目录、StreamingAssets 后面）</summary>
        public const string AssetBundleDir = "/AssetBundles/";
        public const string DirUI = "ui/";
        public const string DirCharacter = "character/";
        public const string DirParticle = "particle/";
        public const string DirAudio = "audio/";
        public const string DirTexture = "texture/";
        public const string DirScene = "scene/";
        public const string DirCutscene = "cutscene/";
        public const string PrefabSuffix = ".prefab.unity3d";
        public const string AssetSuffix = ".unity3d";

        /// <summary>
        /// With the defaults (streaming true, persist false), BundlePath looks only in
        /// StreamingAssets. The persistent directory is checked first only when persist is on or
        /// streaming is off.
        /// </summary>
        public static bool LoadAssetbundleFromStreamAssets = true;
        public static bool LoadAssetbundleFromPersistPath = false;

        private static string s_streamingDir;
        private static string s_persistDir;

        private class LoadedBundle
        {
            /// <summary>
            /// The type and map flag are kept for each bundle so the Release methods can choose
            /// which bundles to unload.
            /// </summary>
            public AssetBundle bundle;
            public AssetType type;
            public bool isMapRelevant;
        }

        private static readonly Dictionary<string, LoadedBundle> s_loaded = new Dictionary<string, LoadedBundle>();
        /// <summary>
        /// One manifest per asset type. LoadBundle reads dependency lists from it, so dependencies
        /// are loaded only for types whose manifest has been set through SetManifest.
        /// </summary>
        private static readonly Dictionary<AssetType, AssetBundleLoadManifestOperation> s_manifests = new Dictionary<AssetType, AssetBundleLoadManifestOperation>();
        /// <summary>动态与静态界面都用的图集，释放界面 bundle 时保留</summary>
        private static readonly List<string> s_dyAndStcAtlases = new List<string>();

        /// <summary>缺少的模型/特效的空白占位（按 bundle 名）</summary>
        private static readonly Dictionary<string, GameObject> s_placeholders = new Dictionary<string, GameObject>();

        private int loadingCount;

        /// <summary>
        /// 定下读 bundle 的目录
        /// </summary>
        public static void SetSourceAssetBundleDirectory()
        {
            s_streamingDir = Application.streamingAssetsPath + AssetBundleDir;
            s_persistDir = Application.persistentDataPath + AssetBundleDir;
        }

        public static string GetManifestName(AssetType type)
        {
            // UI and scene bundles each have their own manifest, and every other type shares one.
            switch (type)
            {
                case AssetType.UI:
                    return "UIAssetBundles";
                case AssetType.Scene:
                    return "SceneAssetBundles";
                default:
                    return "AssetBundles";
            }
        }

        /// <summary>
        /// 加载某类资源的清单
        /// </summary>
        public static AssetBundleLoadManifestOperation Initialize(AssetType type)
        {
            if (s_streamingDir == null)
            {
                SetSourceAssetBundleDirectory();
            }
            // Makes sure the bundle directories are set before the manifest operation is created.
            return new AssetBundleLoadManifestOperation(GetManifestName(type), type);
        }

        internal static void SetManifest(AssetType type, AssetBundleLoadManifestOperation op)
        {
            s_manifests[type] = op;
        }

        public static void SetUseInDyAndStcPanelAtlases(List<string> atlases)
        {
            s_dyAndStcAtlases.Clear();
            for (int i = 0; i < atlases.Count; i++)
            {
                // Names are stored lower-cased because the s_loaded keys are lower-cased, and
                // ReleaseAllUIAssetbundle matches them against full bundle keys.
                s_dyAndStcAtlases.Add(atlases[i].ToLower());
            }
        }

        /// <summary>
        /// bundle 文件的完整路径：持久化目录里有（更新下载的）就用它，否则用 StreamingAssets 里的
        /// </summary>
        private static string BundlePath(string bundleName)
        {
            if (s_streamingDir == null)
            {
                SetSourceAssetBundleDirectory();
            }
            if (LoadAssetbundleFromPersistPath || !LoadAssetbundleFromStreamAssets)
            {
                string persist = s_persistDir + bundleName;
                // A directory is accepted as well as a file. When neither location has the bundle
                // the result is null, which LoadBundle treats as a missing bundle.
                if (File.Exists(persist) || Directory.Exists(persist))
                {
                    return persist;
                }
            }
            string streaming = s_streamingDir + bundleName;
            if (File.Exists(streaming) || Directory.Exists(streaming))
            {
                return streaming;
            }
            return null;
        }

        /// <summary>
        /// 取已加载的或加载 bundle（连同清单里的依赖）
        /// </summary>
        internal static AssetBundle LoadBundle(string bundleName, AssetType type, bool isMapRelevant)
        {
            // Keys are lower-cased, so names match regardless of case. A cached bundle is reused,
            // and once it is marked map-relevant it stays so until it is unloaded.
            string key = bundleName.ToLower();
            LoadedBundle lb;
            if (s_loaded.TryGetValue(key, out lb) && lb.bundle != null)
            {
                lb.isMapRelevant |= isMapRelevant;
                return lb.bundle;
            }
            AssetBundleLoadManifestOperation manifest;
            string[] deps;
            // Dependencies listed in this type's manifest are loaded first, recursively, with the
            // same type and map flag. A bundle the manifest does not list is loaded on its own.
            if (s_manifests.TryGetValue(type, out manifest) && manifest.dependencies.TryGetValue(key, out deps))
            {
                for (int i = 0; i < deps.Length; i++)
                {
                    LoadBundle(deps[i], type, isMapRelevant);
                }
            }
            string path = BundlePath(bundleName);
            if (path == null)
            {
                return null;
            }
            // Loads synchronously. A file that fails to open returns null and nothing is cached,
            // so the next call tries the file again.
            AssetBundle bundle = AssetBundle.LoadFromFile(path);
            if (bundle == null)
            {
                return null;
            }
            lb = new LoadedBundle();
            lb.bundle = bundle;
            lb.type = type;
            lb.isMapRelevant = isMapRelevant;
            s_loaded[key] = lb;
            return bundle;
        }

        public static void UnloadAssetBundle(string bundleName, bool unloadAllLoadedObjects)
        {
            string key = bundleName.ToLower();
            LoadedBundle lb;
            if (s_loaded.TryGetValue(key, out lb))
            {
                // The entry is removed from the table before the bundle is unloaded, and a name
                // that is not loaded does nothing.
                s_loaded.Remove(key);
                if (lb.bundle != null)
                {
                    lb.bundle.Unload(unloadAllLoadedObjects);
                }
            }
        }

        private static void Release(Predicate<KeyValuePair<string, LoadedBundle>> match)
        {
            // Keys are collected first because UnloadAssetBundle removes entries from s_loaded,
            // which cannot change during the foreach.
            List<string> keys = new List<string>();
            foreach (KeyValuePair<string, LoadedBundle> kv in s_loaded)
            {
                if (match(kv))
                {
                    keys.Add(kv.Key);
                }
            }
            for (int i = 0; i < keys.Count; i++)
            {
                // Unload(false) drops the bundles but keeps any objects already loaded or
                // instantiated from them.
                UnloadAssetBundle(keys[i], false);
            }
        }

        /// <summary>释放界面 bundle（动静态界面共用的图集除外）</summary>
        public static void ReleaseAllUIAssetbundle()
        {
            Release(kv => kv.Value.type == AssetType.UI && !s_dyAndStcAtlases.Contains(kv.Key));
        }

        /// <summary>释放与地图相关的 bundle（场景、地图里的模型特效）</summary>
        public static void ReleaseMapRelevantBundle()
        {
            // Scene bundles are always released with the map, together with every bundle that any
            // load marked as map-relevant.
            Release(kv => kv.Value.isMapRelevant || kv.Value.type == AssetType.Scene);
        }

        public static void ReleaseAllAssetbundles()
        {
            Release(kv => true);
        }

        /// <summary>是否还有资源在加载</summary>
        public bool IsDownloading()
        {
            return loadingCount > 0;
        }

        #region 各类资源

        /// <summary>
        /// 通用加载：从 bundleName 中取 assetName
        /// </summary>
        public ABLoadInfo CreatAB(string bundleName, string assetName, bool disableInst, bool isPublicObj, AssetType type, bool isMapRelevant, bool isNGUI, bool isArt)
        {
            ABLoadInfo info = new ABLoadInfo(bundleName, assetName, type);
            info.disableInst = disableInst;
            info.isPublicObj = isPublicObj;
            info.isMapRelevant = isMapRelevant;
            // Art loads get a GameObject placeholder; isNGUI is not read here.
            if (isArt)
            {
                info.placeholderType = typeof(GameObject);
            }
            return Begin(info);
        }

        public ABLoadInfo CreatUIAB(string name, bool disableInst, bool isPublicObj)
        {
            ABLoadInfo info = new ABLoadInfo(DirUI + name.ToLower() + PrefabSuffix, name, AssetType.UI);
            info.disableInst = disableInst;
            info.isPublicObj = isPublicObj;
            return Begin(info);
        }

        public ABLoadInfo CreatTexture(string name, bool disableInst, bool isPublicObj)
        {
            ABLoadInfo info = new ABLoadInfo(DirTexture + name.ToLower() + AssetSuffix, name, AssetType.UI);
            // Textures are never instantiated, whatever disableInst is passed. They use the UI
            // type, so ReleaseAllUIAssetbundle releases texture bundles too.
            info.disableInst = true;
            info.isPublicObj = isPublicObj;
            info.placeholderType = typeof(Texture2D);
            return Begin(info);
        }

        public ABLoadInfo CreateAudio(string name, bool disableInst, bool isPublicObj, bool isMapRelevant)
        {
            ABLoadInfo info = new ABLoadInfo(DirAudio + name.ToLower() + AssetSuffix, name, AssetType.Normal);
            // Audio is never instantiated either, and a missing clip ends as a placeholder
            // AudioClip.
            info.disableInst = true;
            info.isPublicObj = isPublicObj;
            info.isMapRelevant = isMapRelevant;
            info.placeholderType = typeof(AudioClip);
            return Begin(info);
        }

        public ABLoadInfo CreatParticleAB(string name, bool disableInst = false, bool isPublicObj = true, bool isMapRelevant = true)
        {
            ABLoadInfo info = new ABLoadInfo(DirParticle + name.ToLower() + PrefabSuffix, name, AssetType.Normal);
            info.disableInst = disableInst;
            info.isPublicObj = isPublicObj;
            info.isMapRelevant = isMapRelevant;
            info.placeholderType = typeof(GameObject);
            return Begin(info);
        }

        public ABLoadInfo CreatCutscene(string name, bool disableInst, bool isPublicObj, bool isMapRelevant)
        {
            ABLoadInfo info = new ABLoadInfo(DirCutscene + name.ToLower() + PrefabSuffix, name, AssetType.Normal);
            info.disableInst = disableInst;
            info.isPublicObj = isPublicObj;
            info.isMapRelevant = isMapRelevant;
            // Cutscenes have no placeholder, so a missing one completes with null after the
            // Resources fallback.
            return Begin(info);
        }

        /// <summary>
        /// 按模型表的 id 加载模型（isNGUI 时用界面贴图的 bundle）
        /// </summary>
        public ABLoadInfo CreateModelAB(int modelId, bool disableInst, bool isPublicObj = true, bool isMapRelevant = true, bool isNGUI = false)
        {
            // The bundle name defaults to the id as text, so model 1001 without a template or
            // bundle name loads character/1001.prefab.unity3d. With isNGUI, a non-empty
            // uiBundleName takes priority.
            string name = modelId.ToString();
            if (SystemManager.database != null)
            {
                BaseModelTemplate model = SystemManager.database.GetModle(modelId);
                if (model != null)
                {
                    string bundle = isNGUI && !string.IsNullOrEmpty(model.uiBundleName) ? model.uiBundleName : model.bundlelName;
                    if (!string.IsNullOrEmpty(bundle))
                    {
                        name = bundle;
                    }
                }
            }
            return CreateModelABWithName(name, disableInst, isPublicObj, isMapRelevant);
        }

        public ABLoadInfo CreateModelABWithName(string name, bool disableInst, bool isPublicObj, bool isMapRelevant)
        {
            ABLoadInfo info = new ABLoadInfo(DirCharacter + name.ToLower() + PrefabSuffix, name, AssetType.Normal);
            info.disableInst = disableInst;
            info.isPublicObj = isPublicObj;
            info.isMapRelevant = isMapRelevant;
            info.placeholderType = typeof(GameObject);
            return Begin(info);
        }

        /// <summary>
        /// 加载模型放到界面节点 parent 下（界面层、缩放 scale），完成后回调
        /// </summary>
        public void CreateUIModelAB(int modelId, Transform parent, bool disableInst, bool isPublicObj, float scale, Action done)
        {
            // UI models are loaded as not map-relevant, so releasing the map leaves their bundles
            // loaded.
            ABLoadInfo info = CreateModelAB(modelId, disableInst, isPublicObj, false, true);
            StartCoroutine(PlaceUIModel(info, parent, scale, done));
        }

        private IEnumerator PlaceUIModel(ABLoadInfo info, Transform parent, float scale, Action done)
        {
            // Polls once per frame until Finish marks the info done. done is called even when the
            // load produced nothing, in which case nothing is placed.
            while (!info.IsDone)
            {
                yield return null;
            }
            GameObject go = info.objInst as GameObject;
            if (go != null && parent != null)
            {
                go.transform.parent = parent;
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = new Vector3(scale, scale, scale);
                // The model takes the parent's layer, so it renders in the same layer as the UI
                // node.
                NGUITools.SetLayer(go, parent.gameObject.layer);
            }
            if (done != null)
            {
                done();
            }
        }

        /// <summary>
        /// 加载场景：先取场景 bundle，loadScene 为 true 时把场景叠加载入
        /// </summary>
        public ABLoadInfo CreatScene(string sceneName, bool isMapRelevant, bool isAsync, bool disableInst, bool loadScene)
        {
            ABLoadInfo info = new ABLoadInfo(DirScene + sceneName.ToLower() + AssetSuffix, sceneName, AssetType.Scene);
            info.disableInst = true;
            info.isPublicObj = true;
            info.isMapRelevant = isMapRelevant;
            // Scenes bypass Begin: the count is raised here and lowered in LoadScene, and the info
            // always completes with a null objInst.
            loadingCount++;
            StartCoroutine(LoadScene(info, loadScene));
            return info;
        }

        private IEnumerator LoadScene(ABLoadInfo info, bool loadScene)
        {
            // Waits one frame, then loads the scene bundle synchronously. When loadScene is set
            // the scene is loaded additively, and completion waits until that finishes.
            yield return null;
            LoadBundle(info.bundleName, AssetType.Scene, info.isMapRelevant);
            if (loadScene)
            {
                AsyncOperation op = SceneManager.LoadSceneAsync(info.assetName, LoadSceneMode.Additive);
                while (!op.isDone)
                {
                    yield return null;
                }
            }
            loadingCount--;
            info.SetDone(null);
        }

        #endregion

        private ABLoadInfo Begin(ABLoadInfo info)
        {
            loadingCount++;
            // StartCoroutine needs an active, enabled component. Otherwise the load finishes
            // synchronously, and IsDone is already true when Begin returns.
            if (isActiveAndEnabled)
            {
                StartCoroutine(Load(info));
            }
            else
            {
                Finish(info);
            }
            return info;
        }

        private IEnumerator Load(ABLoadInfo info)
        {
            // The actual load happens a frame later, so the returned info is not yet done when
            // Begin returns.
            yield return null;
            Finish(info);
        }

        private void Finish(ABLoadInfo info)
        {
            UnityEngine.Object asset = null;
            // An exception during the bundle or asset load is logged and treated as no asset, so
            // loadingCount is still decremented and the info still completes.
            try
            {
                asset = LoadAsset(info);
            }
            catch (Exception ex)
            {
                Debug.LogError("load " + info.bundleName + " failed: " + ex);
            }
            UnityEngine.Object result = asset;
            // Only GameObjects are instantiated. Other assets, and every asset when disableInst is
            // set, are returned as loaded.
            if (asset != null && !info.disableInst && asset is GameObject)
            {
                result = Instantiate(asset);
            }
            loadingCount--;
            info.SetDone(result);
        }

        private UnityEngine.Object LoadAsset(ABLoadInfo info)
        {
            UnityEngine.Object asset = null;
            AssetBundle bundle = LoadBundle(info.bundleName, info.type, info.isMapRelevant);
            if (bundle != null)
            {
                // Tries the lower-cased asset name first, then falls back to the first asset the
                // bundle lists.
                asset = bundle.LoadAsset(info.assetName.ToLower());
                if (asset == null)
                {
                    string[] names = bundle.GetAllAssetNames();
                    if (names.Length > 0)
                    {
                        asset = bundle.LoadAsset(names[0]);
                    }
                }
                // A bundle that is not public is unloaded right after the asset is taken;
                // Unload(false) keeps that asset.
                if (!info.isPublicObj)
                {
                    UnloadAssetBundle(info.bundleName, false);
                }
            }
            if (asset == null)
            {
                // The Resources fallback uses the bundle path without its suffix, so
                // character/1001.prefab.unity3d becomes character/1001. It searches any Object
                // when the placeholder is a GameObject or absent, otherwise the placeholder type.
                string res = info.bundleName;
                if (res.EndsWith(PrefabSuffix))
                {
                    res = res.Substring(0, res.Length - PrefabSuffix.Length);
                }
                else if (res.EndsWith(AssetSuffix))
                {
                    res = res.Substring(0, res.Length - AssetSuffix.Length);
                }
                asset = Resources.Load(res, info.placeholderType == typeof(GameObject) || info.placeholderType == null ? typeof(UnityEngine.Object) : info.placeholderType);
            }
            if (asset == null && info.placeholderType != null)
            {
                if (info.placeholderType == typeof(GameObject))
                {
                    GameObject blank;
                    // One inactive, DontDestroyOnLoad blank is kept per bundle name and reused.
                    // Finish instantiates it unless disableInst is set, so callers get an inactive
                    // empty copy named after the asset.
                    if (!s_placeholders.TryGetValue(info.bundleName, out blank) || blank == null)
                    {
                        blank = new GameObject(info.assetName);
                        blank.SetActive(false);
                        DontDestroyOnLoad(blank);
                        s_placeholders[info.bundleName] = blank;
                    }
                    asset = blank;
                }
                else
                {
                    // Other placeholder types first try Resources by asset name, then fall back to
                    // a new 1x1 texture or a one-sample mono clip at 44100 Hz.
                    asset = Resources.Load(info.assetName, info.placeholderType);
                    if (asset == null && info.placeholderType == typeof(Texture2D))
                    {
                        asset = new Texture2D(1, 1);
                    }
                    else if (asset == null && info.placeholderType == typeof(AudioClip))
                    {
                        asset = AudioClip.Create(info.assetName, 1, 1, 44100, false);
                    }
                }
            }
            if (asset == null)
            {
                // Types without a placeholder, such as UI and cutscenes, reach this point when
                // nothing was found, and the info completes with objInst null.
                Debug.LogError("AssetBundleManagerNew: cannot load " + info.bundleName);
            }
            return asset;
        }
    }
}

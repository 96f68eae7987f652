/*
 * Loads UI panels from asset bundles on demand, caches each panel by name, and keeps
 * reference-counted caches of the atlases, fonts, dynamic fonts and textures those panels use. The
 * static Open and InitPanel calls and the LoadMainUI coroutine look up or create a LuaPanelData
 * entry in cachedPanel. A new entry runs LoadPanel, which waits for the bundle, parents the
 * instance under "UI Root/Camera" and then calls Show. Showing a loaded panel first counts its
 * assets that lack textures, starts one cache load per missing asset, and waits until each
 * callback has filled one slot of a bool array. Each asset name maps to one AtlasDownloadInfo in
 * cachedAtlasDownloadInfo, which shares a single load among callers and queues their callbacks
 * until it is done. Coroutines are started on the Instance singleton, so it must be present in the
 * scene before any of these calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssetBundles;
using UnityEngine;

/// <summary>
/// Singleton component that owns both caches. Awake registers it, and UnloadResources or OnDestroy
/// stop its coroutines and empty the caches.
/// </summary>
public class LuaPanelManager : MonoBehaviour
{
    #region LuaPanelData

    /// <summary>
    /// Per-panel state: the loaded bundle instance and its PadBase, the load flags, queued function
    /// names with their argument arrays, and the completion slots used while missing atlases and
    /// fonts are fetched.
    /// </summary>
    public class LuaPanelData
    {
        /// <summary>
        /// When true, ShowPanel skips the texture check and the ShowPad branch and goes straight to
        /// CallFunction. ShowPanel resets it to false after each run on a loaded panel.
        /// </summary>
        public bool onlyInstantiate = false;
        public string luaFunctionName;

        public object[] paramObjs;
        public string panelName = "";

        public GameObject root = null;
        public Transform rootTransform = null;
        public string path = string.Empty;
        public PadBase padBase = null;
        public bool downloading = false;
        public bool completed = false;
        /// <summary>
        /// Holds one slot per missing asset counted by CheckUIAtlasState. SetCompleted flips the
        /// first false slot for each finished load, so slots are counted rather than tied to
        /// specific assets. LoadUIAtlasList sets the array to null once its wait ends.
        /// </summary>
        public bool[] allCompleted = new bool[0];
        public List<string> luaFunctionNameList = new List<string>();
        public List<object[]> paramObjsList = new List<object[]>();
        public bool showLoadAnimation = true;
        /// <summary>
        /// Filled without duplicates by CollectAtlasInChildren. ShowPanel and Close work on
        /// padBase's own arrays instead of these lists.
        /// </summary>
        public List<UIAtlas> allAtlas = new List<UIAtlas>();
        public List<UIFont> allFonts = new List<UIFont>();

        /// <summary>
        /// path starts out equal to the panel name and is what LoadPanel passes to CreatUIAB. When
        /// a caller lower-cases the name, the bundle path is lower-cased too, while the cache key
        /// keeps the caller's case.
        /// </summary>
        public LuaPanelData(string _panelName)
        {
            panelName = _panelName;
            path = panelName;
        }

        /// <summary>
        /// Stores the pair in luaFunctionName and paramObjs when that field equals the empty
        /// string. Otherwise it appends the pair to luaFunctionNameList and paramObjsList, which
        /// stay index-aligned because both are added to together.
        /// </summary>
        public void SetCallFunctionAndParams(string fName, object[] pObjs)
        {
            if (luaFunctionName == string.Empty)
            {
                luaFunctionName = fName;
                paramObjs = pObjs;
            }
            else
            {
                luaFunctionNameList.Add(fName);
                paramObjsList.Add(pObjs);
            }
        }

        /// <summary>
        /// Acts only on a loaded panel that has a PadBase; otherwise it calls Show, which has the
        /// same guard. For a normal show it makes sure atlas and font textures are present, waiting
        /// on LoadUIAtlasList if any are missing, then either shows the pad or passes the queued
        /// calls to CallFunction.
        /// </summary>
        public IEnumerator ShowPanel()
        {
            if (completed && padBase != null)
            {
                if (!onlyInstantiate)
                {
                    // CheckUIAtlasState also resizes allCompleted to the number of missing assets.
                    // LoadUIAtlasList waits on that array, so this check must run before the load
                    // starts.
                    if (!CheckUIAtlasState(padBase.allAtlas, padBase.allFonts, padBase.allPopFont))
                    {
                        if (!onlyInstantiate)
                        {
                            // Waits until load callbacks have filled every slot. Callbacks that
                            // got nothing back also fill a slot, so the wait ends even when a load
                            // fails.
                            yield return Instance.StartCoroutine(LoadUIAtlasList(padBase.allAtlas, padBase.allFonts,
                                padBase.allPopFont));
                        }
                    }
                }

                // With no function named and none queued, the pad is made visible. Queued names go
                // to CallFunction instead.
                if (!onlyInstantiate && (luaFunctionName == string.Empty || luaFunctionName == null))
                {
                    if (luaFunctionNameList.Count == 0)
                    {
                        // These two panel names never get the automatic ShowPad here, and a pad
                        // that is already active is not shown again.
                        if (panelName != "tutorial3" && panelName != "Panel_TaskTalk" && !padBase.gameObject.activeSelf)
                        {
                            padBase.ShowPad(true);
                        }
                    }
                    else
                    {
                        CallFunction();
                    }
                }
                else
                {
                    CallFunction();
                }

                // Cleared so the next Show of this cached panel is a normal show, unless the
                // caller sets the flag again.
                onlyInstantiate = false;
            }
            else
            {
                Show();
            }
        }

        /// <summary>
        /// Drops every queued function name and argument array. luaFunctionName and paramObjs are
        /// left as they are.
        /// </summary>
        public void CallFunction()
        {
            luaFunctionNameList.Clear();
            paramObjsList.Clear();
        }

        /// <summary>
        /// Starts ShowPanel on the manager so the texture wait can yield across frames. Before
        /// LoadPanel completes this does nothing, and LoadPanel calls it itself once the panel is
        /// ready.
        /// </summary>
        public void Show()
        {
            if (completed && padBase != null)
            {
                Instance.StartCoroutine(ShowPanel());
            }
        }

        /// <summary>
        /// Releases one reference on each of the pad's atlases and fonts whose cache entry allows
        /// unloading, then hides the pad. The entry stays in cachedPanel, so a later Show reloads
        /// the missing textures through ShowPanel.
        /// </summary>
        public void Close()
        {
            if (padBase == null)
            {
                return;
            }
            for (int i = 0; i < padBase.allAtlas.Length; i++)
            {
                var atlas = padBase.allAtlas[i];
                if (atlas == null)
                {
                    continue;;
                }
                // GetAtlas lower-cases the name, which matches the key that LoadAtlas stored the
                // entry under.
                var atlasInto = Instance.GetAtlas(atlas.name);
                if (atlasInto != null && (atlasInto.IsUnLoad))
                {
                    // The replacement link is cleared before the cache entry drops its reference,
                    // so the scene atlas no longer points at the asset being released.
                    atlas.replacement = null;
                    atlasInto.Unload();
                }
            }
            for (int j = 0; j < padBase.allFonts.Length; j++)
            {
                var font = padBase.allFonts[j];
                if (font == null)
                {
                    continue;;
                }
                // Fonts use the same cache map as atlases, keyed by name.
                var fontInto = Instance.GetAtlas(font.name);
                if (fontInto != null && fontInto.IsUnLoad)
                {
                    font.replacement = null;
                    fontInto.Unload();
                }
            }
            padBase.ShowPad(false);
        }

        /// <summary>
        /// Depth-first walk of tf and all its descendants. A UISprite contributes its atlas. Only
        /// an object without a sprite is checked for a UILabel, which contributes its bitmap font.
        /// </summary>
        public void CollectAtlasInChildren(Transform tf)
        {
            var sp = tf.GetComponent<UISprite>();
            if (sp != null)
            {
                if (sp.atlas != null && !allAtlas.Contains(sp.atlas))
                {
                    allAtlas.Add(sp.atlas);
                }
            }
            else
            {
                var lab = tf.GetComponent<UILabel>();
                if (lab != null && !allFonts.Contains(lab.bitmapFont))
                {
                    allFonts.Add(lab.bitmapFont);
                }
            }
            if (tf.childCount > 0)
            {
                for (int i = 0; i < tf.childCount; i++)
                {
                    var c = tf.GetChild(i);
                    CollectAtlasInChildren(c);
                }
            }
        }

        /// <summary>
        /// Counts missing assets: an atlas without a material or main texture, a dynamic font
        /// without its Font, a bitmap font without bmFont, material or texture, and a popup-list
        /// font without a TrueType font. It replaces allCompleted with that many false slots and
        /// returns true only for a count of zero. For example, two missing atlases give a two-slot
        /// array and a result of false.
        /// </summary>
        public bool CheckUIAtlasState(UIAtlas[] allAtlas, UIFont[] allFonts, PopListFont[] allPoplistFonts)
        {
            // Null arrays count as not ready, and in that case allCompleted keeps its old value.
            if (allAtlas == null || allFonts == null)
            {
                Debug.LogError("allAtlas or allFonts is null");
                return false;
            }

            int c = 0;

            if (allAtlas != null)
            {
                for (int i = 0; i < allAtlas.Length; i++)
                {
                    var atlas = allAtlas[i];
                    if (atlas == null)
                    {
                        continue;;
                    }
                    if (atlas.spriteMaterial == null || atlas.spriteMaterial.mainTexture == null)
                    {
                        c++;
                    }
                }
            }


            if (allFonts != null)
            {
                for (int i = 0; i < allFonts.Length; i++)
                {
                    UIFont font = allFonts[i];
                    if (font == null)
                    {
                        continue;;
                    }
                    if (font.isDynamic)
                    {
                        if (font.dynamicFont == null)
                        {
                            c++;
                        }
                    }
                    else
                    {
                        if (font.bmFont == null || font.material == null || font.material.mainTexture == null)
                        {
                            c++;
                        }
                    }
                }
            }

            if (allPoplistFonts != null)
            {
                for (int i = 0; i < allPoplistFonts.Length; i++)
                {
                    var ppFont = allPoplistFonts[i];
                    if (ppFont == null)
                    {
                        continue;;
                    }
                    if (ppFont.poplist.trueTypeFont == null)
                    {
                        c++;
                    }
                }
            }

            // A fresh array discards any slots left over from an earlier load.
            allCompleted = new bool[c];

            return CheckCompleted(allCompleted);
        }

        /// <summary>
        /// Starts one cache load per missing asset, using the same tests as CheckUIAtlasState so
        /// that each started load corresponds to one slot. It then checks once per frame until all
        /// slots are true.
        /// </summary>
        public IEnumerator LoadUIAtlasList(UIAtlas[] allAtlas, UIFont[] allFonts, PopListFont[] allPopFont)
        {
            if (allAtlas == null || allFonts == null)
            {
                Debug.LogError("allAtlas or allFonts is null");
                yield break;
            }

            if (allAtlas != null)
            {
                for (int i = 0; i < allAtlas.Length; i++)
                {
                    UIAtlas atlas = allAtlas[i];
                    if (atlas != null)
                    {
                        if (atlas.spriteMaterial == null || atlas.spriteMaterial.mainTexture == null)
                        {
                            // The cached asset is wired to the scene atlas through its replacement
                            // link, matched by name across the whole array. Only the first entry
                            // with that name gets the link.
                            Instance.StartCoroutine(Instance.LoadAtlas<UIAtlas>(atlas.name.ToLower(),
                                delegate(UIAtlas obj)
                                {
                                    // A failed load still fills a slot so the wait below can end.
                                    if (obj == null)
                                    {
                                        SetCompleted(ref allCompleted);
                                        return;
                                    }
                                    for (int j = 0; j < allAtlas.Length; j++)
                                    {
                                        UIAtlas a = allAtlas[j];
                                        if (obj != null && a != null)
                                        {
                                            if (obj.name == a.name)
                                            {
                                                a.replacement = obj;
                                                SetCompleted(ref allCompleted);
                                                break;
                                            }
                                        }
                                    }
                                }));
                        }
                    }
                }
            }

            if (allFonts != null)
            {
                for (int i = 0; i < allFonts.Length; i++)
                {
                    UIFont font = allFonts[i];
                    if (font == null)
                    {
                        continue;;
                    }
                    if ((font.isDynamic && font.dynamicFont == null) || (!font.isDynamic && (font.bmFont == null ||
                                                                                             font.material == null ||
                                                                                             font.material.mainTexture == null)))
                    {
                        // Fonts follow the atlas pattern: a null result fills a slot, and a match
                        // by name sets the replacement and fills a slot.
                        Instance.StartCoroutine(Instance.LoadAtlas<UIFont>(font.name.ToLower(), delegate(UIFont obj)
                        {
                            if (obj == null)
                            {
                                SetCompleted(ref allCompleted);
                                return;
                            }
                            for (int j = 0; j < allFonts.Length; j++)
                            {
                                UIFont l = allFonts[j];
                                if (l != null && obj.name == l.name)
                                {
                                    l.replacement = obj;
                                    SetCompleted(ref allCompleted);
                                    break;
                                }
                            }
                        }));
                    }
                }
            }

            if (allPopFont != null)
            {
                for (int i = 0; i < allPopFont.Length; i++)
                {
                    var popfont = allPopFont[i];
                    if (popfont == null)
                    {
                        continue;;
                    }
                    if (popfont.poplist.trueTypeFont == null)
                    {
                        // The loaded Font is assigned straight onto the popup list. The assignment
                        // and the slot fill happen even when the result is null.
                        Instance.StartCoroutine(Instance.LoadDynamicFont(popfont.dynamicfontName.ToLower(),
                            delegate(Font obj)
                            {
                                popfont.poplist.trueTypeFont = obj;
                                SetCompleted(ref allCompleted);
                            }));
                    }
                }
            }

            // The loop also ends if allCompleted has been set to null, for example by another run
            // of this method for the same panel.
            while (allCompleted != null && !CheckCompleted(allCompleted))
            {
                yield return null;
            }

            // Null marks that no wait is in progress. SetCompleted ignores callbacks that arrive
            // after this.
            allCompleted = null;
        }

        /// <summary>
        /// Flips the first false slot, so slots fill in the order callbacks arrive rather than per
        /// asset. When every slot is already true, an extra callback changes nothing.
        /// </summary>
        void SetCompleted(ref bool[] allCompleted)
        {
            if (allCompleted != null)
            {
                for (int j = 0; j < allCompleted.Length; j++)
                {
                    if (allCompleted[j] == false)
                    {
                        allCompleted[j] = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Null means no count has been set and reads as not complete. An empty array means nothing
        /// was missing and reads as complete.
        /// </summary>
        bool CheckCompleted(bool[] allCompleted)
        {
            if (allCompleted == null)
            {
                return false;
            }
            if (allCompleted.Length == 0)
            {
                return true;
            }
            for (int j = 0; j < allCompleted.Length; j++)
            {
                bool t = allCompleted[j];
                if (t == false)
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Used by CheckAtlas to load missing assets without showing the pad. It does not recount,
        /// so it waits on whatever allCompleted holds from the last CheckUIAtlasState.
        /// </summary>
        public IEnumerator LoadUIAtlas()
        {
            yield return Instance.StartCoroutine(LoadUIAtlasList(padBase.allAtlas, padBase.allFonts, padBase.allPopFont));
        }

        /// <summary>
        /// Loads the bundle once: the downloading and completed flags make repeat calls return at
        /// once while a load is running or after it is done. It waits each frame on CreatUIAB,
        /// takes the instance either as a PadBase or as a GameObject that carries one, reparents it
        /// under UI Root/Camera, prepares the pad's atlas cache and calls Show.
        /// </summary>
        public IEnumerator LoadPanel()
        {
            if (!completed && !downloading)
            {
                // The camera is checked before either flag changes, so a missing camera leaves the
                // entry able to try again.
                GameObject uiRoot = GameObject.Find("UI Root/Camera");

                if (uiRoot == null)
                {
                    Debug.LogError("cannot find UI Root/Camera");
                    yield break;
                }

                downloading = true;
                completed = false;
                ABLoadInfo abinfo = GameManager.assetBundleNew.CreatUIAB(path, false, false);

                while (!abinfo.IsDone)
                {
                    yield return null;
                }

                try
                {
                    padBase = abinfo.objInst as PadBase;
                    if (padBase == null)
                    {
                        if (abinfo.objInst == null)
                        {
                            Debug.LogError("abinfo.objInst is null  assetBundle path is " + path);

                            yield break;
                        }
                        root = abinfo.objInst as GameObject;

                        padBase = root.GetComponent<PadBase>();
                    }
                    else
                    {
                        root = padBase.gameObject;
                    }

                    // Scale and position are saved before reparenting and written back afterwards.
                    // This keeps the prefab's authored local values under the new parent, because
                    // setting parent preserves world placement instead.
                    Vector3 scale = root.transform.localScale;
                    Vector3 localPosition = root.transform.localPosition;
                    rootTransform = root.transform;
                    rootTransform.parent = uiRoot.transform;
                    rootTransform.localScale = scale;
                    rootTransform.localPosition = localPosition;

                    InitLuaScript();

                    padBase.InitialCacheLoadAtlasInfo();

                    downloading = false;
                    // completed is set before Show, whose guard needs it.
                    completed = true;

                    Show();
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                }
            }
        }
        /// <summary>
        /// Only checks that padBase was found, and logs an error otherwise.
        /// </summary>
        public void InitLuaScript()
        {
            if (padBase == null)
            {
                Debug.LogError("LuaPanelManager:InitLuaScript padBase is null.");
                return;
            }
            return;
        }
        /// <summary>
        /// UnLoadScripts calls this for every cached panel before it clears the cache.
        /// </summary>
        public void UnloadLuaScript()
        {
            if (padBase != null)
            {
                padBase.OnUnload();
            }
        }
    }
    #endregion

    #region AtlasDownloadInfo
    /// <summary>
    /// One shared load per asset name. The first request starts the load coroutine. Later requests
    /// either get the asset at once or queue their callback in actions until PushAction runs it.
    /// Unload releases the asset's textures and materials once the reference count reaches zero.
    /// </summary>
    public class AtlasDownloadInfo
    {
        /// <summary>
        /// Read from the database by name. IsUnLoad is true when no config exists or when its
        /// Unload flag is set.
        /// </summary>
        private AtlasCtrlConfig atlasCtrlConfig;

        /// <summary>
        /// Starts at 1 for the creating request. The manager increments it on repeat requests only
        /// when IsUnLoad is true, and Unload decrements it.
        /// </summary>
        public int referenceCount;

        public string atlasName;

        /// <summary>
        /// Set to true for entries created by the manager's load methods. Only when it is true does
        /// Unload destroy the asset object itself.
        /// </summary>
        public bool CanDestroySelf ;

        /// <summary>
        /// Prevents the load coroutine from starting twice. Unload clears it so the next request
        /// loads again.
        /// </summary>
        public bool inited;
        /// <summary>
        /// IsDone reads this only while abinfo is null, as for persist fonts and for assets
        /// registered through SetLoadedAtlasAndFontToCache.
        /// </summary>
        private bool done = false;
        public ABLoadInfo abinfo;
        private UnityEngine.Object atlas;
        /// <summary>
        /// Callbacks are stored as object. PushAction casts each one back to Action&lt;T&gt;, so
        /// the callbacks queued for one name need to share T.
        /// </summary>
        public List<System.Object> actions = new List<object>();

        public AtlasDownloadInfo(string atlasName)
        {
            this.atlasName = atlasName;
            this.atlasCtrlConfig = SystemManager.database.GetAtlasConfig(atlasName);
            referenceCount = 1;
        }

        public bool IsUnLoad
        {
            get
            {
                return atlasCtrlConfig == null || atlasCtrlConfig.Unload == true;
            }
        }

        /// <summary>
        /// Follows the bundle load once abinfo exists, and falls back to the done flag otherwise.
        /// </summary>
        public bool IsDone
        {
            get
            {
                if (abinfo == null)
                {
                    return done;
                }
                return abinfo.IsDone;
            }
        }

        public void Setdone()
        {
            done = true;
        }

        /// <summary>
        /// Keeps the value only if it is a UnityEngine.Object; any other value is stored as null.
        /// </summary>
        public void SetAtlas<T>(T obj)
        {
            atlas = obj as UnityEngine.Object;
        }

        public T GetAtlas<T>() where T : UnityEngine.Object
        {
            if (atlas == null)
            {
                return null;
            }
            return atlas as T;
        }

        /// <summary>
        /// Runs and removes callbacks from the last queued back to the first. It rereads the count
        /// on each pass, so callbacks queued during a call are handled too. Each callback receives
        /// the current asset cast to T, which is null when nothing loaded.
        /// </summary>
        public void PushAction<T>() where T : UnityEngine.Object
        {
            for (int i = actions.Count - 1; i >= 0; i = actions.Count - 1)
            {
                (actions[i] as Action<T>)(GetAtlas<T>());
                actions.RemoveAt(i);
            }
        }

        /// <summary>
        /// Starts Load on first use. If the asset is ready it calls completed now; otherwise it
        /// queues completed and waits until IsDone, so the caller's yield lasts until the asset
        /// arrives. With a null completed and the load not yet done, it returns without waiting.
        /// </summary>
        public IEnumerator LoadAtlas<T>(Action<T> completed = null) where T : UnityEngine.Component
        {
            if (!inited)
            {
                inited = true;
                Instance.StartCoroutine(Load<T>());
            }

            // For these three names, Load is started on every request, even after a load has run.
            // With the asset already held, Load simply pushes the queued callbacks.
            if (atlasName.Equals("abobestd") || atlasName.Equals("fzcy") || atlasName.Equals("heiti"))
            {
                Instance.StartCoroutine(Load<T>());
            }

            if (IsDone)
            {
                if (completed != null)
                {
                    completed(GetAtlas<T>());
                }
            }
            else if (completed != null)
            {
                actions.Add(completed);
                while (!IsDone)
                {
                    yield return null;
                }
            }
        }

        /// <summary>
        /// Same request pattern as LoadAtlas, but through LoadTex, for a standalone Texture2D.
        /// </summary>
        public IEnumerator LoadTexture(Action<Texture2D> completed = null) 
        {
            if (!inited)
            {
                inited = true;
                Instance.StartCoroutine(LoadTex());
            }

            if (IsDone)
            {
                if (completed != null)
                {
                    completed(GetAtlas<Texture2D>());
                }
            }
            else if (completed != null)
            {
                actions.Add(completed);
                while (!IsDone)
                {
                    yield return null;
                }
            }
        }

        /// <summary>
        /// Skips the bundle request when an asset is already held. After the wait it takes objInst
        /// as a Texture2D, which is null for any other type, and runs the queued callbacks.
        /// </summary>
        IEnumerator LoadTex()
        {
            if (atlas == null)
            {
                abinfo = GameManager.assetBundleNew.CreatTexture(atlasName.ToLower(), true, false);

                while (abinfo!=null && !abinfo.IsDone)
                {
                    yield return null;    
                }

                if (abinfo != null)
                {
                    atlas = abinfo.objInst as Texture2D;
                }
            }

            PushAction<Texture2D>();
        }

        /// <summary>
        /// Same request pattern as LoadAtlas, but through Loadfont, for a Unity Font.
        /// </summary>
        public IEnumerator LoadDynamicFont(Action<Font> completed = null) 
        {
            if (!inited)
            {
                inited = true;
                Instance.StartCoroutine(Loadfont());
            }

            if (IsDone)
            {
                if (completed != null)
                {
                    completed(GetAtlas<Font>());
                }
            }
            else if (completed != null)
            {
                actions.Add(completed);
                while (!IsDone)
                {
                    yield return null;
                }
            }
        }

        /// <summary>
        /// Linear search of the manager's persistFont list. It compares name, as given, with each
        /// font's lower-cased name, or with the lower-cased name of its dynamicFont when
        /// _isDynamicFont is set. It reads the static instance field directly rather than the
        /// Instance property.
        /// </summary>
        private UIFont GetPersistUIFontByAtlasName(string name, bool _isDynamicFont = false)
        {
            for (int i = 0; i < instance.persistFont.Count; i++)
            {
                if (_isDynamicFont)
                {
                    if (instance.persistFont[i].dynamicFont.name.ToLower().Equals(name))
                    {
                        return instance.persistFont[i];
                    }
                }
                else
                {
                    if (instance.persistFont[i].name.ToLower().Equals(name))
                    {
                        return instance.persistFont[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A persist UIFont whose dynamic font has this name supplies the Font without any bundle
        /// load. Otherwise the Font comes from a UI bundle. In both cases the queued callbacks run
        /// at the end.
        /// </summary>
        IEnumerator Loadfont()
        {
            UIFont font = GetPersistUIFontByAtlasName(atlasName, true);
            if (font != null)
            {
                atlas = font.dynamicFont;
                done = true;
            }

            if (atlas == null)
            {
                abinfo = GameManager.assetBundleNew.CreatUIAB(atlasName.ToLower(), true, false);
                while (abinfo != null && !abinfo.IsDone)
                {
                    yield return null;
                }

                if (abinfo != null)
                {
                    atlas = abinfo.objInst as Font;
                }
            }

            PushAction<Font>();
        }

        /// <summary>
        /// Checks the persist fonts first, then loads a UI bundle and takes component T from the
        /// instantiated GameObject. When the bundle gives no object, the error is logged and the
        /// callbacks still run with a null asset.
        /// </summary>
        IEnumerator Load<T>() where T : UnityEngine.Component
        {
            UIFont persistfont = GetPersistUIFontByAtlasName(atlasName);
            if (persistfont != null)
            {
                atlas = persistfont;
                done = true;
            }
            if (atlas == null)
            {
                abinfo = GameManager.assetBundleNew.CreatUIAB(atlasName, true, false);
                if (abinfo != null)
                {
                    while (abinfo != null && !abinfo.IsDone)
                    {
                        yield return null;
                    }

                    if (abinfo != null && abinfo.objInst != null)
                    {
                        atlas = (abinfo.objInst as GameObject).GetComponent<T>();
                    }
                    else
                    {
                        Debug.LogError("cannot CreateUIAtlas " + atlasName);
                    }
                }
            }

            PushAction<T>();
        }

        /// <summary>
        /// Drops one reference and returns while other references remain, unless force is set. At
        /// zero, or when forced, it keeps the listed names loaded. For any other name it frees the
        /// textures and materials the asset uses and, if CanDestroySelf is set, the asset object,
        /// then clears the handles so a later request loads afresh. For example, referenceCount 2
        /// and Unload() gives 1 and returns; a second Unload() gives 0 and releases.
        /// </summary>
        public void Unload(bool force = false)
        {
            // The decrement happens even when force is set.
            if ((referenceCount = referenceCount - 1) > 0 && !force)
            {
                return;
            }
            if (atlasName == "abobestd" || atlasName == "heiti" || atlasName == "fzcy" || atlasName == "headwords" || atlasName == "headwords_atlas")
            {
                return;
            }
            inited = false;
            if (atlas != null)
            {
                UnloadRefObject(atlas);
                if (CanDestroySelf)
                {
                    DestroyAsset(atlas,true);
                }
            }

            abinfo = null;
            atlas = null;
            // Reset to 0 so that SetLoadedAtlasAndFontToCache treats the entry as empty and stores
            // a new asset.
            referenceCount = 0;
        }

        /// <summary>
        /// Compares the exact runtime type, so a subclass of UIAtlas or UIFont matches neither
        /// branch. For an atlas, or a non-dynamic font, that has a material, it destroys the alpha
        /// texture when the material uses the named shader, then the main texture and the material.
        /// </summary>
        private void UnloadRefObject(UnityEngine.Object obj)
        {
            if (obj != null)
            {
                Type objType = obj.GetType();
                if (objType == typeof(UIAtlas))
                {
                    UIAtlas atlas = obj as UIAtlas;
                    if (atlas.spriteMaterial != null)
                    {
                        if (atlas.spriteMaterial.shader.name.Equals("Mogo/Transparent Colored"))
                        {
                            // The _AlphaTex texture is looked up only for this shader.
                            Texture alphaTex = atlas.spriteMaterial.GetTexture("_AlphaTex");
                            if (alphaTex != null)
                            {
                                DestroyAsset(alphaTex,true);
                            }
                        }

                        DestroyAsset(atlas.spriteMaterial.mainTexture,true);
                        DestroyAsset(atlas.spriteMaterial,true);
                    }
                }
                else if (objType == typeof(UIFont))
                {
                    UIFont atlas = obj as UIFont;
                    if (atlas.material != null && !atlas.isDynamic)
                    {
                        if (atlas.material.shader.name.Equals("Mogo/Transparent Colored"))
                        {
                            Texture alphaTex = atlas.material.GetTexture("_AlphaTex");
                            if (alphaTex != null)
                            {
                                DestroyAsset(alphaTex,true);
                            }
                        }

                        DestroyAsset(atlas.material.mainTexture,true);
                        DestroyAsset(atlas.material,true);
                    }
                }
            }
        }

        /// <summary>
        /// Destroys the object immediately with asset destruction allowed, passes the same
        /// reference to Resources.UnloadAsset, and counts the call. The counter wraps to zero when
        /// it reaches WhenUnloadUnusedAsset; with the default of 8, the eighth call resets it.
        /// </summary>
        private  void DestroyAsset(UnityEngine.Object obj, bool allowDestroyingAssets)
        {
            DestroyImmediate(obj, allowDestroyingAssets);
            Resources.UnloadAsset(obj);
            UnloadObjectCount++;
            if (UnloadObjectCount >= WhenUnloadUnusedAsset)
            {
                UnloadObjectCount = 0;
            }
        }
    }
    #endregion


#region static

    /// <summary>
    /// Set in Awake, or found by the Instance getter.
    /// </summary>
    private static LuaPanelManager instance;
    public static int UnloadObjectCount = 0;
    public static int WhenUnloadUnusedAsset = 8;
    /// <summary>
    /// Keyed by the panel name exactly as callers pass it, so names that differ only in case get
    /// separate entries.
    /// </summary>
    public Dictionary<string, LuaPanelData> cachedPanel = new Dictionary<string, LuaPanelData>();

    /// <summary>
    /// Keyed by lower-cased asset name. Atlases, bitmap fonts, dynamic fonts and textures all share
    /// this map.
    /// </summary>
    public Dictionary<string, AtlasDownloadInfo> cachedAtlasDownloadInfo = new Dictionary<string, AtlasDownloadInfo>();
    /// <summary>
    /// Consulted by name before any bundle load in Load and Loadfont.
    /// </summary>
    public List<UIFont> persistFont = new List<UIFont>();
    /// <summary>
    /// Unloads every panel's pad and empties the panel cache first. It then force-unloads the
    /// cached assets, except the kept names, and empties the asset cache.
    /// </summary>
    public void UnloadResources()
    { 
        UnLoadScripts();
        UnLoadAllcachedAtlas();
        ShowLuaGCCount();
    }
    
    private void UnLoadScripts()
    {
        // Stops the panel and asset load coroutines started on this component, so none of them
        // resumes after the caches are cleared.
        StopAllCoroutines();
        foreach (KeyValuePair<string, LuaPanelData> v in cachedPanel)
        {
            v.Value.UnloadLuaScript();
        }
        
        cachedPanel.Clear();
    }

    /// <summary>
    /// Searches the scene when Awake has not yet set the field, and returns null if no
    /// LuaPanelManager exists.
    /// </summary>
    public static LuaPanelManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<LuaPanelManager>();
            }
            if (instance == null)
            {
            }
            return instance;
        }
    }

    void Awake()
    {
        instance = this;    
    }

    /// <summary>
    /// Reuses the cache entry for the lower-cased name, or creates one with CanDestroySelf set. It
    /// adds a reference to an existing entry only when that entry allows unloading, then waits on
    /// the entry's own LoadAtlas. For example, two panels that request the same unloadable atlas
    /// leave referenceCount at 2 and share one bundle load.
    /// </summary>
    public IEnumerator LoadAtlas<T>(string atlasName, Action<T> completed = null) where T : UnityEngine.Component
    {
        atlasName = atlasName.ToLower();
        AtlasDownloadInfo adi = null;
        if (cachedAtlasDownloadInfo.TryGetValue(atlasName, out adi))
        {
            if (adi.IsUnLoad)
            {
                adi.referenceCount++;
            }
        }
        else
        {
            adi = new AtlasDownloadInfo(atlasName);
            cachedAtlasDownloadInfo.Add(atlasName, adi);
            adi.CanDestroySelf = true;
        }

        yield return StartCoroutine(adi.LoadAtlas(completed));
    }

    /// <summary>
    /// Same entry handling as LoadAtlas, but it waits on a texture load.
    /// </summary>
    public IEnumerator LoadTexture2D(string atlasName, Action<Texture2D> completed = null)
    {
        atlasName = atlasName.ToLower();
        AtlasDownloadInfo adi = null;
        if (cachedAtlasDownloadInfo.TryGetValue(atlasName, out adi))
        {
            if (adi.IsUnLoad)
            {
                adi.referenceCount++;
            }
        }
        else
        {
            adi = new AtlasDownloadInfo(atlasName);
            adi.CanDestroySelf = true;
            cachedAtlasDownloadInfo.Add(atlasName, adi);
        }
        yield return StartCoroutine(adi.LoadTexture(completed));
    }

    /// <summary>
    /// Same entry handling as LoadAtlas, but it waits on a dynamic Font load.
    /// </summary>
    public IEnumerator LoadDynamicFont(string fontname, Action<Font> completed = null)
    {
        fontname = fontname.ToLower();
        AtlasDownloadInfo adi = null;
        if (cachedAtlasDownloadInfo.TryGetValue(fontname, out adi))
        {
            if (adi.IsUnLoad)
            {
                adi.referenceCount++;
            }
        }
        else
        {
            adi = new AtlasDownloadInfo(fontname);
            adi.CanDestroySelf = true;
            cachedAtlasDownloadInfo.Add(fontname, adi);
        }
        yield return StartCoroutine(adi.LoadDynamicFont(completed));
    }

    /// <summary>
    /// Registers an asset that is already loaded and marks its entry inited and done, so later
    /// requests return it without a bundle load. An existing unloadable entry takes the asset only
    /// when its count is 0, and then gains a reference; an existing entry that is not unloadable is
    /// left as it is. Entries created here keep CanDestroySelf false, and dynamicPanel also clears
    /// the flag on an existing entry.
    /// </summary>
    public void SetLoadedAtlasAndFontToCache<T>(string atlasName, T obj,bool dynamicPanel = false)
    {
        atlasName = atlasName.ToLower();
        AtlasDownloadInfo adi = null;
        if (cachedAtlasDownloadInfo.TryGetValue(atlasName, out adi))
        {
            if (adi.IsUnLoad)
            {
                if (adi.referenceCount == 0)
                {
                    adi.inited = true;
                    adi.Setdone();
                    adi.SetAtlas(obj);
                }
                adi.referenceCount++;
                if (dynamicPanel)
                {
                    adi.CanDestroySelf = false;
                }
                  
            }
        }
        else
        {
            adi = new AtlasDownloadInfo(atlasName);
            adi.inited = true;
            if (dynamicPanel)
            {
                adi.CanDestroySelf = false;
            }
            
            adi.Setdone();
            adi.SetAtlas(obj);
            cachedAtlasDownloadInfo.Add(atlasName, adi);
        }
    }

    /// <summary>
    /// Returns the cache entry for the lower-cased name, or null when there is none.
    /// </summary>
    public AtlasDownloadInfo GetAtlas(string atlasName)
    {
        atlasName = atlasName.ToLower();
        AtlasDownloadInfo adi = null;
        if (cachedAtlasDownloadInfo.TryGetValue(atlasName, out adi))
        {
        }
        return adi;
    }
    /// <summary>
    /// For a cached panel it sets the flag, calls Show while logging any exception, and invokes
    /// completed at once. For a new panel it caches the entry before loading, so a second call
    /// during the load finds it, and it invokes completed after LoadPanel ends. The callback
    /// receives the entry even when the load failed.
    /// </summary>
    public IEnumerator LoadMainUI(string panelName, Action<LuaPanelData> completed, bool onlyInstantiate = false)
    {
        LuaPanelData luaPanelData = null;

        if (Instance.cachedPanel.TryGetValue(panelName, out luaPanelData))
        {
            try
            {
                luaPanelData.onlyInstantiate = onlyInstantiate;
                luaPanelData.Show();
            }
            catch (Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
        }
        else
        {
            luaPanelData = new LuaPanelData(panelName);
            luaPanelData.showLoadAnimation = false;
            Instance.cachedPanel.Add(panelName, luaPanelData);
            luaPanelData.onlyInstantiate = onlyInstantiate;
            yield return Instance.StartCoroutine(luaPanelData.LoadPanel());
        }
        if(completed!=null)
            completed(luaPanelData);
    }

    /// <summary>
    /// Loads or re-shows a panel with onlyInstantiate set, so ShowPanel skips the texture check and
    /// ShowPad. A new entry uses the lower-cased name as its bundle path and is cached under the
    /// name as given.
    /// </summary>
    public static void InitPanel(string panelName)
    {
        LuaPanelData luaPanelData = null;
        if (Instance.cachedPanel.TryGetValue(panelName, out luaPanelData))
        {
            // A key stored with a null value is logged instead of shown.
            if (luaPanelData == null)
            {
                Debug.LogError("luaPanelData is nil  panelName is " + panelName);
                return;
            }
            luaPanelData.onlyInstantiate = true;
            luaPanelData.Show();
        }
        else
        {
            luaPanelData = new LuaPanelData(panelName.ToLower());

            luaPanelData.onlyInstantiate = true;
            Instance.StartCoroutine(luaPanelData.LoadPanel());
            Instance.cachedPanel.Add(panelName, luaPanelData);
        }
    }

    /// <summary>
    /// Like InitPanel(panelName), but it queues functionName with no arguments. Here the bundle
    /// path keeps the caller's case.
    /// </summary>
    public static void InitPanel(string panelName, string functionName)
    {
        LuaPanelData luaPanelData = null;
        if (Instance.cachedPanel.TryGetValue(panelName, out luaPanelData))
        {
            luaPanelData.onlyInstantiate = true;
            luaPanelData.SetCallFunctionAndParams(functionName, new object[] { });
            luaPanelData.Show();
        }
        else
        {
            luaPanelData = new LuaPanelData(panelName);
            luaPanelData.onlyInstantiate = true;
            luaPanelData.SetCallFunctionAndParams(functionName, new object[] { });
            Instance.StartCoroutine(luaPanelData.LoadPanel());
            Instance.cachedPanel.Add(panelName, luaPanelData);
        }
    }

    /// <summary>
    /// Force-unloads each entry except the five kept names, then clears the map, so the kept
    /// entries leave the cache without being unloaded.
    /// </summary>
    private void UnLoadAllcachedAtlas()
    {
        foreach (string key in cachedAtlasDownloadInfo.Keys)
        {
            if (key != "abobestd" && key != "fzcy" && key != "heiti" && key != "headwords" && key != "headwords_atlas")
            {
                var adi = GetAtlas(key);
                if (adi != null)
                {
                    adi.Unload(true);
                }
            }
        }
        cachedAtlasDownloadInfo.Clear();
    }

    /// <summary>
    /// Same as the two-argument overload, but it passes arg1 as a one-element argument array.
    /// </summary>
    public static void InitPanel(string panelName, string functionName, object arg1)
    {
        LuaPanelData luaPanelData = null;
        if (Instance.cachedPanel.TryGetValue(panelName, out luaPanelData))
        {
            luaPanelData.onlyInstantiate = true;
            luaPanelData.SetCallFunctionAndParams(functionName, new object[] { arg1 });
            luaPanelData.Show();
        }
        else
        {
            luaPanelData = new LuaPanelData(panelName);

            luaPanelData.onlyInstantiate = true;
            luaPanelData.SetCallFunctionAndParams(functionName, new object[] { arg1 });
            Instance.StartCoroutine(luaPanelData.LoadPanel());
            Instance.cachedPanel.Add(panelName, luaPanelData);
        }
    }

    /// <summary>
    /// Same pattern again, with arg1 and arg2 packed in order into the argument array.
    /// </summary>
    public static void InitPanel(string panelName, string functionName, object arg1, object arg2)
    {
        LuaPanelData luaPanelData = null;
        if (Instance.cachedPanel.TryGetValue(panelName, out luaPanelData))
        {
            luaPanelData.onlyInstantiate = true;
            luaPanelData.SetCallFunctionAndParams(functionName, new object[] { arg1, arg2 });
            luaPanelData.Show();
        }
        else
        {
            luaPanelData = new LuaPanelData(panelName);
            luaPanelData.onlyInstantiate = true;
            luaPanelData.SetCallFunctionAndParams(functionName, new object[] { arg1, arg2 });
            Instance.StartCoroutine(luaPanelData.LoadPanel());
            Instance.cachedPanel.Add(panelName, luaPanelData);
        }
    }

    /// <summary>
    /// Does nothing when dynamic atlas loading is disabled on SystemManager. Otherwise it shows a
    /// cached panel, or creates, loads and caches a new one, whose LoadPanel calls Show when it is
    /// done.
    /// </summary>
    public static void Open(string panelName)
    {
        if (SystemManager.instance.disableDynamicLoadAtlas)
            return;
        LuaPanelData luaPanelData = null;
        if (Instance.cachedPanel.TryGetValue(panelName, out luaPanelData))
        {
            luaPanelData.Show();
        }
        else
        {
            luaPanelData = new LuaPanelData(panelName.ToLower());
            Instance.StartCoroutine(luaPanelData.LoadPanel());
            Instance.cachedPanel.Add(panelName, luaPanelData);
        }
    }

    /// <summary>
    /// Same as Open(panelName), but it queues functionName with an empty argument array. A new
    /// entry keeps the caller's case in its bundle path.
    /// </summary>
    public static void Open(string panelName, string functionName)
    {
        if (SystemManager.instance.disableDynamicLoadAtlas)
            return;
        LuaPanelData luaPanelData = null;
        if (Instance.cachedPanel.TryGetValue(panelName, out luaPanelData))
        {
            luaPanelData.SetCallFunctionAndParams(functionName, new object[] { });
            luaPanelData.Show();
        }
        else
        {
            luaPanelData = new LuaPanelData(panelName);
            luaPanelData.SetCallFunctionAndParams(functionName, new object[] { });
            Instance.StartCoroutine(luaPanelData.LoadPanel());
            Instance.cachedPanel.Add(panelName, luaPanelData);
        }
    }

    /// <summary>
    /// Queues functionName with arg1. A new entry lower-cases the bundle path, while the cache key
    /// keeps the caller's case.
    /// </summary>
    public static void Open(string panelName, string functionName, object arg1)
    {
        if (SystemManager.instance.disableDynamicLoadAtlas)
            return;
        LuaPanelData luaPanelData = null;
        if (Instance.cachedPanel.TryGetValue(panelName, out luaPanelData))
        {
            luaPanelData.SetCallFunctionAndParams(functionName, new object[] { arg1 });
            luaPanelData.Show();
        }
        else
        {
            luaPanelData = new LuaPanelData(panelName.ToLower());
            luaPanelData.SetCallFunctionAndParams(functionName, new object[] { arg1 });
            Instance.StartCoroutine(luaPanelData.LoadPanel());
            Instance.cachedPanel.Add(panelName, luaPanelData);
        }
    }

    public static void Open(string panelName, string functionName, object arg1, object arg2)
    {
       
    }

    public static void Open(string panelName, string functionName, object arg1, object arg2, object arg3)
    {
       
    }

    /// <summary>
    /// Acts only on panels already in the cache and ignores unknown names. The entry is kept so it
    /// can be shown again later.
    /// </summary>
    public static void Close(string panelName)
    {
        LuaPanelData luaPanelData = null;
        if (Instance.cachedPanel.TryGetValue(panelName, out luaPanelData))
        {
            luaPanelData.Close();
        }
    }

    /// <summary>
    /// Reloads the missing atlas and font assets of a cached panel without showing it. Unknown
    /// names are ignored.
    /// </summary>
    public static void CheckAtlas(string panelName)
    {
        LuaPanelData luaPanelData = null;
        if (Instance.cachedPanel.TryGetValue(panelName, out luaPanelData))
        {
            Instance.StartCoroutine(luaPanelData.LoadUIAtlas());
        }
    }

    /// <summary>
    /// Calls OnUnload on each loaded pad but leaves the cache intact. OnDestroy clears the cache
    /// right after calling this.
    /// </summary>
    public void ClearPanelInfos()
    {
        foreach (KeyValuePair<string, LuaPanelData> item in cachedPanel)
        {
            if (item.Value.padBase != null)
            {
                item.Value.padBase.OnUnload();
            }
        }
    }

    /// <summary>
    /// Unlike UnloadResources, this clears the asset map without unloading the assets it holds.
    /// </summary>
    void OnDestroy()
    {
        StopAllCoroutines();
        ClearPanelInfos();
        cachedPanel.Clear();
        cachedAtlasDownloadInfo.Clear();
    }

    private void ShowLuaGCCount()
    {
    }
#endregion
}

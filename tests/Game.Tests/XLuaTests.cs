/*
 * Exercises xLua in two ways. Some tests cast Lua functions to generated hotfix delegates and call
 * them in a bare LuaEnv. Others run inside a GameHarness, which builds the manager and camera
 * objects, activates them together and collects every logged error. Those tests start coroutines
 * on LuaPanelManager.Instance and step the engine with Frames until callbacks fire or screens
 * appear. Disposing the harness destroys the scene roots created after it started and restores the
 * data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using Xunit;

namespace Game.Tests
{
    /// <summary>xLua: the hotfix bridges (C# calling Lua), a served hotfix reaching a generated wrap (Lua calling C#), and screens loaded by name
    /// (LuaPanelManager) with their atlases.</summary>
    public class XLuaTests
    {
        /// <summary>The Lua function as a delegate of type T, checked to be the generated DelegateBridge's own method.</summary>
        static T Bridge<T>(object luaFunction) where T : class
        {
            // Cast turns the Lua function into delegate T, and the Target check rejects any
            // wrapper other than a DelegateBridge.
            T d = ((LuaFunction)luaFunction).Cast<T>();
            Assert.IsType<DelegateBridge>(((Delegate)(object)d).Target);
            return d;
        }

        [Fact]
        public void BridgeCallsLuaWithTypedArgumentsAndTakesTypedResults()
        {
            using (var env = new LuaEnv())
            {
                // DoString returns the chunk's results in order, so f[i] is the i-th function
                // listed.
                object[] f = env.DoString(@"
                    return function(self, a, b) return a + b end,
                           function(a, b) return a - b end,
                           function(yes) return yes and '是' or '否' end,
                           function(a, b, t, p) return a + (b - a) * t + p end,
                           function(s, list) return #s + list.Count end,
                           function(self, cfg) cfg.atlasName = cfg.atlasName .. '_2' return cfg end");
                var add = Bridge<__Gen_Hotfix_Delegate189>(f[0]);          // uint (object, uint, uint)
                var sub = Bridge<__Gen_Hotfix_Delegate14>(f[1]);           // int (int, int)
                var yesNo = Bridge<__Gen_Hotfix_Delegate138>(f[2]);        // string (bool)
                var lerp = Bridge<__Gen_Hotfix_Delegate104>(f[3]);         // float (float, float, float, float)
                var count = Bridge<__Gen_Hotfix_Delegate142>(f[4]);        // int (object, object)
                var rename = Bridge<__Gen_Hotfix_Delegate204>(f[5]);       // AtlasCtrlConfig (object, object)

                // 3000000000 + 1000000000 = 4000000000 exceeds int.MaxValue but fits in uint, so
                // the result must cross the bridge as uint without wrapping.
                Assert.Equal(4000000000u, add(null, 3000000000u, 1000000000u));
                Assert.Equal(-12, sub(-7, 5));
                Assert.Equal("是", yesNo(true));
                Assert.Equal("否", yesNo(false));
                // 1 + (3 - 1) * 0.5 + 0.25 = 2.25, which is exact in float.
                Assert.Equal(2.25f, lerp(1f, 3f, 0.5f, 0.25f));
                // #"abc" is 3 and list.Count is 2, giving 5; this shows the List is reachable from
                // Lua as a C# object.
                Assert.Equal(5, count("abc", new List<int> { 1, 2 }));
                var cfg = new AtlasCtrlConfig { atlasName = "activity" };
                // The same instance comes back, and the rename done in Lua is visible on it from
                // C#.
                Assert.Same(cfg, rename(null, cfg));
                Assert.Equal("activity_2", cfg.atlasName);
            }
        }

        [Fact]
        public void LuaErrorSurfacesAsTheBridgesExceptionAndLeavesTheStateUsable()
        {
            using (var env = new LuaEnv())
            {
                var name = Bridge<__Gen_Hotfix_Delegate143>(env.DoString(     // string (int)
                    "return function(n) if n < 0 then error('负数 ' .. n) end return 'ok' .. n end")[0]);
                // The stack height is recorded before the failing call so the check after it can
                // confirm nothing was left on the stack.
                int top = LuaAPI.lua_gettop(env.L);

                var e = Assert.Throws<LuaException>(() => name(-1));
                Assert.Contains("负数 -1", e.Message);
                Assert.Equal(top, LuaAPI.lua_gettop(env.L));
                // A successful call right after the error shows the state still works.
                Assert.Equal("ok2", name(2));
                Assert.Throws<LuaException>(() => env.DoString("local x = nil; return x.field"));
            }
        }

        [Fact]
        public void ServedHotfixReachesForgePanelThroughTheWrapTheClientRegisters()
        {
            // A unique temporary folder acts as the patch server and is addressed below as a file
            // URI.
            string server = Path.Combine(Path.GetTempPath(), "hotfix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(server, "patch", "7"));
            // The patch list for version 7 names forge.lua as its only file.
            File.WriteAllText(Path.Combine(server, "patch", "7", HotfixManager.PatchListName), "forge.lua\n");
            // hasStn() without its argument: the generated wrap reads the missing int as 0; xLua's reflection finds no
            // overload and fails the patch, so effGo is closed only when the call went through ForgePanelWrap
            File.WriteAllText(Path.Combine(server, "patch", "7", "forge.lua"), @"
                local panel = CS.UnityEngine.GameObject.Find('eff').transform:Find('Pad_Forge'):GetComponent(typeof(CS.ForgePanel))
                panel.effGo = CS.UnityEngine.GameObject.Find('eff')
                if not panel:hasStn() then panel:CloseEffPanle() end");
            using (var game = new GameHarness())
            {
                var eff = new GameObject("eff");
                var forge = new GameObject("Pad_Forge");
                forge.SetActive(false);
                forge.transform.SetParent(eff.transform, false);
                var panel = forge.AddComponent<ForgePanel>();
                bool done = false;
                // The trailing "/" makes the server URI a directory, so "patch" and version 7
                // resolve to the folder made above.
                HotfixManager.Instance.SetConfig(new Uri(server + "/").AbsoluteUri, "patch", 7);
                LuaPanelManager.Instance.StartCoroutine(HotfixManager.Instance.DownLoadHotfixFile(() => done = true));
                // Each step is one frame; up to 100 frames give the download coroutine time to
                // finish, and if it never calls back, done stays false and the next assertion
                // fails.
                for (int i = 0; i < 100 && !done; i++) game.Frames(1);

                Assert.True(done);
                // The logged errors are joined into the failure message so a failed patch shows
                // why.
                Assert.True(game.Errors.Count == 0, string.Join("\n", game.Errors));
                Assert.Same(eff, panel.effGo);
                // eff is inactive only if CloseEffPanle ran on the effGo the patch had set.
                Assert.False(eff.activeSelf);
            }
            Directory.Delete(server, true);
        }

        [Fact]
        public void ScreenLoadedByNameShowsUnderTheUICameraWithItsAtlasAndCloses()
        {
            using (var game = new GameHarness())
            {
                LuaPanelManager.LuaPanelData data = null;
                // LoadMainUI is a coroutine, and its callback receives the LuaPanelData; the five
                // frames below let it finish.
                LuaPanelManager.Instance.StartCoroutine(LuaPanelManager.Instance.LoadMainUI("Pad_Notice", d => data = d));
                game.Frames(5);

                GameObject pad = data.root;
                // A shown screen is parented directly under the harness camera.
                Assert.Same(game.Camera.transform, pad.transform.parent);
                Assert.True(pad.activeSelf);
                Assert.Equal("公告", pad.transform.Find("title").GetComponent<UILabel>().text);
                UIAtlas atlas = data.padBase.allAtlas[0];
                Assert.NotNull(atlas.replacement);                 // downloaded on the first open
                Assert.NotNull(atlas.spriteMaterial);

                // Close takes only the screen name.
                LuaPanelManager.Close("Pad_Notice");
                Assert.False(pad.activeSelf);
                Assert.Null(atlas.replacement);                    // "activity" is an unloadable atlas (AtlasCtrlConfig)

                LuaPanelManager.Instance.StartCoroutine(LuaPanelManager.Instance.LoadMainUI("Pad_Notice", null));
                game.Frames(5);
                Assert.True(pad.activeSelf);                       // the cached screen again, not a second copy
                // Inactive children are included, so a hidden duplicate PadBase would also fail
                // this check.
                Assert.Single(game.Camera.GetComponentsInChildren<PadBase>(true));
                Assert.NotNull(atlas.replacement);

                // InitPanel runs outside a coroutine; the frames after it let its work settle
                // before the count is checked.
                LuaPanelManager.InitPanel("Pad_Notice");           // made ready under the same name: no second copy,
                game.Frames(5);                                    // and closed by that name
                Assert.Single(game.Camera.GetComponentsInChildren<PadBase>(true));
                LuaPanelManager.Close("Pad_Notice");
                Assert.False(pad.activeSelf);
            }
        }

        [Fact]
        public void NameWithNoPrefabIsReportedAndNothingIsShown()
        {
            using (var game = new GameHarness())
            {
                bool done = false;
                LuaPanelManager.Instance.StartCoroutine(LuaPanelManager.Instance.LoadMainUI("Pad_NoSuchScreen", d => done = true));
                game.Frames(5);

                // The reported message has to match exactly, including its double space.
                Assert.Contains(game.Errors, m => m.Contains("abinfo.objInst is null  assetBundle path is Pad_NoSuchScreen"));
                // A failed load parents nothing under the camera, yet the callback at the next
                // check still runs.
                Assert.Equal(0, game.Camera.transform.childCount);
                Assert.True(done);
            }
        }

        [Fact]
        public void PadLoadingItsAtlasDynamicallyHasItOnFirstOpenAndReleasesItOnClose()
        {
            using (var game = new GameHarness())
            {
                // The flag is set to false so the pad's atlas is fetched when the pad activates.
                SystemManager.instance.disableDynamicLoadAtlas = false;
                UIAtlas atlas = Resources.Load<GameObject>("UI/Atlas/Pad_Vip_Atlas").GetComponent<UIAtlas>();
                var go = new GameObject("Pad_Test");
                // The object stays inactive until allAtlas and luaModelName are set, so activation
                // sees them already filled in.
                go.SetActive(false);
                go.transform.SetParent(game.Camera.transform, false);
                var pad = go.AddComponent<PadBase>();
                pad.luaModelName = "";
                pad.allAtlas = new[] { atlas };
                try
                {
                    go.SetActive(true);                            // PadBase.CheckAtlas downloads it from ui/pad_vip_atlas
                    game.Frames(5);
                    Assert.NotNull(atlas.replacement);
                    Assert.NotSame(atlas, atlas.replacement);
                    // The replacement is the same atlas that LuaPanelManager holds under the
                    // lowercase name "pad_vip_atlas".
                    Assert.Same(atlas.replacement, LuaPanelManager.Instance.GetAtlas("pad_vip_atlas").GetAtlas<UIAtlas>());

                    go.SetActive(false);
                    // Deactivating the pad makes the manager's entry for that atlas return null.
                    Assert.Null(LuaPanelManager.Instance.GetAtlas("pad_vip_atlas").GetAtlas<UIAtlas>());
                }
                finally
                {
                    // Resources.Load returns the shared asset, so a replacement left set here
                    // would carry over into later tests.
                    atlas.replacement = null;
                }
            }
        }
    }

    /// <summary>
    /// What a by-name screen needs from the login scene, in-process: "ManagerControl" with the audio manager, SystemManager (its config
    /// database), GameManager (asset bundles) and LuaPanelManager, and "UI Root/Camera"; a fresh data folder.
    /// Dispose destroys every scene root made meanwhile.
    /// </summary>
    sealed class GameHarness : IDisposable
    {
        /// <summary>
        /// The parent under which loaded screens are shown; it sits at "UI Root/Camera".
        /// </summary>
        public readonly GameObject Camera;
        /// <summary>
        /// Filled by OnLog with Error and Exception messages only, under a lock.
        /// </summary>
        public readonly List<string> Errors = new List<string>();
        /// <summary>
        /// Field initializers run before the constructor body, so this snapshot holds only the
        /// roots that existed before the harness built anything.
        /// </summary>
        readonly HashSet<GameObject> before = new HashSet<GameObject>(EngineLoop.Roots());
        readonly string data = Path.Combine(Path.GetTempPath(), "game-data-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saved here so Dispose can point the engine back at it.
        /// </summary>
        readonly string dataBefore = EnginePaths.DataFolder;

        public GameHarness()
        {
            // The handler is subscribed first so errors raised during setup are captured too.
            Application.logMessageReceived += OnLog;
            // The persistent assets next to the test binaries are copied into the fresh folder
            // before DataFolder is switched to it.
            CopyDir(Path.Combine(AppContext.BaseDirectory, "assets", "persistent"), data);
            EnginePaths.DataFolder = data;
            // The static list is cleared so pads left over from an earlier harness are not
            // counted.
            PadBase.activePadBaseList.Clear();

            var managers = new GameObject("ManagerControl");
            // The object stays inactive while its components are added, so they start only at
            // activation, after the database is set and all four are present.
            managers.SetActive(false);
            managers.AddComponent<SystemManager>().m_database = Resources.Load<GameObject>("DataBase").GetComponent<DataBase>();
            managers.AddComponent<Audio.AudioManager>();
            managers.AddComponent<GameManager>();
            managers.AddComponent<LuaPanelManager>();
            var root = new GameObject("UI Root");
            Camera = new GameObject("Camera");
            Camera.transform.SetParent(root.transform, false);
            managers.SetActive(true);
            // Three frames give the managers time to run their startup before a test begins.
            Frames(3);
        }

        public void Frames(int n)
        {
            // Each step advances engine time by a fixed 1/30 second.
            for (int i = 0; i < n; i++) EngineLoop.Frame(1f / 30f);
        }

        void OnLog(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Error || type == LogType.Exception) lock (Errors) Errors.Add(condition);
        }

        public void Dispose()
        {
            // Every root missing from the snapshot was created during this harness's lifetime and
            // is destroyed at once.
            foreach (GameObject root in EngineLoop.Roots())
                if (!before.Contains(root)) UnityEngine.Object.DestroyImmediate(root);
            PadBase.activePadBaseList.Clear();
            Application.logMessageReceived -= OnLog;
            EnginePaths.DataFolder = dataBefore;
            // If the folder cannot be deleted, the IOException is ignored and the folder is left
            // behind.
            try { Directory.Delete(data, true); } catch (IOException) { }
        }

        /// <summary>
        /// Copies files, then recurses into subfolders; File.Copy is called without overwrite, so
        /// the target must not already contain those files.
        /// </summary>
        static void CopyDir(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from)) CopyDir(d, Path.Combine(to, Path.GetFileName(d)));
        }
    }
}

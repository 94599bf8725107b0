/*
 * Runs the game's UI and resource code against a temporary streaming folder and persistent folder,
 * both reached through environment variables. The constructor resets the game's static singletons,
 * and Dispose restores the variables and deletes the folder. StartGame copies the shipped config,
 * appends the test bundles and resources, writes the bundles, builds the UI root and runs
 * initConfig until PreLoading appears. Tick advances one engine step and then the game's per-frame
 * updates; Until repeats Tick for up to ten seconds, because loading happens on other threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>NGUI windows, the bundle resource manager and TransformUtil, on the shipped config texts and bundles
    /// with the test's own resources added (zips of text assets, prefabs and scenes), in a temp folder.</summary>
    public class NguiWindowTests : EngineTest, IDisposable
    {
        /// <summary>
        /// Matches the "unload": 5 that StartGame gives the data bundle in bundle.txt.
        /// </summary>
        const int DataUnload = 5;
        /// <summary>
        /// A new GUID folder for each test instance keeps runs from sharing files.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "ngui-tests", Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so shipped still holds the real
        /// streaming path before the variable is repointed.
        /// </summary>
        readonly string shipped = Application.streamingAssetsPath, streaming, persistent;
        readonly string[] settings = { "UNITY_STREAMING_ASSETS_PATH", "UNITY_PERSISTENT_DATA_PATH" };
        readonly string[] saved;
        SceneLoader scenes;

        public NguiWindowTests()
        {
            // A fresh start of the player: the game's singletons begin anew.
            foreach (Type t in new[] { typeof(ResManager), typeof(UIManager), typeof(UISortManager), typeof(TimerUtil), typeof(ResSetting), typeof(SceneLoader) })
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.NonPublic | BindingFlags.Static))
                {
                    // Nulls each static field that holds the type's own instance, plus any field
                    // named _cache or _callNum, so the next instance access builds a new one.
                    if (f.FieldType == t || f.Name == "_cache" || f.Name == "_callNum")
                    {
                        f.SetValue(null, null);
                    }
                }
            }
            streaming = Directory.CreateDirectory(Path.Combine(root, "streaming")).FullName;
            persistent = Directory.CreateDirectory(Path.Combine(root, "persistent")).FullName;
            // Saves the current values in the same order as settings, for Dispose to put back.
            saved = Array.ConvertAll(settings, Environment.GetEnvironmentVariable);
            Environment.SetEnvironmentVariable(settings[0], streaming);
            Environment.SetEnvironmentVariable(settings[1], persistent);
        }

        public void Dispose()
        {
            // Removes the log callback that a scene test may have registered.
            Application.RegisterLogCallback(null);
            for (int i = 0; i < settings.Length; i++)
            {
                Environment.SetEnvironmentVariable(settings[i], saved[i]);
            }
            Directory.Delete(root, true);
        }

        static void Bundle(string dir, string name, params string[] assets)
        {
            // assets alternate between a file name and its content, e.g. "res_a.txt", "A".
            WriteBundle(Path.Combine(dir, name + ".assetbundle"), assets);
        }

        /// <summary>Starts as the app does: the UI root in the scene, the config chain (gameInfo.json, bundle.txt,
        /// res.txt, the dp1 and pre bundles) run to the preloading screen; bundles shipped or hot-updated into the data folder.</summary>
        void StartGame(bool bundlesInData)
        {
            File.Copy(Path.Combine(shipped, "gameInfo.json"), Path.Combine(streaming, "gameInfo.json"));
            // Trimming the closing bracket reopens the shipped JSON array. Appended are ui and
            // data at level 0 (data with unload 5), win at level 2, and the Lake scene bundle with
            // its Lake_1 sub-scene bundle at level 4.
            File.WriteAllText(Path.Combine(streaming, "bundle.txt"), File.ReadAllText(Path.Combine(shipped, "bundle.txt")).TrimEnd().TrimEnd(']') +
                ", {\"name\": \"ui\", \"level\": 0}, {\"name\": \"data\", \"level\": 0, \"unload\": 5}, {\"name\": \"win\", \"level\": 2}, " +
                "{\"name\": \"scene_lake\", \"level\": 4, \"scene\": [\"Assets/Scenes/Lake.unity\"]}, {\"name\": \"Lake_1\", \"level\": 4}]");
            string res = File.ReadAllText(Path.Combine(shipped, "res.txt")).TrimEnd().TrimEnd(']');
            foreach (string r in new[] { "ui/pre_ui_tip", "data/res_a", "data/res_b", "win/pre_ui_bag", "win/pre_ui_shop" })
            {
                string[] p = r.Split('/');
                // For "data/res_a" this appends {"name": "res_a", "path": "data", "type":
                // "UnityEngine.TextAsset"}; the other entries are GameObjects.
                res += ", {\"name\": \"" + p[1] + "\", \"path\": \"" + p[0] + "\", \"type\": \"UnityEngine." + (p[0] == "data" ? "TextAsset" : "GameObject") + "\"}";
            }
            File.WriteAllText(Path.Combine(streaming, "res.txt"), res + "]");
            // The bundles go to the persistent folder or the streaming folder; loadFromDataPath is
            // set to match below.
            string dir = bundlesInData ? persistent : streaming;
            foreach (string shippedBundle in Directory.GetFiles(shipped, "*.assetbundle"))
            {
                File.Copy(shippedBundle, Path.Combine(dir, Path.GetFileName(shippedBundle)));
            }
            Bundle(dir, "ui", "pre_ui_tip.prefab", ".: UIPanel");
            Bundle(dir, "data", "res_a.txt", "A", "res_b.txt", "B");
            Bundle(dir, "win", "pre_ui_bag.prefab", ".: WindowBase UIPanel\nfx: RenderQuquneSet MeshRenderer", "pre_ui_shop.prefab", ".: WindowBase UIPanel");
            Bundle(dir, "scene_lake", "Lake.unity", "");
            Bundle(dir, "Lake_1", "Lake_1.unity", "");

            // The UI root and its two cameras exist before initConfig runs.
            GameObject ui = new GameObject("UI", typeof(UIRoot));
            new GameObject("UICamera", typeof(Camera)).transform.parent = ui.transform;
            new GameObject("UI3DEffectCamera", typeof(Camera)).transform.parent = ui.transform;
            ResSetting.instance.loadResFromBundle = true;
            ResSetting.instance.loadFromDataPath = bundlesInData;
            ResManager.instance.initConfig();
            // PreLoading appearing means the config chain ran through to its end.
            Assert.True(Until(() => UnityEngine.Object.FindObjectOfType<PreLoading>() != null));
            Assert.True(ResManager.instance.initedConfig);
        }

        /// <summary>Frames that tick what the game's frame driver ticks (and the scene loader, as its owner does).</summary>
        void Tick(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                // Each tick is a 0.1 s engine step; the game updates then run in the same order on
                // every tick.
                EngineLoop.Step(0.1f);
                ResManager.instance.update();
                UISortManager.instance.update();
                TimerUtil.instance.update(Time.deltaTime);
                // The scene loader is ticked only after a test assigns it.
                if (scenes != null)
                {
                    scenes.update();
                }
            }
        }

        /// <summary>Runs frames until done; bundles and texts load on other threads, so the wait is bounded by the clock.</summary>
        bool Until(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Tick();
                // Sleeping gives the loader threads time between ticks.
                Thread.Sleep(1);
            }
            return done();
        }

        [Fact]
        public void WindowsOpenFromBundleReopenWithTweensCloseBackAndCloseAllInLayerOrder()
        {
            StartGame(false);
            List<float> progress = new List<float>();
            bool uiLoaded = false;
            UIManager ui = UIManager.instance;
            ui.initUI();
            // Loads the UI level; the progress callback's total is recorded, and its last value
            // must be between 0.5 and 1.
            ResManager.instance.loadAssetBoundle(ResManager.UI_LEVEL, (res, info) => uiLoaded = true, null, false, true, (url, cur, total, info) => progress.Add(total));
            Assert.True(Until(() => uiLoaded));
            Assert.InRange(progress[progress.Count - 1], 0.5f, 1f);
            ui.loadWindow("pre_ui_bag");
            // loadWindow is asynchronous, so nothing is open until ticks run.
            Assert.Empty(ui.openList);
            Assert.True(Until(() => ui.openList.Count == 1));
            ui.loadWindow("pre_ui_shop");
            WindowBase bag = ui.getWindowBase("pre_ui_bag"), shop = ui.getWindowBase("pre_ui_shop");
            // bag's fx renderer gets a material so its renderQueue can be read after sorting.
            Material fx = bag.transform.Find("fx").GetComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Particles/Additive"));
            UIPanel shield = GameObject.Find("UI/pre_ui_shield(Clone)").GetComponent<UIPanel>();
            UIPanel loadingBar = ui.uiParent.GetComponentInChildren<LoadingUI>(true).GetComponent<UIPanel>();
            UITweener[] shopTweens = { shop.GetComponent<TweenPosition>(), shop.GetComponent<TweenAlpha>(), shop.GetComponent<TweenScale>() };
            Tick(15);
            // After sorting, the order from back to front is bag, shield, shop, then the loading
            // bar.
            Assert.True(bag.panel.depth < shield.depth && shield.depth < shop.panel.depth && shop.panel.depth < loadingBar.depth);
            // The fx queue sits one above bag's panel depth on top of UI_QUEUE.
            Assert.Equal(RenderQuquneSet.UI_QUEUE + bag.panel.depth + 1, fx.renderQueue);
            // By now shop's opening tweens have finished and disabled themselves.
            Assert.All(shopTweens, t => Assert.False(t.enabled));

            ui.closeWindow("pre_ui_shop");
            Assert.False(shop.gameObject.activeSelf);
            // Reopening reuses the closed instance and replays its tweens.
            ui.loadWindow("pre_ui_shop");
            Assert.Same(shop, ui.getWindowBase("pre_ui_shop"));
            Assert.True(shop.gameObject.activeSelf);
            Assert.All(shopTweens, t => Assert.True(t.enabled));
            // returnWin closes the top window, leaving only bag open.
            ui.returnWin();
            Assert.Equal(new[] { bag }, ui.openList);
            ui.closeAllWindow();
            Assert.Empty(ui.openList);
            // closeAllWindow hides the shield along with the windows.
            Assert.False(bag.gameObject.activeSelf || shield.gameObject.activeSelf);
            ui.showLoading();
            Tick(3);
            Assert.Equal(0.03f, loadingBar.GetComponentInChildren<UIProgressBar>().value, 3);
            ui.setLoadingValue(0.5f);
            Tick(3);
            Assert.Equal(0.5f, loadingBar.GetComponentInChildren<UIProgressBar>().value);
            ui.hideLoading();
            Assert.False(loadingBar.gameObject.activeSelf);
            GameObject spinner = ui.uiParent.transform.Find("mesLoading(Clone)").gameObject;
            ui.showConnectLoading(true);
            Assert.True(spinner.activeSelf && loadingBar.depth < spinner.GetComponent<UIPanel>().depth);
            ui.showConnectLoading(false);
            Assert.False(spinner.activeSelf);

            // Top panels (tips over everything): the shield goes under the last active one.
            UIPanel hidden = new GameObject("hidden", typeof(UIPanel)).GetComponent<UIPanel>(), tip = new GameObject("tip", typeof(UIPanel)).GetComponent<UIPanel>();
            // hidden is in LayerTip and inactive, while tip is in LayerAlert; the shield must sit
            // between them.
            UISortManager.instance.addPanelToLayer(hidden, UISortManager.LayerTip);
            UISortManager.instance.addPanelToLayer(tip, UISortManager.LayerAlert);
            hidden.gameObject.SetActive(false);
            ui.addTopPanel(hidden);
            ui.addTopPanel(tip);
            Tick();
            Assert.True(shield.gameObject.activeSelf && hidden.depth < shield.depth && shield.depth < tip.depth);
        }

        [Fact]
        public void SortGivesAMainPanelItsDepthThenEachNestedPanelOnce()
        {
            UISortManager sort = new UISortManager();
            UIPanel main = new GameObject("main", typeof(UIPanel)).GetComponent<UIPanel>(), next = new GameObject("next", typeof(UIPanel)).GetComponent<UIPanel>();
            // The object initializer sets transform.parent, so sub sits under main and nested
            // under sub.
            UIPanel sub = new GameObject("sub", typeof(UIPanel)) { transform = { parent = main.transform } }.GetComponent<UIPanel>();
            UIPanel nested = new GameObject("nested", typeof(UIPanel)) { transform = { parent = sub.transform } }.GetComponent<UIPanel>();
            sub.depth = -2;
            nested.depth = -1;
            sort.addPanelToLayer(main, UISortManager.LayerUI);
            sort.addPanelToLayer(next, UISortManager.LayerUI);
            sort.update();
            // Despite their negative starting depths, the nested panels are numbered right after
            // main in hierarchy order, and next follows with 3.
            Assert.Equal(new[] { 0, 1, 2, 3 }, new[] { main.depth, sub.depth, nested.depth, next.depth });
        }

        [Fact]
        public void ParticleTimerHidesOnlyTheEffectItWasStartedFor()
        {
            GameObject first = new GameObject("first", typeof(ParticleSystem)), second = new GameObject("second", typeof(ParticleSystem));
            // Each playParticle call keeps its own timer.
            TransformUtil.playParticle(first, 1f, null);
            Tick(5);
            TransformUtil.playParticle(second, 1f, null);
            Tick(8);
            // At 0.1 s per tick, the first effect has run 1.3 s and is hidden, while the second
            // has run 0.8 s and still shows; five more ticks take it to 1.3 s.
            Assert.False(first.activeSelf);
            Assert.True(second.activeSelf);
            Tick(5);
            Assert.False(second.activeSelf);
        }

        [Fact]
        public void ConfigChainThenLoadGetResCacheUnloadAndSceneWithItsSubScene()
        {
            StartGame(true);
            ResManager res = ResManager.instance;
            object a = null;
            // load calls back once the data bundle arrives; after that, getRes answers at once.
            res.load("res_a", (o, p) => a = o);
            Assert.True(Until(() => a != null));
            Assert.Equal("A", ((TextAsset)a).text);
            Assert.Equal("B", ((TextAsset)res.getRes("res_b")).text);
            // saveCache keeps res_b when bundles with unload 5 are dropped, while res_a goes with
            // them.
            res.saveCache("data", "res_b");
            res.unLoadBoundleByUnload(DataUnload);
            Assert.Null(res.getRes("res_a"));
            Assert.Equal("B", ((TextAsset)res.getRes("res_b")).text);
            // removeCachByUnload then drops the cached res_b too.
            res.removeCachByUnload(DataUnload);
            Assert.Null(res.getRes("res_b"));

            List<string> logs = new List<string>();
            // Scene loads are checked through the log lines the engine writes.
            Application.RegisterLogCallback((condition, stack, type) => logs.Add(condition));
            scenes = new SceneLoader();
            bool loaded = false;
            scenes.loadScene("Lake", () => loaded = true);
            // The sub-scene Lake_1 is loaded additively after Lake itself.
            Assert.True(Until(() => logs.Contains("Application.LoadLevelAdditiveAsync Lake_1")));
            Assert.True(loaded);
            Assert.Contains("Application.LoadLevelAsync Lake", logs);
        }

        [Fact]
        public void SceneLoadsFromTheBundleThatListsItsNameNotOneWithALongerName()
        {
            StartGame(true);
            // The win bundle now lists LakeShore.unity, a name that begins with Lake; loading Lake
            // must still not pick it, so win is never loaded.
            Array.Find(ResManager.instance.bundleInfo, b => b.name == "win").scene = new[] { "Assets/Scenes/LakeShore.unity" };
            scenes = new SceneLoader();
            bool loaded = false;
            scenes.loadScene("Lake", () => loaded = true);
            Assert.True(Until(() => loaded));
            Assert.Null(ResManager.instance.getBoundle("win"));
        }

        [Fact]
        public void SubSceneBundleIsUnloadedWhenItsSceneWasEvictedMeanwhile()
        {
            StartGame(true);
            ResManager res = ResManager.instance;
            // Giving win and ui scene entries lets Shop and Pier load from them.
            Array.Find(res.bundleInfo, b => b.name == "win").scene = new[] { "Assets/Scenes/Shop.unity" };
            Array.Find(res.bundleInfo, b => b.name == "ui").scene = new[] { "Assets/Scenes/Pier.unity" };
            scenes = new SceneLoader();
            // Two more scenes start while Lake's sub-scene bundle loads; the second evicts Lake's bundle.
            scenes.loadScene("Lake", () => { new SceneLoader().loadScene("Shop", null); new SceneLoader().loadScene("Pier", null); });
            Assert.True(Until(() => res.getBoundle("Lake_1") != null));
            // An entry for Lake_1 exists, but Contains no longer finds its scene asset.
            Assert.False(res.getBoundle("Lake_1").Contains("Lake_1.unity"));
        }

        [Fact]
        public void ConfigChainWithBundleLoadingOffRunsToItsEnd()
        {
            // Only the shipped files are copied, and ResSetting stays as it was after the
            // constructor's reset.
            foreach (string file in new[] { "gameInfo.json", "bundle.txt", "res.txt", "dp1.assetbundle" })
            {
                File.Copy(Path.Combine(shipped, file), Path.Combine(streaming, file));
            }
            new GameObject("UI", typeof(UIRoot));
            ResManager.instance.initConfig();
            Assert.True(Until(() => ResManager.instance.getBoundle("dp1") != null));
        }

        [Fact]
        public void ResourceWithNoBundleLoadsAsALooseFile()
        {
            StartGame(true);
            File.WriteAllText(Application.persistentDataPath + "/notes.txt", "N");
            ResConfig notes = ResManager.instance.getResConfig("res_b");
            // With bInfo null, load reads rInfo.path as a loose file and calls back before
            // returning, with the file's text as a string.
            notes.bInfo = null;
            notes.rInfo.path = Application.persistentDataPath + "/notes.txt";
            object got = null;
            ResManager.instance.load("res_b", (o, p) => got = o);
            Assert.Equal("N", got);
        }

        [Fact]
        public void TransformUtilFindsChildrenAndReplayedTweensCallBackAndPageSnapsBack()
        {
            GameObject top = new GameObject("top");
            foreach (string path in new[] { "item0", "item1", "item3", "box/deep/target" })
            {
                Transform t = top.transform;
                foreach (string name in path.Split('/'))
                {
                    t = t.Find(name) ?? new GameObject(name) { transform = { parent = t } }.transform;
                }
            }
            // Only item0 and item1 come back; item3, after the missing item2, is left out.
            Assert.Equal(new[] { "item0", "item1" }, Array.ConvertAll(TransformUtil.getChildsByPreName(top.transform, "item"), t => t.name));
            // GetTransform searches the whole subtree by name, finding target two levels below
            // box.
            Assert.Same(top.transform.Find("box/deep/target"), TransformUtil.GetTransform(top.transform, "target"));

            GameObject panel = new GameObject("panel", typeof(TweenScale));
            // Twelve frames let the TweenScale finish and disable itself.
            Frames(12);
            Assert.False(panel.GetComponent<TweenScale>().enabled);
            panel.SetActive(false);
            bool called = false;
            // replayTween reactivates the panel and calls back once the replayed tween ends.
            TransformUtil.replayTween(panel, () => called = true);
            Frames(12);
            Assert.True(panel.activeSelf && called);

            // A page of no more than turnPageItemNum items snaps back when it moves on by momentum.
            PageItemModifier page = new GameObject("page").AddComponent<PageItemModifier>();
            page.turnPageItemNum = 3;
            page.transform.localPosition = new Vector3(0, 80, 0);
            // onMomentumMove is called directly, and the page moves from y 80 straight back to
            // zero.
            page.GetComponent<UIScrollView>().onMomentumMove();
            Assert.True(page.transform.localPosition == Vector3.zero);
        }
    }
}

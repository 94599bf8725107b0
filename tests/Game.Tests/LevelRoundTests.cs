/*
 * Plays a fishing level through from start to finish on a scene built in code. BuildLevel
 * registers the Resources prefabs, the named scene points, the config lists and the HUD nodes. It
 * then gives the LevelManager four frames to spawn the local player. CastAndBite and GetUp work
 * the HUD buttons by calling their UIEventListener delegates directly, so the level tests build
 * the level first and must cast before they get up. Each outcome is checked through the actors'
 * fsm states and the activeSelf flags of the HUD nodes. The effect tests follow an effect from the
 * Head bind point into the ResMgr pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

namespace Game.Tests
{
    /// <summary>The level's fishing round, its effects and the actors' moves, on a scene built from the names the code looks up.</summary>
    public class LevelRoundTests : EngineTest
    {
        /// <summary>
        /// Config IDs written into ConfigSetup by BuildLevel and passed again by the tests, so one
        /// constant keeps both sides in step.
        /// </summary>
        const int SmallFish = 1, BigFish = 3, Spark = 7;
        /// <summary>
        /// Inactive root made on first use by Prefab; objects under an inactive parent stay
        /// inactive, so the registered assets run none of their own startup.
        /// </summary>
        GameObject assets;
        GameObject hud;
        LevelManager level;

        /// <summary>An asset at a Resources path, kept under an inactive root as a prefab is.</summary>
        GameObject Prefab(string path, params Type[] components)
        {
            // xUnit builds a new class instance for each test, so each test gets its own root.
            if (assets == null)
            {
                assets = new GameObject("Assets");
                assets.SetActive(false);
            }
            // The object is named by its full Resources path, and Register maps that same path to
            // it.
            GameObject go = new GameObject(path, components);
            go.transform.parent = assets.transform;
            Resources.Register(path, go);
            return go;
        }

        /// <summary>
        /// Finds or creates each '/'-separated child in turn and sets only the last node's world z.
        /// For example, Node(path, "Small/Start", 6f) makes Path/Small/Start at z 6, and a later
        /// "Small/Bend" call reuses the existing Small node.
        /// </summary>
        static GameObject Node(GameObject parent, string path, float z = 0f)
        {
            Transform t = parent.transform;
            foreach (string name in path.Split('/'))
            {
                // When Find returns null, a new object is created at the scene root; the check
                // below then reparents it.
                t = t.Find(name) ?? new GameObject(name).transform;
                // Only a freshly made node has no parent, because a found child keeps its own
                // parent.
                if (t.parent == null)
                {
                    t.parent = parent.transform;
                }
                parent = t.gameObject;
            }
            // The in-between nodes stay at their default position; only the leaf gets z.
            t.position = new Vector3(0, 0, z);
            return t.gameObject;
        }

        void BuildLevel()
        {
            // The rod prefab carries the Head child that the Spark entry's targetPoint names.
            Node(Prefab("Prefabe/FishRod2", typeof(Animator)), "Head");
            GameObject tap = Prefab("Prefabe/FishTap", typeof(FishTap), typeof(LineRenderer));
            FishTap fishTap = tap.GetComponent<FishTap>();
            fishTap.headJoint = Node(tap, "HeadJoint").AddComponent<SpringJoint>();
            fishTap.tailJoint = Node(tap, "TailJoint").AddComponent<SpringJoint>();
            // The head joint is linked to a Rigidbody on the tail joint's object.
            fishTap.headJoint.connectedBody = fishTap.tailJoint.gameObject.AddComponent<Rigidbody>();
            Prefab("Prefabe/KFishRod", typeof(Animator));
            Prefab("Prefabe/SmallFish");
            Prefab("Prefabe/BigFish");
            Prefab("Effects/Spark");

            // The MainCamera tag makes Camera.main resolve to this object, whose cullingMask
            // CastAndBite checks.
            new GameObject("Main Camera", typeof(Camera), typeof(TweenTransform), typeof(BlurOptimized)).tag = "MainCamera";
            new GameObject("CameraZoomIn");
            new GameObject("CameraZoomOut");
            new GameObject("CameraLook");
            new GameObject("PlayerPos1");
            // The float position sits at z 6, which is why CastAndBite expects the line's far end
            // beyond z 5.
            new GameObject("FloatingPos1").transform.position = new Vector3(0, 0, 6);
            // The get-up point sits at z 1.5, matching the z of the spot where the round test
            // expects the small fish to end.
            new GameObject("GetupPos1").transform.position = new Vector3(0, 0, 1.5f);
            GameObject path = new GameObject("Path");
            // Each fish size gets a Start node at z 6 and a Bend node at z 4.9.
            foreach (string size in new[] { "Small", "Middle", "Big" })
            {
                Node(path, size + "/Start", 6f);
                Node(path, size + "/Bend", 4.9f);
            }
            new GameObject("ResMgr", typeof(ResMgr));
            GameObject config = new GameObject("Config");
            // Config stays inactive while its lists are filled, so ConfigSetup's startup methods
            // run only on SetActive(true), after both lists hold their entries.
            config.SetActive(false);
            ConfigSetup setup = config.AddComponent<ConfigSetup>();
            setup.fishData.Add(new FishData { configID = SmallFish, fishType = FishType.Small, fishRes = "SmallFish" });
            setup.fishData.Add(new FishData { configID = BigFish, fishType = FishType.Big, fishRes = "BigFish" });
            // self = 1 with targetPoint "Head" puts the effect on the Head child of the actor
            // whose id PlayEffect receives.
            setup.fxData.Add(new FxData { configID = Spark, fxType = (int)FxType.BindPointRelease, self = 1, targetPoint = "Head", resPath = "Spark", delayTime = 500, lifeTime = 1000 });
            config.SetActive(true);

            hud = new GameObject("FightUI");
            // Every HUD path is created before FightUI is added, so the nodes exist when it
            // starts.
            foreach (string n in new[] { "Center/StartBtn", "Center/GetupBtn", "Center/Fail/Background", "TopRight/Ranking/Button", "Left/WatchWindow/WatchRTT" })
            {
                Node(hud, n);
            }
            Hud("TopRight/Ranking").AddComponent<TweenPosition>();
            Hud("Left/WatchWindow/WatchRTT").AddComponent<UITexture>();
            hud.AddComponent<FightUI>();
            level = new GameObject("Level").AddComponent<LevelManager>();
            // These four frames let the level spawn the local player and its tap before the tests
            // read them.
            Frames(4);
        }

        GameObject Hud(string path)
        {
            // Find returns null for a path that does not exist, so a wrong path throws here.
            return hud.transform.Find(path).gameObject;
        }

        /// <summary>Holds start for 0.3 s, plays the throw's event as its clip would, waits for the bite; the line runs to the thrown float.</summary>
        ActorLocalPlayer CastAndBite(int fishId)
        {
            // randomFish is left holding only the requested ID.
            level.randomFish.Clear();
            level.randomFish.Add(fishId);
            ActorLocalPlayer player = level.localPlayer;
            Assert.Equal(State.PlayerIdle, player.currentState);
            GameObject start = Hud("Center/StartBtn");
            // currentTouch is pointed at the button so that any handler reading
            // UICamera.currentTouch sees the press on it.
            UICamera.currentTouch = new UICamera.MouseOrTouch { current = start };
            UIEventListener.Get(start).onPress(start, true);
            Frames(3);
            UIEventListener.Get(start).onPress(start, false);
            Assert.Equal(State.PlayerThrow, player.currentState);
            // No clip plays here, so the "Throw" event is fired by hand; without it the player
            // stays in PlayerThrow.
            player.resObj.GetComponent<AnimationEventScriptBase>().TriggerAnimationEvent(new AnimationEvent { stringParameter = "Throw" });

            Assert.True(Until(() => player.currentState == State.PlayerWaiting));
            Assert.False(start.activeSelf);
            Assert.True(Hud("Center/GetupBtn").activeSelf);
            Assert.True(Until(() => player.tap.floating.currentState == State.FloatingBeEat));
            LineRenderer line = player.tap.fishTap.GetComponent<LineRenderer>();
            // Position 1 is the line's far end, which must coincide with the float's point and lie
            // out near FloatingPos1.
            Assert.True(line.GetPosition(1) == player.tap.floating.point.position && line.GetPosition(1).z > 5f);
            // Zoomed in on the float, the camera hides the line's layer (FishTap, a layer of the project's own) and draws the rest.
            int fishTap = LayerMask.NameToLayer("FishTap");
            // NameToLayer returns -1 for an unknown name, and layers 0 to 7 are Unity's built-in
            // ones, so a value of 8 or more shows the layer is defined.
            Assert.True(fishTap >= 8 && Camera.main.cullingMask == ~(1 << fishTap));
            return player;
        }

        void GetUp()
        {
            GameObject getup = Hud("Center/GetupBtn");
            // onClick is called directly, without a UICamera touch.
            UIEventListener.Get(getup).onClick(getup);
        }

        [Fact]
        public void RoundCastsBitesGetsUpSmallAndBigFishFinishesAndRestarts()
        {
            BuildLevel();
            ActorLocalPlayer player = CastAndBite(SmallFish);
            ActorFish fish = level.fish;
            // Setting the status back to Waiting mid-round must keep the fish that has already
            // spawned.
            level.SetLevelStatus(LevelManager.LevelStatus.Waiting);
            Assert.Same(fish, level.fish);

            GetUp();
            Assert.Equal(State.PlayerGetup, player.currentState);
            // With a small fish, getting up is immediate: the player goes to PlayerGetup and the
            // fish follows its path.
            Assert.Equal(State.FishMovePath, fish.currentState);
            GameObject restart = Hud("TopRight/Ranking/Button");
            Assert.True(Until(() => restart.activeSelf));
            Assert.Equal(State.FishZhengZa, fish.currentState);
            // The fish has reached the get-up spot once the restart button shows.
            Assert.True(Vector3.Distance(fish.transform.position, new Vector3(0, 1.5f, 1.5f)) < 0.01f);

            // Restart hides itself and shows start again; the next frames destroy the old fish's
            // object and give the level a new local player.
            UIEventListener.Get(restart).onClick(restart);
            Assert.False(restart.activeSelf);
            Assert.True(Hud("Center/StartBtn").activeSelf);
            Frames(4);
            Assert.True(fish.obj == null);
            Assert.NotSame(player, level.localPlayer);

            player = CastAndBite(BigFish);
            GetUp();
            // With a big fish, getting up first enters PlayerFighting; it turns into PlayerGetup
            // later, with the FightGetUpBig animation state.
            Assert.Equal(State.PlayerFighting, player.currentState);
            Assert.True(Until(() => player.currentState == State.PlayerGetup));
            Assert.Equal((int)AniStateType.FightGetUpBig, player.animator.GetInteger("State"));
            Assert.True(Until(() => restart.activeSelf));

            // Asking for PlayerFighting again from PlayerGetup leaves the state as it is, and the
            // previous state is still the fighting one.
            player.fsm.ChangeToState(State.PlayerFighting);
            Assert.Equal(State.PlayerGetup, player.currentState);
            Assert.Equal(State.PlayerFighting, player.fsm.GetPreState());
        }

        [Fact]
        public void MissedBiteFailsAndShowsFailThenRestart()
        {
            BuildLevel();
            // No GetUp follows the bite, so the round fails by itself.
            CastAndBite(SmallFish);
            GameObject fail = Hud("Center/Fail");
            Assert.True(Until(() => fail.activeSelf));
            Assert.False(Hud("Center/GetupBtn").activeSelf);

            // Clicking the fail panel's background brings up the restart button.
            GameObject back = Hud("Center/Fail/Background");
            UIEventListener.Get(back).onClick(back);
            Assert.True(Hud("TopRight/Ranking/Button").activeSelf);
        }

        [Fact]
        public void EffectPlaysAtBindPointAfterDelayAndEndsAfterLifetimeIntoPool()
        {
            BuildLevel();
            ActorLocalPlayer player = level.localPlayer;
            // The effect object exists at once; its holder is placed at the player's Head, and the
            // loaded Spark becomes the holder's first child.
            EffectBase effect = Singleton<EffectManager>.Instance.PlayEffect(Spark, 0, player.id, Vector3.zero);
            ulong id = effect.EffectID;
            GameObject holder = effect.effectObj;
            Frames(2);
            Assert.True(holder.transform.position == GameUtils.GetChild(player.transform, "Head").position);
            GameObject spark = holder.transform.GetChild(0).gameObject;

            Frames(10);
            // Partway through its life the effect is still listed in effectMap.
            Assert.True(Singleton<EffectManager>.Instance.effectMap.ContainsKey(id));
            Frames(6);
            // Once it ends, the entry is gone and the holder is destroyed. The Spark instance is
            // not destroyed: it is deactivated and moved under ResMgr's EffectPool.
            Assert.False(Singleton<EffectManager>.Instance.effectMap.ContainsKey(id));
            Assert.True(holder == null);
            Assert.False(spark.activeSelf);
            Assert.Same(SingletonBehaviour<ResMgr>.GetInstance().EffectPool.transform, spark.transform.parent);
        }

        [Fact]
        public void EffectWhoseLifetimeEndsBeforeItsLoadGoesIntoThePool()
        {
            BuildLevel();
            Singleton<EffectManager>.Instance.PlayEffect(Spark, 0, level.localPlayer.id, Vector3.zero);
            // A long frame ends the delay and the lifetime, the next removes the effect; only then does the load come in.
            Singleton<EffectManager>.Instance.Update(2f);
            Singleton<EffectManager>.Instance.Update(0f);
            Frames(1);
            Transform pool = SingletonBehaviour<ResMgr>.GetInstance().EffectPool.transform;
            // The instance that loads late goes straight to the pool, inactive, as the pool's only
            // child.
            Assert.Equal(1, pool.childCount);
            Assert.False(pool.GetChild(0).gameObject.activeSelf);
        }

        [Fact]
        public void ActorMovesToTargetWithoutOvershootTurnsIdlesAndIsPhotographed()
        {
            // ResMgr is made without BuildLevel, because the actor tests need only the fish.
            new GameObject("ResMgr", typeof(ResMgr));
            Prefab("Prefabe/Fish");
            // resPath "Fish" resolves to the prefab registered at "Prefabe/Fish".
            ActorFish fish = GameObjSys.instance.CreateFish(new SceneElementVo { id = 4000001, resPath = "Fish" });
            Frames(2);
            // Entering FishMove with no move in progress falls back to FishIdle.
            fish.fsm.ChangeToState(State.FishMove);
            Assert.Equal(State.FishIdle, fish.currentState);

            Vector3 target = new Vector3(1.1f, 0, 0);
            // StartTargetMove returns true when the move starts.
            Assert.True(fish.move.StartTargetMove(target, true, 2f, true));
            float furthest = 0f;
            // Rotation and movement are stepped by hand, for at most 20 frames; furthest records
            // the largest x so the test can show that no step passes 1.1.
            for (int i = 0; i < 20 && !fish.move.IsArrived(); i++)
            {
                Frames(1);
                fish.rotate.UpdateMoveRotation(Time.deltaTime);
                fish.move.UpdateTargetMove();
                furthest = Mathf.Max(furthest, fish.transform.position.x);
            }
            Assert.True(fish.move.IsArrived());
            // The 1e-4 margin allows float rounding but no real overshoot.
            Assert.True(furthest <= target.x + 1e-4f);
            // The finished move leaves the fish facing +x, within one degree.
            Assert.True(Vector3.Angle(fish.transform.forward, Vector3.right) < 1f);

            // Straight up, with height counted: the last step stops at the target as well.
            Assert.True(fish.move.StartTargetMove(target + new Vector3(0, 0.5f, 0), false, 2f));
            for (int i = 0; i < 10 && !fish.move.IsArrived(); i++)
            {
                Frames(1);
                fish.move.UpdateTargetMove();
            }
            Assert.True(fish.move.IsArrived());

            UITexture tex = new GameObject("Photo").AddComponent<UITexture>();
            // CreateActorRTT adds a render camera stored under the fish's id. It renders into
            // tex's texture, draws every layer except UI, and clears to a solid colour.
            Singleton<ActorPhoto>.Instance.CreateActorRTT(fish.transform, 3f, fish, tex);
            Camera cam = Singleton<ActorPhoto>.Instance.renderCamera[fish.id];
            Assert.Same(cam.targetTexture, tex.mainTexture);
            Assert.Equal(~(1 << LayerMask.NameToLayer("UI")), cam.cullingMask);
            Assert.Equal(CameraClearFlags.SolidColor, cam.clearFlags);
            // Clearing empties the texture at once; the camera is gone by the next frame.
            Singleton<ActorPhoto>.Instance.ClearActorRTT(fish.id, tex);
            Frames(1);
            Assert.True(tex.mainTexture == null && cam == null);

            // An empty path heads for the origin and then gets up.
            fish.fsm.ChangeToState(State.FishMovePath, new List<Vector3>(), 2f, true);
            // IsMoving is already true right after the state change, before any frame runs.
            Assert.True(fish.move.IsMoving);
        }

        [Fact]
        public void PlayerWithoutItsTapKeepsNoLineOrFloat()
        {
            BuildLevel();
            ActorLocalPlayer player = level.localPlayer;
            GameObject line = player.tap.fishTap.gameObject;
            ActorFishingFloat floating = player.tap.floating;
            // Destroying only the tap component is enough: after two frames the line object and
            // the float's object are gone, and GameObjSys no longer knows the float's id.
            UnityEngine.Object.Destroy(player.tap);
            Frames(2);
            Assert.True(line == null && floating.obj == null);
            Assert.Null(GameObjSys.instance.GetSceneActor(floating.id));
        }
    }
}

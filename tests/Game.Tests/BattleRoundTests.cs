/*
 * Plays fishing rounds end to end: the Lua fight UI in FightUI answers the battle code's calls and
 * records what it is told in Lua globals, while the tests build a scene of named objects, write
 * the bundles the round loads and put the rod's Animator into its states by hand.
 * CastAndWaitForBite needs StartScene first, because it presses btn[1], which the round stores
 * through initBtn. After each step the tests check the VFishRod, VFish, EBattle and VCamera
 * singletons and the globals status, thrown, floatId and result. The last test calls
 * BattleMsgForLua straight from Lua, with only an effect panel in the scene.
 */
using System;
using System.IO;
using LuaInterface;
using Protocol.Message;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

namespace Game.Tests
{
    /// <summary>The Lua-driven round on a scene built from the names the code looks up; the test plays the rod's animator states as its controller would.</summary>
    public class BattleRoundTests : EngineTest
    {
        // The Lua layer's fight UI with its bait's text: it answers the throw and hook requests and records what it is told.
        const string FightUI = @"
            require('data.tables.LanguageTemplate')[4001] = 'worm'
            DeviceManager = { shake = function() end }
            BattleUtils = {}
            function BattleUtils.setUIClass(u) ui = u BattleMsgForLua.DoShowLuaUI() end
            function BattleUtils.fightFun(name, a, ...)
                if name == 'initBtn' then btn = { a, ... }
                elseif name == 'throwRod' then thrown = true BattleMsgForLua.throwRodCallback(1, 4, 0, 1, 5, 4001)
                elseif name == 'hookFish' then BattleMsgForLua.hookFishCallback(1, 0, 5)
                elseif name == 'updateBattleUI' then status = a
                elseif name == 'ShowFloat' then floatId = a
                elseif name == 'Victory' or name == 'Failed' then result = name .. ':' .. a end
            end";

        /// <summary>
        /// The LuaState of the started managers, kept so the steps can run chunks and read the
        /// globals that FightUI sets.
        /// </summary>
        LuaState lua;
        /// <summary>
        /// The Animator on FishRod/Model, made in StartScene.
        /// </summary>
        Animator rod;

        /// <summary>The shipped text table, unpacked where the login puts it on the Lua search path.</summary>
        public BattleRoundTests()
        {
            string tables = Application.persistentDataPath + "/WindowsPlayer/myLua/lua/data/tables/";
            AssetBundle data = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/WindowsPlayer/myLua/data.unity3d");
            Directory.CreateDirectory(tables);
            File.WriteAllText(tables + "LanguageTemplate.lua", data.LoadAsset<TextAsset>("LanguageTemplate").text);
            // Unload(false) closes the bundle once the text is written; the file on disk is what
            // FightUI's require of data.tables.LanguageTemplate reads.
            data.Unload(false);
        }

        /// <summary>The float model's take (an engine asset): a 3-second clip.</summary>
        class FloatTake : MonoBehaviour
        {
            void Awake()
            {
                GetComponent<Animation>().clip = new AnimationClip { name = "Take 001", length = 3f };
            }
        }

        static void Bundle(string file, string asset, string prefab)
        {
            // Writes one entry named asset + ".prefab" holding the prefab text; for example,
            // Bundle("look4", "look4", ...) writes source/look4.unity3d with the entry
            // look4.prefab.
            WriteBundle(BELMEZA.ResManager.getResPath() + "/source/" + file + ".unity3d", asset + ".prefab", prefab);
        }

        static GameObject Node(string path, params Type[] components)
        {
            Transform t = null;
            // Walks the path one name at a time and reuses objects that already exist: after
            // Node("FishRod/Model"), Node("FishRod/shuibo/ripple") finds FishRod and creates only
            // shuibo and ripple under it.
            foreach (string name in path.Split('/'))
            {
                // Only the first name is looked up with GameObject.Find; each later name is
                // searched among the current node's children with Transform.Find.
                Transform child = t == null ? GameObject.Find(name)?.transform : t.Find(name);
                if (child == null)
                {
                    child = new GameObject(name).transform;
                    // A null parent leaves a new first-level object at the root; false keeps the
                    // local transform the object was created with.
                    child.SetParent(t, false);
                }
                t = child;
            }
            // Components go only on the last node, and they are added again if the same path is
            // asked for twice with types.
            foreach (Type c in components)
            {
                t.gameObject.AddComponent(c);
            }
            return t.gameObject;
        }

        /// <summary>The battle scene with every item equipped or one not; Main starts the round and Lua shows the start button.</summary>
        void StartScene(bool allEquipped = true)
        {
            // The equipment list is shared state, so it is cleared first; the second item's
            // IsEquiped flag is the one that CastIsRefusedWhileAnItemIsUnequipped turns off.
            LocalModelMgr.Item.Vip.EquipmentItems.Clear();
            LocalModelMgr.Item.Vip.EquipmentItems.Add(new ItemTemplate { IsEquiped = true });
            LocalModelMgr.Item.Vip.EquipmentItems.Add(new ItemTemplate { IsEquiped = allEquipped });
            Bundle("enterwater", "enterWater", "Model: Animation");
            // The float prefab names FloatTake by its full nested type name,
            // Game.Tests.BattleRoundTests+FloatTake, and has a Model/Bone001 child.
            Bundle("look4", "look4", "Model: Animation Game.Tests.BattleRoundTests+FloatTake\nModel/Bone001:");
            // The fish model 30,60 is the name that also leads the result texts asserted below.
            Bundle("30,60", "30,60", "Model: Animator");
            lua = Lua(FightUI);
            rod = Node("FishRod/Model", typeof(Animator)).GetComponent<Animator>();
            Node("FishRod/shuibo/ripple", typeof(ParticleSystem));
            Node("FishRod/rushui/shuibo", typeof(ParticleSystem));
            Node("Main Camera", typeof(Camera), typeof(Animator), typeof(Blur));
            Node("FishCamera", typeof(Camera), typeof(DistortWaterEffect));
            Node("UI Root/Camera/Panel");
            Node("effect", typeof(DisplayObjectContainer));
            Node("fish");
            Node("yupiao001");
            // Added after every other object, so that the round Main starts can find them all by
            // name.
            Node("Main", typeof(Main));
            Frames(4);
            // Lua numbers come back as doubles, hence 1.0; status is set through updateBattleUI.
            Assert.Equal(1.0, lua["status"]);
        }

        /// <summary>Start cast, the rod throws and waits; the float flies in and its bite window opens on its clip's events.</summary>
        void CastAndWaitForBite()
        {
            // btn[1] is the first function the round passed to initBtn; with every item equipped
            // it reaches fightFun('throwRod'), which answers with throwRodCallback.
            lua.DoString("btn[1](ui)");
            Assert.True((bool)lua["thrown"]);
            // Twelve frames of 0.1 s in the Throw state are enough for the rod to set InWater.
            rod.Play("Throw");
            Frames(12);
            Assert.True(LSingleton<VFishRod>.Instance.InWater != null);
            rod.Play("Waiting");
            // Up to 50 frames for the float to appear, then up to the default 200 frames for
            // m_iFishRodPeramt to reach 1, the open bite window; floatId is the value passed to
            // ShowFloat.
            Assert.True(Until(() => LSingleton<VFishRod>.Instance.FishFloatObj != null, 50));
            Assert.True(Until(() => LSingleton<VFishRod>.Instance.m_iFishRodPeramt == 1));
            Assert.Equal(23.0, lua["floatId"]);
        }

        [Fact]
        public void BiteInsideWindowWinsShowsFishAndReturnStartsNextRound()
        {
            StartScene();
            CastAndWaitForBite();
            // The camera looks at the float in the water, its animator off for the rest of the round.
            Animator camera = GameObject.Find("Main Camera").GetComponent<Animator>();
            // SetCameraRota aims the camera at the float and turns the camera Animator off; the
            // return button must turn it back on, as the last assert checks.
            LSingleton<VCamera>.Instance.SetCameraRota(LSingleton<VFishRod>.Instance.FishFloatObj);
            Assert.False(camera.enabled);
            // btn[2] pulls while m_iFishRodPeramt is still 1, inside the window, so the round ends
            // in Victory once the Show state is reached.
            lua.DoString("btn[2](ui)");
            rod.Play("Base Layer.Fishing.Pull");
            Frames(9);
            Assert.True(LSingleton<VFishRod>.Instance.FishFloatObj == null);
            rod.Play("Base Layer.Fishing.Show");
            Frames(1);
            // The text joins the fish model name with the bait text LanguageTemplate[4001],
            // separated by a full-width colon.
            Assert.Equal("Victory:30,60 Bait：worm", lua["result"]);
            GameObject fish = LSingleton<VFish>.Instance.FishObj;
            // The fish scale is 7.5 times the cube root of 4: 7.5 × 1.5874 ≈ 11.9055, checked to 4
            // decimal places.
            Assert.Equal(7.5f * Mathf.Pow(4, 1 / 3f), fish.transform.localScale.x, 4);

            // status is cleared first, so the later 1.0 proves that btn[3] made a fresh
            // updateBattleUI call.
            lua.DoString("status = nil btn[3](ui)");
            Frames(5);
            Assert.Equal(1.0, lua["status"]);
            // True through Unity-style null equality: the fish object has been destroyed, even
            // though the local reference still holds it.
            Assert.True(fish == null);
            Assert.Equal(EBattle.BattleResult.None, LSingleton<EBattle>.Instance._BattleResult);
            Assert.Equal(Animator.StringToHash("Base Layer.Idle"), rod.GetCurrentAnimatorStateInfo(0).fullPathHash);
            Assert.True(camera.enabled);
        }

        [Fact]
        public void PullAfterWindowLosesWithItsTips()
        {
            StartScene();
            CastAndWaitForBite();
            // Waiting until m_iFishRodPeramt is 2 puts the pull after the window, and EBattle
            // marks Lost at once, before any frame runs.
            Assert.True(Until(() => LSingleton<VFishRod>.Instance.m_iFishRodPeramt == 2));
            lua.DoString("btn[2](ui)");
            Assert.Equal(EBattle.BattleResult.Lost, LSingleton<EBattle>.Instance._BattleResult);
            rod.Play("Base Layer.Fishing.Lost");
            Frames(8);
            // 'Missed the bite' comes in brackets after the same fish and bait text that a victory
            // shows.
            Assert.Equal("Failed:30,60 Bait：worm(Missed the bite)", lua["result"]);
        }

        [Fact]
        public void CastIsRefusedWhileAnItemIsUnequipped()
        {
            StartScene(false);
            lua.DoString("btn[1](ui)");
            // thrown stays nil because, with one item unequipped, btn[1] never reaches
            // fightFun('throwRod'); the button state stays 1.
            Assert.Null(lua["thrown"]);
            Assert.Equal(1.0, lua["status"]);
        }

        [Fact]
        public void BattleMsgForLuaLooksUpTextsAndShowsResultsFromLua()
        {
            // There is no scene here: only the managers, one unequipped item so that NotAllEquip
            // holds, and the effect panel that playSplash draws into.
            lua = Lua(FightUI);
            LocalModelMgr.Item.Vip.EquipmentItems.Clear();
            LocalModelMgr.Item.Vip.EquipmentItems.Add(new ItemTemplate { IsEquiped = false });
            LSingleton<VBattle>.Instance.EffectPanel = Node("effect", typeof(DisplayObjectContainer));
            // Lua's assert stops the chunk and uses its second argument as the message, so a wrong
            // result shows the text actually received.
            lua.DoString(@"
                local B = BattleMsgForLua
                assert(B.NotAllEquip())
                assert(B.getFishName(5) == 'Roaming lizard' and B.getFishArea1(4) == '30,60' and B.getFishArea2(6) == '44,52')
                assert(B.getFishRodRob(7) == 'The starfish held on to the bait' and B.getFishModel(9) == '30,60' and B.getFishType(99) == 'Unknown fish')
                assert(B.getFloatShowId(7) == 0x10 and B.getSoundRes(11) == 'ui://Sound/level_bait10')
                assert(B.getFishingTips(7, 0, 0, true) == 'The starfish held on to the bait' and B.getFishingTips(7, 0, 0, false) == 'Missed the bite')
                B.showBattleResult(true, 'caught', 3)
                assert(result == 'Victory:caught', result)
                B.SetBtnState(20)
                assert(status == 1)
                B.showBattleResult(false, 'line broke', 0)
                assert(result == 'Failed:line broke')
                B.throwRodCallback(1, 0, 0, 1, 5, 4001)
                B.showBattleResult(false, 'Missed the bite', 0)
                assert(result == 'Failed:30,60 Bait：worm(Missed the bite)', result)
                B.playSplash()");
            // These frames let playSplash's effect be created before the panel is searched for
            // Flash0.
            Frames(3);
            Assert.NotNull(LSingleton<VBattle>.Instance.EffectPanel.transform.Find("Flash0"));
        }
    }
}

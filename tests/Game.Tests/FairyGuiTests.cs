/*
 * Drives game classes built on FairyGUI from C# and from Lua chunks run in the program's LuaState:
 * AudioCtrl's players, switches and volume, DataUtil's tweens, and BaseWindow's show and hide
 * paths with and without a Lua table. Frames advances engine time so that tweens and window
 * animations progress, and the asserts read AudioSource, GObject and window state after each step.
 * BaseWindow.isDuration is static, so the test that sets it to false sets it back to true.
 */
using System.Collections.Generic;
using FairyGUI;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class FairyGuiTests : EngineTest
    {
        [Fact]
        public void AudioCtrlPlaysPackageSoundsWithSwitchesAndVolumeFromLua()
        {
            string sound = Application.streamingAssetsPath + "/WindowsPlayer/ui/sound_";
            UIPackage.AddPackage(AssetBundle.LoadFromFile(sound + "des.unity3d"), AssetBundle.LoadFromFile(sound + "res.unity3d"));
            GameObject go = new GameObject("audio");
            AudioCtrl.Instance.SetAttachTo(go);
            LuaState lua = Lua("ctrl = AudioCtrl.Instance ctrl.volumeScale = 1");
            lua.DoString(@"
                ctrl:Play(AudioType.Music, 'ui://Sound/bgm', true, 0.8)
                ctrl:PlayOneShotSound('ui://Sound/level_bait1', 0.5)
                ctrl:Play(AudioType.Sound, 'ui://Sound/click')");
            // AudioCtrl adds players to the attached object: the first one, which GetComponent
            // returns, takes the one-shots, the second plays the music and the third the click.
            AudioSource music = go.GetComponents<AudioSource>()[1];
            AudioSource click = go.GetComponents<AudioSource>()[2];
            List<KeyValuePair<AudioClip, float>> shots = go.GetComponent<AudioSource>().oneShots;
            Assert.Equal("bgm", music.clip.name);
            Assert.True(music.isPlaying && music.loop);
            Assert.Equal("level_bait1", Assert.Single(shots).Key.name);
            // The one-shot keeps its own volume of 0.5.
            Assert.Equal(0.5f, shots[0].Value);

            // With both switches off the music stops, and the one-shot click is ignored, so shots
            // still has a single entry.
            lua.DoString("ctrl.musicFlag = false ctrl.soundFlag = false ctrl:PlayOneShotSound('ui://Sound/click')");
            Assert.False(music.isPlaying);
            Assert.Single(shots);
            lua.DoString("ctrl.musicFlag = true ctrl.soundFlag = true");
            Assert.True(music.isPlaying);
            // A one-time sound played before the switch went off does not start again.
            Assert.False(click.isPlaying);

            lua.DoString("ctrl.volumeScale = 0.5");
            // The music's own 0.8 times volumeScale 0.5 gives 0.4.
            Assert.Equal(0.4f, music.volume, 4);
            // Stop takes the address the sound was played with; volumeScale goes back to 1 before
            // the last check.
            lua.DoString("ctrl:Stop('ui://Sound/bgm') ctrl.volumeScale = 1");
            Assert.False(music.isPlaying);

            // Attached by default, the sounds play on the stage's object.
            AudioCtrl.Instance.SetAttachTo();
            lua.DoString("ctrl:PlayOneShotSound('ui://Sound/click')");
            Assert.Equal("click", Assert.Single(Stage.inst.gameObject.GetComponent<AudioSource>().oneShots).Key.name);
        }

        [Fact]
        public void DataUtilTweensXAndZToTheirTargetsAsFramesRun()
        {
            GObject obj = new GObject();
            bool done = false;
            // x goes to 100 over 1 s with a callback at the end; z goes to 10 over 0.5 s.
            DataUtil.TweenMoveX(obj, 100f, 1f, false, () => done = true);
            DataUtil.TweenMoveZ(obj, 10f, 0.5f, true);

            Frames(4, 0.125f);
            // Half a second in, x is at 50, so the move is linear; z has already finished its 0.5
            // s.
            Assert.Equal(50f, obj.x, 3);
            Assert.Equal(10f, obj.z);
            Assert.False(done);
            Frames(4, 0.125f);
            Assert.Equal(100f, obj.x);
            Assert.True(done);
        }

        [Fact]
        public void BaseWindowRunsTheLuaTablesHandlersInTheNamedLayerAndAlignTypeAndPlayStateReachLua()
        {
            // A GComponent named window under GRoot is the layer that Show('window') places the
            // window in.
            GComponent layer = new GComponent();
            layer.name = "window";
            GRoot.inst.AddChild(layer);
            LuaState lua = Lua(@"
                calls = ''
                t = {}
                function t.OnInit(self) calls = calls .. 'init,' end
                function t.OnShown(self) calls = calls .. 'shown,' end
                function t.OnHide(self) calls = calls .. 'hide,' end
                function t.DoHideCallBack(self) calls = calls .. 'callback,' end
                FairyGUI.BaseWindow.isDuration = false
                win = FairyGUI.BaseWindow.New()
                win:SetLuaObject(t)");
            // The window made in Lua is the same object seen from C#, so contentPane can be set
            // here.
            BaseWindow win = (BaseWindow)lua["win"];
            win.contentPane = new GComponent();
            lua.DoString("win:Show('window')");
            Frames(10);
            Assert.Same(layer, win.parent);
            lua.DoString("win:Hide()");
            // With isDuration false, Hide runs DoHideCallBack and then OnHide with no frames in
            // between.
            Assert.Equal("init,shown,callback,hide,", lua["calls"]);
            Assert.False(win.isShowing);
            // isDuration is static and would otherwise carry into later tests.
            BaseWindow.isDuration = true;

            lua.DoString(@"
                align, right = FairyGUI.AlignType.Center, FairyGUI.AlignType.IntToEnum(2)
                state = FairyGUI.PlayState.New()
                state.currrentFrame = 3
                copy = FairyGUI.PlayState.New()
                copy:Copy(state)
                frame = copy.currrentFrame
                state:Rewind()
                rewound = state.currrentFrame");
            // IntToEnum(2) gives Right; Copy carries the frame over (the field is spelt
            // currrentFrame), Rewind sets it to 0, and Lua numbers arrive as doubles.
            Assert.Equal(new object[] { AlignType.Center, AlignType.Right, 3.0, 0.0 }, new[] { lua["align"], lua["right"], lua["frame"], lua["rewound"] });
        }

        [Fact]
        public void BaseWindowRunsTheScriptsHideAnimationAndAHiddenWindowLeavesTheModalLayer()
        {
            LuaState lua = Lua(@"
                calls = ''
                t = {}
                function t.DoHideAnimation(self) calls = calls .. 'animation,' win:HideImmediately() end
                function t.DoHideCallBack(self) calls = calls .. 'callback,' end
                win = FairyGUI.BaseWindow.New()
                win:SetLuaObject(t)");
            BaseWindow win = (BaseWindow)lua["win"], other = new BaseWindow();
            win.contentPane = new GComponent();
            other.contentPane = new GComponent();
            win.modal = other.modal = true;
            win.Show("window");
            Frames(10);
            // The table's DoHideAnimation replaces the hide animation and calls HideImmediately
            // itself; DoHideCallBack does not run on this path.
            lua.DoString("win:Hide()");
            Assert.Equal("animation,", lua["calls"]);
            Assert.False(win.isShowing);

            // Shown again without the modal layer, a click on another window's modal layer leaves it shown.
            win.modal = false;
            win.Show("window");
            other.Show("window");
            Frames(10);
            // GetModalWindow is the modal layer object, as named; its click is raised directly.
            GRoot.inst.GetModalWindow.onClick.Call();
            Frames(10);
            Assert.True(win.isShowing);
            Assert.False(other.isShowing);
        }

        [Fact]
        public void BaseWindowWithoutLuaTableTweensItsScaleInAndOut()
        {
            BaseWindow win = new BaseWindow();
            win.contentPane = new GComponent();
            win.Show("window");
            // Show starts the window at scale 0.1 and tweens it to 1 over the next ten frames (1
            // s).
            Assert.Equal(0.1f, win.scale.x, 3);
            Frames(10);
            Assert.Equal(1f, win.scale.x, 3);
            win.Hide();
            // Hide keeps the window showing until its scale-out tween ends.
            Assert.True(win.isShowing);
            Frames(10);
            Assert.False(win.isShowing);
        }
    }
}

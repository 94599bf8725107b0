using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using FairyGUI;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class FairyGuiTests : EngineTest
    {
        /// <summary>Adds a UI package: its description zipped as the desc bundle, the named assets as the res bundle.</summary>
        static void AddPackage(string json, params string[] resAssets)
        {
            string dir = Path.Combine(Path.GetTempPath(), "fgui-tests");
            Directory.CreateDirectory(dir);
            string desc = Path.Combine(dir, "desc.unity3d"), res = Path.Combine(dir, "res.unity3d");
            Zip(desc, new Dictionary<string, string> { { "package.json", json } });
            Dictionary<string, string> assets = new Dictionary<string, string>();
            foreach (string a in resAssets)
            {
                assets[a + ".wav"] = "RIFF";
            }
            Zip(res, assets);
            UIPackage.AddPackage(AssetBundle.LoadFromFile(desc), AssetBundle.LoadFromFile(res));
        }

        static void Zip(string path, Dictionary<string, string> entries)
        {
            File.Delete(path);
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                foreach (KeyValuePair<string, string> e in entries)
                {
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry(e.Key).Open()))
                    {
                        w.Write(e.Value);
                    }
                }
            }
        }

        [Fact]
        public void AudioCtrlPlaysPackageSoundsWithSwitchesAndVolume()
        {
            AddPackage("{\"name\": \"Sound\", \"sounds\": [\"bgm\", \"click\"]}", "bgm", "click");
            GameObject go = new GameObject("audio");
            AudioCtrl ctrl = AudioCtrl.Instance;
            ctrl.volumeScale = 1f;
            ctrl.SetAttachTo(go);

            ctrl.Play(AudioType.Music, "ui://Sound/bgm", true, 0.8f);
            ctrl.PlayOneShotSound("ui://Sound/click", 0.5f);
            AudioSource music = go.GetComponents<AudioSource>()[1];
            List<KeyValuePair<AudioClip, float>> shots = go.GetComponent<AudioSource>().oneShots;
            Assert.Equal("bgm", music.clip.name);
            Assert.True(music.isPlaying && music.loop);
            Assert.Equal("click", Assert.Single(shots).Key.name);
            Assert.Equal(0.5f, shots[0].Value);

            ctrl.musicFlag = false;
            ctrl.soundFlag = false;
            ctrl.PlayOneShotSound("ui://Sound/click");
            Assert.False(music.isPlaying);
            Assert.Single(shots);
            ctrl.musicFlag = true;
            ctrl.soundFlag = true;
            Assert.True(music.isPlaying);

            ctrl.volumeScale = 0.5f;
            Assert.Equal(0.4f, music.volume, 4);
            ctrl.Stop("ui://Sound/bgm");
            ctrl.volumeScale = 1f;
            Assert.False(music.isPlaying);
        }

        [Fact]
        public void DataUtilTweensXAndZToTheirTargetsAsFramesRun()
        {
            GObject obj = new GObject();
            bool done = false;
            DataUtil.TweenMoveX(obj, 100f, 1f, false, () => done = true);
            DataUtil.TweenMoveZ(obj, 10f, 0.5f, true);

            Frames(4, 0.125f);
            Assert.Equal(50f, obj.x, 3);
            Assert.Equal(10f, obj.z);
            Assert.False(done);
            Frames(4, 0.125f);
            Assert.Equal(100f, obj.x);
            Assert.True(done);
        }
    }
}

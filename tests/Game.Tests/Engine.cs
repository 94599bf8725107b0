using System;
using System.IO;
using System.IO.Compression;
using System.Threading;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Each test starts from a fresh engine: no objects, time at zero.</summary>
    public abstract class EngineTest
    {
        protected EngineTest()
        {
            EngineLoop.Reset();
        }

        /// <summary>Starts the program's managers and runs a chunk in its LuaState.</summary>
        protected static LuaState Lua(string chunk)
        {
            AppFacade.Instance.StartUp();
            LuaState lua = AppFacade.Instance.GetManager<LuaManager>("LuaManager").lua;
            lua.DoString(chunk);
            return lua;
        }

        /// <summary>Runs frames until done or the frame limit; tells whether it was done.</summary>
        protected static bool Until(Func<bool> done, int maxFrames = 200)
        {
            for (int i = 0; i < maxFrames && !done(); i++)
            {
                Frames(1);
            }
            return done();
        }

        /// <summary>Frames of 10 ms until done (HTTP answers come in real time).</summary>
        protected static void RunUntil(Func<bool> done)
        {
            for (int i = 0; i < 3000 && !done(); i++)
            {
                Frames(1, 0.01f);
                Thread.Sleep(1);
            }
            Assert.True(done(), "not reached");
        }

        /// <summary>Writes a bundle in the engine stand-in's format: a zip of the named text assets (name, text, name, text, ...).</summary>
        protected static void WriteBundle(string path, params string[] assets)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Delete(path);
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                for (int i = 0; i < assets.Length; i += 2)
                {
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry(assets[i]).Open()))
                    {
                        w.Write(assets[i + 1]);
                    }
                }
            }
        }

        /// <summary>Runs frames of the given length, ticking the timer as the game's frame driver does.</summary>
        protected static void Frames(int count, float step = 0.1f, TimerUtil timer = null)
        {
            for (int i = 0; i < count; i++)
            {
                EngineLoop.Step(step);
                if (timer != null)
                {
                    timer.update(Time.deltaTime);
                }
            }
        }
    }
}

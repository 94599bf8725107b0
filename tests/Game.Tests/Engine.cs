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

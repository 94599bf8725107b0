// The start of the program: plays Unity's part for the login scene and no more. It applies the settings, creates the
// scene's object (LoginMain, and the in-app purchase bootstrap that hands the store's events to IAPDCScript), and runs
// frames in real time until Application.Quit() or the frame limit given as the first argument.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Host
{
    public static int Main(string[] args)
    {
        int maxFrames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
        ApplySettings();
        CreateLoginScene();
        Stopwatch clock = Stopwatch.StartNew();
        double due = 0;
        int frames = 0;
        while (frames < maxFrames && !EngineLoop.quitRequested)
        {
            // TimerUtil quits the game when game time runs ahead of the wall clock: each frame waits for its time.
            float step = Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : EngineLoop.DefaultStep;
            EngineLoop.Step(step);
            frames++;
            due += step;
            int wait = (int)(due * 1000 - clock.ElapsedMilliseconds);
            if (wait > 0)
            {
                Thread.Sleep(wait);
            }
        }
        Console.WriteLine("host: " + frames + " frames, " + (EngineLoop.quitRequested ? "quit" : "frame limit"));
        return 0;
    }

    /// <summary>The packaged data beside the program and a persistent folder of the user's, where not set.</summary>
    public static void ApplySettings()
    {
        Default("UNITY_STREAMING_ASSETS_PATH", Path.Combine(AppContext.BaseDirectory, "StreamingAssets"));
        Default("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "fishing-game"));
    }

    static void Default(string name, string value)
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable(name)))
        {
            Environment.SetEnvironmentVariable(name, value);
        }
    }

    /// <summary>The login scene's object, as the scene holds it.</summary>
    public static GameObject CreateLoginScene()
    {
        GameObject go = new GameObject("LoginMain");
        IAPDCScript iapDelegate = go.AddComponent<IAPDCScript>();
        go.AddComponent<IAPBootstrap>().iapDelegates = new MonoBehaviour[] { iapDelegate };
        go.AddComponent<LoginMain>();
        return go;
    }
}

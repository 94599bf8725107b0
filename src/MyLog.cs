using System;
using UnityEngine;

/// <summary>
/// The game's logging facade: every line goes to the engine's log.
/// </summary>
public class MyLog
{
    public static void Log(object msg)
    {
        Debug.Log(msg);
    }

    public static void LogWarning(object msg)
    {
        Debug.LogWarning(msg);
    }

    public static void LogError(object msg)
    {
        Debug.LogError(msg);
    }

    public static void LogExption(Exception e)
    {
        Debug.LogException(e);
    }
}

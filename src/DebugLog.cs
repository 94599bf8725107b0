/*
 * Mirrors the Unity log onto the screen while the component is enabled. Each log message is
 * appended to a static text buffer, which is drawn on every GUI pass in red, word-wrapped inside a
 * full-screen scroll view. The static helpers send a message to a Lua trace function, straight
 * into the buffer, nowhere, or to the Unity log in test mode only.
 */
using UnityEngine;

public class DebugLog : MonoBehaviour
{
    static string m_logs;
    Vector2 m_scroll;
    bool Log = true;

    void Start()
    {
    }
    internal void OnEnable()
    {
        Application.RegisterLogCallback(HandleLog);
    }
    internal void OnDisable()
    {
        Application.RegisterLogCallback(null);
    }
    void HandleLog(string logString, string stackTrace, LogType type)
    {
        // Only the message text is kept; the stack trace and log type are dropped.
        Print(logString);
    }
    internal void OnGUI()
    {
        if (!Log) return;
        m_scroll = GUILayout.BeginScrollView(m_scroll, false, false, GUILayout.Width(Screen.width), GUILayout.Height(Screen.height));
        GUIStyle fontStyle = new GUIStyle();
        fontStyle.fontSize = 12;
        fontStyle.normal.textColor = new Color(1, 0, 0, 1);
        fontStyle.wordWrap = true;
        GUILayout.Label(m_logs, fontStyle);
        GUILayout.EndScrollView();
    }
    //打印非报错的信息
    public static void Trace(object str)
    {
        var lua = AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaManager");
        var lfunc = lua.lua.GetFunction("Util.CSTrace", true);
        lfunc.Call(str);
    }

    public static void Print(object str)
    {
        // The buffer is static and nothing in this class clears it, so it grows for the life of
        // the process and is shared by every DebugLog instance.
        m_logs += str.ToString() + "\n";
    }
    public static void Empty(object str)
    {

    }
    public static void EditorPrint(string str)
    {
        if (InitData.isTest)
        {
            Debug.Log(str);
        }
    }

    void Update()
    {
    }
}

/*
 * Static entry points for Lua scripts. They look up a named GameObject, pass HTTP requests and
 * screenshot capture to the LoginMain instance, and expose the test flag and host address from
 * InitData.
 */
using ASoul;
using DG.Tweening;
using UnityEngine;
using Debugger = Utils.Debugger;
using LuaInterface;
using LuaFramework;

using Nortavik.IAP;

/// <summary>
/// lua call c#
/// </summary>
public class LUACallCS
{
    public static string versionNum = "1.0.0";
    /// <summary>
    /// Set once, when the class is first used.
    /// </summary>
    public static readonly AudioCtrl audioCtrl = AudioCtrl.Instance;
    /// <summary>
    /// lua获取GameObject
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static GameObject GetGameObject (string name)
    {
        // Only "UIeffect" is recognised, and it resolves to a child path under the battle effect
        // panel. Any other name returns null.
        switch (name) {
        case "UIeffect":
            return LSingleton<VBattle>.Instance.EffectPanel.transform.Find("UIeffect 1/Particle System").gameObject;
        default:
            return null;
        }
    }

    /// <summary>
    /// Needs LoginMain.instance to exist, and the same holds for HttpAllGet and CaptureScreenshot.
    /// </summary>
    public static void HttpGet (string ip, string url, LuaFunction callBack)
    {
        LoginMain.instance.HttpGet (ip, url, callBack);
    }

    public static void HttpAllGet (string ip, string url, LuaFunction callBack)
    {
        LoginMain.instance.HttpAllGet (ip, url, callBack);
    }

    public static string CaptureScreenshot (float x, float y, float width, float height)
    {
        // The four floats become a rectangle in the order x, y, width, height. For example, (0, 0,
        // 100, 50) gives a 100 by 50 area at the origin.
        return LoginMain.instance.CaptureScreenshot (new UnityEngine.Rect (x, y, width, height));
    }

    public static bool IsTest ()
    {
        return InitData.isTest;
    }

    public static string GetHostAddress ()
    {
        return InitData.GetHostAddress ();
    }
}

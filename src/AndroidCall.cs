/*
 * Bridges C# to Java code on Android through static AndroidJavaClass handles that stay cached for
 * the life of the process. Most calls run init first. On Android, init fetches the UnityPlayer's
 * current activity once, hands it to the static init of the Java class it loads, and stores that
 * class in myClass. The caller then invokes a static Java method on it by name with its arguments.
 * Shake, GeTuiBindAlias, InitWX and WXLogin work on the activity handle directly instead, and
 * channelID starts as a built-in value that GetChannelId can replace and sortChannelID normalises.
 */
using UnityEngine;
public class AndroidCall
{

    /// <summary>
    /// Set by init to the same class object as androidCall and null off Android or before init,
    /// which is why every method here that calls through it checks the platform first.
    /// </summary>
    public static AndroidJavaClass myClass;
    private static AndroidJavaClass unityPlayer;
    /// <summary>
    /// Shared by init, InitWX, Shake and GeTuiBindAlias; the lazy paths in Shake and GeTuiBindAlias
    /// reuse whatever one of the others already stored.
    /// </summary>
    public static AndroidJavaObject currentActivity;

    /// <summary>
    /// Null until init runs on Android; it is init's guard, so the Java init call is made once per
    /// process.
    /// </summary>
    private static AndroidJavaClass androidCall;

    /// <summary>
    /// Replaced by GetChannelId with the value the Java side reports; sortChannelID reads whichever
    /// value is current.
    /// </summary>
    public static string channelID = "{4ff036a1-3254eafe}";

    public static string WechatAppId = "YOUR_WECHAT_APP_ID";
    public static string WechatSecret = "YOUR_WECHAT_APP_SECRET";

    //调用支付
    public static void CallAndroid(string title, string msg, string price, string address)
    {
        // init must run before myClass is read; off Android it does nothing and the guarded block
        // is skipped, so the whole call becomes a no-op.
        init();
        if (Application.platform == RuntimePlatform.Android)
        {
            // Arguments go to the Java static pay positionally, so their order must match its
            // parameter list.
            myClass.CallStatic("pay", title, msg, price, address);
        }

    }

    public static void callWechatpay()
    {
    }

    //MicroPhone
    public static void BeginVoice()
    {
        init();
        if (Application.platform == RuntimePlatform.Android)
        {
            myClass.CallStatic("beginVoice");
        }

    }

    public static void ShareImg(string url, int type)
    {
        init();
        if (Application.platform == RuntimePlatform.Android)
        {
            myClass.CallStatic("shareImg", url, type);
        }
    }

    //登录
    public static void callWechatLogin()
    {
        init();
        if (Application.platform == RuntimePlatform.Android)
        {
            myClass.CallStatic("initWXLogin");
        }

    }

    public static void callWechatpay(string prepayid)
    {
        init();
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("xxxxxxxxxxxxgfffffffffffffffff");
            myClass.CallStatic("wechatPay", prepayid);
        }
    }

    /// <summary>
    /// 将Assets/StreamingAssets内的文件拷贝到手机的外部存储卡内
    /// </summary>
    public static void copyAndroidFile(string sourcePath, string filePath)
    {
        init();
        if (Application.platform == RuntimePlatform.Android)
        {
            myClass.CallStatic("copyFile", sourcePath, filePath);
        }
    }
    static AndroidJavaClass shake;

    public static void Shake(int second)
    {

        // Builds its own handles lazily instead of calling init, so it does not depend on the
        // payment class having been set up.
        if (shake == null)
        {
            shake = new AndroidJavaClass("com.selvonex.fishGame.Vibration");
        }
        if (unityPlayer == null)
        {
            unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        }
        if (currentActivity == null)
        {
            currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        }
        // The duration is sent to Java as a string: Shake(3) passes "3" together with the
        // activity.
        shake.CallStatic("Vibrate", second + "", currentActivity);
    }

    public static void GeTuiBindAlias(string paramString)
    {

        if (unityPlayer == null)
        {

            unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        }
        if (currentActivity == null)
        {
            currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        }

        // An instance method on the activity itself, so geTuiBindAlias must exist on the activity
        // class Unity is running.
        currentActivity.Call("geTuiBindAlias", paramString);

    }

    public static string sortChannelID()
    {
        // Strips braces and hyphens: "{ab12-cd34}" becomes "ab12cd34".
        return channelID.Replace("{", string.Empty).Replace("}", string.Empty).Replace("-", string.Empty);
    }

    public static void GetChannelId()
    {
        init();
        if (Application.platform == RuntimePlatform.Android)
        {
            // Overwrites the built-in channelID; off Android the built-in value is kept.
            channelID = myClass.CallStatic<string>("getChannelId");
        }
    }

    public static void InitWX()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Unlike init, this fetches both handles again on every call, replacing whatever init
            // or Shake cached.
            unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    public static void WXLogin()
    {
        // Needs currentActivity from InitWX, init, Shake or GeTuiBindAlias first; otherwise it is
        // null and this throws NullReferenceException.
        currentActivity.Call("loginWithWeixin");
    }

    public static void init()
    {
        if (androidCall == null)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

                androidCall = new AndroidJavaClass("com.alipay.sdk.pay.demo.CallMethod");
                // The Java init receives the activity once, before any of the later static calls
                // made through myClass.
                androidCall.CallStatic("init", currentActivity);
                myClass = androidCall;

            }
        }
    }

    public static void AndroidCallLua(int price)
    {
        // Looks up the Lua function LoginMain.GetGold through the LuaManager registered with
        // AppFacade and calls it with no arguments.
        LuaFramework.LuaManager lua = AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaManager");
        LuaInterface.LuaFunction GetGold = lua.lua.GetFunction("LoginMain.GetGold", true);
        GetGold.Call();
    }

    public static void LoginBySDK()
    {
    }

    public static void LoginOutSDK()
    {
    }

    public static void ExitBySDK()
    {
    }

    public static void SetLoginListenerBySDK()
    {
    }

    public static void ChargeBySDK(int money, int gold, string serverId, string rechargeId)
    {
    }

    public static void PayBySDK(int money, int gold, string serverId, string rechargeId)
    {
    }

    public static void SetRoleDataBySDK(string channelUserId, string UserName)
    {

    }
}

/*
 * Starts the push SDK when the scene starts and receives its notifications. Start gives the SDK
 * this GameObject's name as its listener, and the public GeTuiSdk methods take the string messages
 * the SDK sends back. On client registration the script sets the push mode and tags, then binds
 * and unbinds an alias, and those results arrive in GeTuiSdkDidAliasAction. Payload and alias
 * messages are parsed into dictionaries and logged.
 */
using System.Collections.Generic;
using UnityEngine;

public struct BindAliasActionType
{
    /// <summary>
    /// Compared with the action field of alias replies to tell a bind result from an unbind result.
    /// </summary>
    public static string kGtResponseBindType = "bindAlias";
    public static string kGtResponseUnBindType = "unbindAlias";
};

public class GetuiPushScript : MonoBehaviour
{

    private const string appId = "YOUR_GETUI_APP_ID";
    private const string appKey = "YOUR_GETUI_APP_KEY";
    private const string appSecret = "YOUR_GETUI_APP_SECRET";
    private bool tokenSent;

    // Use this for initialization
    void Start()
    {
        tokenSent = false;
        GetuiPush.StartSDK(appId, appKey, appSecret);
        // The SDK is told this GameObject's name, so the name at Start is the one its callbacks
        // target.
        GetuiPush.setListenerGameObject(gameObject.name);
        GetuiPush.registerUserNotification();
        GetuiPush.version();
    }

    // Update is called once per frame
    void Update()
    {

    }



    public void GeTuiSdkDidRegisterClient(string message)
    {
        GetuiPush.setPushMode(true);
        bool tagOK = GetuiPush.setTag("demo,test,user");
        Debug.Log("GeTuiSdkDidRegisterClient  is ===== " + message);
        // Bind and unbind are requested back to back with the same arguments, and each reply comes
        // back through GeTuiSdkDidAliasAction.
        GetuiPush.bindAlias("demouser", "1");
        GetuiPush.unBindAlias("demouser", "1");
    }

    public void GeTuiSdkDidReceivePayloadData(string message)
    {
        Debug.Log("GeTuiSdkDidReceivePayloadData message is ===== " + message);
        var dict = new Dictionary<string, string>();
        GetuiPush.ParseMsg(message, out dict);
        // Indexing throws KeyNotFoundException if the parsed message has no payload entry.
        Debug.Log(" payload is === " + dict["payload"]);
    }

    public void GeTuiSdkDidSetPushMode(string message)
    {
        Debug.Log("GeTuiSdkDidSetPushMode message is ===== " + message);
    }

    public void GeTuiSdkDidOccurError(string message)
    {
        Debug.Log("GeTuiSdkDidOccurError message is ===== " + message);
    }

    public void GeTuiSDkDidNotifySdkState(string message)
    {
        Debug.Log("GeTuiSDkDidNotifySdkState message is ===== " + message);
    }

    public void GeTuiSdkDidAliasAction(string message)
    {
        Debug.Log("GeTuiSdkDidAliasAction message is ===== " + message);
        var dict = new Dictionary<string, string>();
        GetuiPush.ParseMsg(message, out dict);
        Debug.Log(" action is === " + dict["action"]);
        string action = dict["action"];
        string result = dict["result"];
        // Convert.ToBoolean accepts "true" or "false" in any case; other text, such as "1", throws
        // FormatException.
        bool boolResult = System.Convert.ToBoolean(result);
        if (BindAliasActionType.kGtResponseBindType == action)

        { Debug.Log("绑定结果 sn: " + dict["sequenceNum"] + " reslut: " + boolResult); if (!boolResult) { Debug.Log("失败原因: " + dict["error"]); }; }

        else if (BindAliasActionType.kGtResponseUnBindType == action)

        { Debug.Log("解绑结果 sn: " + dict["sequenceNum"] + " reslut: " + boolResult); if (!boolResult) { Debug.Log("失败原因: " + dict["error"]); }; }
    }
}

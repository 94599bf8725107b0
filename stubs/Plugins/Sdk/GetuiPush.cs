// Stand-in for the getui push SDK's C# side: calls to the device are logged; ParseMsg reads a callback's JSON message.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public class GetuiPush
{
    /// <summary>
    /// Every device call in this class only writes a log line; the getui SDK starts, registers and
    /// binds the push service on the device.
    /// </summary>
    public static void StartSDK(string appId, string appKey, string appSecret)
    {
        Debug.Log("getui StartSDK " + appId);
    }

    public static void setListenerGameObject(string gameObjectName)
    {
        Debug.Log("getui setListenerGameObject " + gameObjectName);
    }

    public static void registerUserNotification()
    {
        Debug.Log("getui registerUserNotification");
    }

    public static string version()
    {
        return "stand-in";
    }

    public static void setPushMode(bool isOn)
    {
        Debug.Log("getui setPushMode " + isOn);
    }

    public static bool setTag(string tags)
    {
        Debug.Log("getui setTag " + tags);
        // This is always true, whatever the device would have answered.
        return true;
    }

    public static void bindAlias(string alias, string sequenceNum)
    {
        Debug.Log("getui bindAlias " + alias + " " + sequenceNum);
    }

    public static void unBindAlias(string alias, string sequenceNum)
    {
        Debug.Log("getui unBindAlias " + alias + " " + sequenceNum);
    }

    /// <summary>The message's fields as text.</summary>
    public static void ParseMsg(string message, out Dictionary<string, string> dict)
    {
        dict = new Dictionary<string, string>();
        foreach (JsonProperty p in JsonDocument.Parse(message).RootElement.EnumerateObject())
        {
            dict[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText();
        }
    }
}

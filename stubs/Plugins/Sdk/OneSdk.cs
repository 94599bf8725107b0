// Stand-in for the 1SDK channel SDK's C# side: SFJSONObject (a JSON object), SFOnlineUser (a signed-in channel user) and SDKCode (calls to the device, logged).
using System;
using System.Text.Json.Nodes;
using UnityEngine;

public class SFJSONObject
{
    readonly JsonObject _json;

    public SFJSONObject() : this(new JsonObject())
    {
    }

    public SFJSONObject(string json) : this(JsonNode.Parse(json).AsObject())
    {
    }

    SFJSONObject(JsonObject json)
    {
        _json = json;
    }

    /// <summary>A nested object as SFJSONObject, a string as string, any other value as its JSON text; null when absent.</summary>
    public object get(string key)
    {
        JsonNode node = _json[key];
        if (node == null)
        {
            return null;
        }
        if (node is JsonObject)
        {
            return new SFJSONObject((JsonObject)node);
        }
        string s;
        return node is JsonValue && ((JsonValue)node).TryGetValue(out s) ? s : node.ToJsonString();
    }

    public void put(string key, object value)
    {
        _json[key] = value == null ? null : JsonValue.Create(value.ToString());
    }

    public override string ToString()
    {
        return _json.ToJsonString();
    }
}

public class SFOnlineUser
{
    public long id;
    public string channelId;
    public string channelUserId;
    public string userName;
    public string token;
    public string productCode;

    public SFOnlineUser(long id, string channelId, string channelUserId, string userName, string token, string productCode)
    {
        this.id = id;
        this.channelId = channelId;
        this.channelUserId = channelUserId;
        this.userName = userName;
        this.token = token;
        this.productCode = productCode;
    }
}

public class SDKCode
{
    public static void setData(IntPtr context, string key, string value)
    {
        Debug.Log("1SDK setData " + key + " " + value);
    }
}

/*
 * Talks to the shop web API for goods lists, phone number checks, phone binding and SMS codes, and
 * hands the results back to Lua. Each request method builds a parameter dictionary and starts
 * HttpSend as a coroutine on LoginMain.instance. HttpSend issues the request; on a network error
 * it calls the Lua callback itself, and otherwise it passes the body to SortData. SortData reads
 * the JSON code field, stores the payload in the instance field for that request kind, and calls
 * the callback with key, code and info. Lua reads parsed goods back through GetInfo, while GetMD5
 * and GetTimeStamp are standalone helpers.
 */
using System;
using System.Collections;
using LuaFramework;
using LuaInterface;
using LitJson;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml.Serialization;
using UnityEngine;

public class Exchange
{
    private static Dictionary<string, int> ja;
    public static Exchange instance = new Exchange();

    public static string baseUrl = "http://m.gamesite.example";

    /// <summary>
    /// Reset to empty at the start of every request, then set from the datas field of a
    /// check_mobile reply.
    /// </summary>
    public string mobileBinding = "9999";
    /// <summary>
    /// Reset to empty at the start of every request; filled from datas.token of a bind_reg reply.
    /// </summary>
    public string mallToken = string.Empty;
    public string mobileCode = string.Empty;
    /// <summary>
    /// Null until the first goods_list reply is parsed; each later one replaces the whole array.
    /// </summary>
    public Dictionary<string, string>[] goodsList;

    public string GetInfo(int index, string key)
    {
        // An index past the end gives an empty string. goodsList must already be filled, and a key
        // missing from the entry throws KeyNotFoundException.
        if (index < goodsList.Length)
        {
            return goodsList[index][key];
        }
        return string.Empty;
    }

    /**---商品列表---**/
    public void GoodsListRequest(string goodsType, LuaFunction callback)
    {
        string url = "http://m.gamesite.example/api/app/index/goods_list";
        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("goods_type", goodsType);
        // The coroutine runs on LoginMain's MonoBehaviour, so LoginMain.instance must exist and
        // stay active until the reply arrives.
        LoginMain.instance.StartCoroutine(HttpSend(url, postData, false, "goods_list", callback));
    }

    /**---检测手机号码是否可用---**/
    public void CheckMobileRequest(string mobile, LuaFunction callback)
    {
        string url = "http://m.gamesite.example/api/app/index/check_mobile";
        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("mobile", mobile);
        LoginMain.instance.StartCoroutine(HttpSend(url, postData, false, "check_mobile", callback));
    }

    /**---绑定手机号码---**/
    public void BindRegRequest(string gameid, string datatime, string mobile, string password, string signstr, LuaFunction callback)
    {
        string url = "http://m.gamesite.example/api/app/index/bind_reg";
        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("gameid", gameid);
        postData.Add("datatime", datatime);
        postData.Add("mobile", mobile);
        postData.Add("password", password);
        postData.Add("signstr", signstr);

        Debug.Log("gameid : " + gameid);
        Debug.Log("datatime : " + datatime);
        Debug.Log("mobile : " + mobile);
        Debug.Log("password : ******");
        Debug.Log("signstr : " + signstr);

        LoginMain.instance.StartCoroutine(HttpSend(url, postData, false, "bind_reg", callback));
    }

    /**---短信验证码---**/
    public void SendCaptcha(string sendtype, string mobile, LuaFunction callback)
    {
        string url = "http://m.gamesite.example/api/app/index/send_captcha";
        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("sendtype", sendtype);
        postData.Add("mobile", mobile);
        LoginMain.instance.StartCoroutine(HttpSend(url, postData, false, "send_captcha", callback));
    }

    /**---http请求数据---**/
    private IEnumerator HttpSend(string url, Dictionary<string, string> postData, bool isPost, string key, LuaFunction callback)
    {

        // Clearing these first means a failed reply, or a reply for another key, leaves them empty
        // rather than holding an older value.
        mobileBinding = string.Empty;
        mallToken = string.Empty;

        WWWForm form = new WWWForm();

        string par = string.Empty;
        foreach (KeyValuePair<string, string> postArg in postData)
        {
            form.AddField(postArg.Key, postArg.Value);

            // Values are percent-escaped but keys are not: goods_type "a b" becomes
            // goods_type=a%20b&.
            par += postArg.Key + "=" + Uri.EscapeDataString(postArg.Value) + "&";
        }
        // Drops the trailing '&'. postData must hold at least one pair, since with none par is
        // empty and Substring(0, -1) throws.
        par = par.Substring(0, par.Length - 1);

        WWW www;


        if (isPost)
        {
            www = new WWW(url, form);
        }
        else
        {
            // GET requests carry the parameters in the query string; the WWWForm is only sent for
            // POST.
            www = new WWW(url + "?" + par);
        }
        yield return www;
        if (www.error != null)
        {
            Debug.LogError("连接请求失败。");
            Debug.LogError(www.error);
            // A network failure is reported with code "0" and the error text, the same shape
            // SortData uses for server errors.
            callback.Call(new object[] { key, "0", www.error });
        }
        else
        {
            Debug.Log("request result :" + www.text);
            try
            {
                JsonData jd = JsonMapper.ToObject(www.text);
                string code = jd["code"].ToString();
                string error = jd["error"].ToString();
                Debug.Log(code);
                Debug.Log(error);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }

        if (www.error == null)
        {
            // Network errors were already answered above; only successful transfers are parsed and
            // answered by SortData.
            SortData(www.text, key, callback);
        }
        www.Dispose();
    }

    /**---数据解析%&---**/
    private void SortData(string text, string key, LuaFunction callback)
    {

        JsonData jd;
        string code;
        string info = string.Empty;
        try
        {
            jd = JsonMapper.ToObject(text);
            code = jd["code"].ToString();
            // Code "1" goes on to the payload switch, and so does any other value except "0"; only
            // "0" is treated as a server error.
            if (code == "1")
            {
                Debug.Log("成功获取数据");
            }
            else if (code == "0")
            {
                string error = jd["error"].ToString();
                Debug.Log("error code : " + error);
                callback.Call(new object[] { key, code, error });
                return;
            }
        }
        catch (Exception exx)
        {
            DebugLog.Empty("error=" + exx.Message);
            // Malformed JSON or a missing code field reaches Lua as code "0" with the exception
            // message.
            callback.Call(new object[] { key, "0", exx.Message });
            return;
        }

        switch (key)
        {

            case "goods_list":

                // For goods_list the callback gets an empty info, and the items are read through
                // GetInfo.
                int count = jd["datas"]["goods_list"].Count;
                goodsList = new Dictionary<string, string>[count];
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        Dictionary<string, string> list = new Dictionary<string, string>();
                        goodsList[i] = list;
                        list["id"] = jd["datas"]["goods_list"][i]["id"].ToString();
                        list["title"] = jd["datas"]["goods_list"][i]["title"].ToString();
                        list["note"] = jd["datas"]["goods_list"][i]["note"].ToString();
                        list["score_price"] = jd["datas"]["goods_list"][i]["score_price"].ToString();
                        list["market_price"] = jd["datas"]["goods_list"][i]["market_price"].ToString();
                        list["issale"] = jd["datas"]["goods_list"][i]["issale"].ToString();
                        list["img"] = jd["datas"]["goods_list"][i]["img"].ToString();

                        Debug.Log(list["title"]);
                    }

                    // A bubble pass that moves items with issale "0" behind the rest while keeping
                    // order within each group, so issale 0,1,0,1 becomes 1,1,0,0. Only a "0"
                    // followed by a different value is swapped, so the non-zero values are not
                    // sorted among themselves.
                    for (int i = 0; i < count - 1; i++)
                    {
                        for (int j = 0; j < count - i - 1; j++)
                        {
                            if (goodsList[j]["issale"] != goodsList[j + 1]["issale"] && goodsList[j]["issale"] == "0")
                            {
                                Dictionary<string, string> tmp = goodsList[j];
                                goodsList[j] = goodsList[j + 1];
                                goodsList[j + 1] = tmp;
                            }
                        }
                    }
                }

                break;

            case "check_mobile":

                mobileBinding = jd["datas"].ToString();
                info = mobileBinding;
                break;

            case "bind_reg":

                mallToken = jd["datas"]["token"].ToString();
                info = mallToken;
                break;

            case "send_captcha":

                mobileCode = jd["datas"].ToString();
                info = mobileCode;
                break;
        }

        // Here code is the server's own value: "1", or any other text except "0".
        callback.Call(new object[] { key, code, info });
    }

    //MD5方式加密
    public static string GetMD5(string sDataIn)
    {
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] bytValue, bytHash;
        bytValue = System.Text.Encoding.UTF8.GetBytes(sDataIn);
        bytHash = md5.ComputeHash(bytValue);
        md5.Clear();
        string sTemp = "";
        for (int i = 0; i < bytHash.Length; i++)
        {
            // Each byte becomes two hex digits. ToString("X") gives no leading zero, so 0x0A turns
            // into "A" and is padded to "0A"; the result is lowercased to 32 characters.
            sTemp += bytHash[i].ToString("X").PadLeft(2, '0');
        }
        return sTemp.ToLower();
    }

    public static string GetTimeStamp()
    {
        // Whole seconds since the Unix epoch in UTC; Convert.ToInt64 rounds the fractional seconds
        // to the nearest value rather than truncating them.
        return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
    }
}

/*
 * Wraps native functions linked into the iOS app binary, and stores small local files for settings
 * and pending purchases. Each native call made here is guarded by ResManager reporting the IOS
 * platform folder, so other builds skip it. For purchases, WriteOrder saves an order's text under
 * the persistent Order folder, and CheckOrder resends every saved order to the Lua function
 * RechargeUtil.RequestIOS. DeleteOrder removes one order by id, and CallIOSRecharge sends a single
 * receipt the same way. SaveSetInfo and GetSetInfo store and read back four settings as one
 * pipe-separated line.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.InteropServices;

public class IOSCall
{
    //调用ios支付接口方法
    [DllImport("__Internal")]
    private static extern void alipay(int ind, string userid, string msg, string price);

    [DllImport("__Internal")]
    private static extern void wechatpay(string prepayid);

    [DllImport("__Internal")]
    private static extern void wechatShareImg(string url, int type);

    [DllImport("__Internal")]
    private static extern void setNotBackPath();

	[DllImport("__Internal")]
	private static extern void continueIphoneCi();

	[DllImport("__Internal")]
	private static extern void stopContinueIphoneCi();

	[DllImport("__Internal")]
	private static extern void setIphoneCi();

	[DllImport("__Internal")]
	private static extern void InitZMySDK(string id);

	[DllImport("__Internal")]
	private static extern void sendQQRequest();

	[DllImport("__Internal")]
	private static extern string sendAuthRequest();

    public static string channelId = "qq";

    public static void initAliPay(Array nameList, Array desList)
    {
    }
        
    public static void NotBackPath()
    {
        if (BELMEZA.ResManager.GetPlatformFolder() == "IOS")
        {
            setNotBackPath();
        }
    }

	public static void IphoneCi()
	{
		if (BELMEZA.ResManager.GetPlatformFolder() == "IOS")
		{
			setIphoneCi();
		}
	}

	public static void cIphoneCi()
	{
		if (BELMEZA.ResManager.GetPlatformFolder() == "IOS")
		{
			continueIphoneCi();
		}
	}

	public static void stopCIphoneCi()
	{
		if (BELMEZA.ResManager.GetPlatformFolder() == "IOS")
		{
			stopContinueIphoneCi();
		}
	}

	public static void ZMySDK()
	{
	}

	public static void ShareImg(string url, int type)
	{
	}

	public static void AuthRequest()
	{
	}

    public static void CallAlipay(int ind, string userid, string serverid, string msg, string price)
    {
        if (BELMEZA.ResManager.GetPlatformFolder() == "IOS")
        {
            // The second argument packs three fields: ind 2, serverid "s1" and userid "u9" give
            // "3,s1,u9", while ind itself is passed first unchanged.
            alipay(ind, (ind + 1) + "," + serverid + "," + userid, msg, price);
        }
    }

	public static void callWechatpay(string prepayid)
	{
		if(BELMEZA.ResManager.GetPlatformFolder()=="IOS")
		{
			wechatpay(prepayid);
		}
	}

    public static void initUmeng()
    {
    }
        
    public static void CallIOSRecharge(string transactionID, string appleProductId, string receipt)
    {
        LuaFramework.LuaManager lua = AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaManager");
		// Loads RechargeUtil.lua before the lookup, so this works even if the script has not been
		// loaded yet.
		lua.lua.DoFile("mlua/utils/RechargeUtil.lua");
        LuaInterface.LuaFunction confirmRecharge = lua.lua.GetFunction("RechargeUtil.RequestIOS", true);
        confirmRecharge.Call(transactionID, appleProductId, receipt);
    }

    public static void WriteTime()
    {
        // The short date follows the current culture, so the text in noticeTime.txt differs
        // between locales.
        string str = DateTime.Now.ToShortDateString();
        byte[] sysTime = System.Text.Encoding.UTF8.GetBytes(str);
        BELMEZA.ResManager.CreateAssetbundleFile(Application.persistentDataPath + "/" + BELMEZA.ResManager.GetPlatformFolder() + "/versionNo/", "noticeTime.txt", sysTime, sysTime.Length);
    }

    public static void SaveSetInfo(bool isMusic, bool isShake, bool isSound, int voice)
    {
        string filePath = BELMEZA.ResManager.getResPath() + "/setting.txt";
        StringWriter sw = new StringWriter();
        // bool.ToString yields "True" or "False", so the line looks like True|False|True|5;
        // FileMode.Create overwrites any earlier file.
        sw.Write(isMusic + "|" + isShake + "|" + isSound + "|" + voice);
        FileStream fileStream = new FileStream(filePath, FileMode.Create);
        byte[] info = System.Text.Encoding.UTF8.GetBytes(sw.ToString());
        fileStream.Write(info, 0, info.Length);
        fileStream.Flush();
        fileStream.Close();
    }

    public static string[] GetSetInfo()
    {
        string filePath = BELMEZA.ResManager.getResPath() + "/setting.txt";
        if (!File.Exists(filePath))
        {
            return null;
        }
        StreamReader sr = new StreamReader(filePath, System.Text.Encoding.Default);
        string line = sr.ReadLine();
        sr.Close();
        // Returns null if the file is missing or empty. Otherwise it returns the fields as strings
        // in SaveSetInfo's order, for the caller to parse.
        return line == null ? null : line.Split('|');
    }

    public static void WriteOrder(string cacheStr, string OrderId)
    {
        byte[] Order = System.Text.Encoding.UTF8.GetBytes(cacheStr);
        // CheckOrder later splits this text on '|', so its first line must start with
        // transactionID|productId|receipt, the argument order RequestIOS takes.
        BELMEZA.ResManager.CreateAssetbundleFile(Application.persistentDataPath + "/" + BELMEZA.ResManager.GetPlatformFolder() + "/Order/", OrderId + ".txt", Order, Order.Length);
    }

    public static void DeleteOrder(string OrderId)
    {
        if (File.Exists(Application.persistentDataPath + "/" + BELMEZA.ResManager.GetPlatformFolder() + "/Order/" + OrderId + ".txt"))
        {
            File.Delete(Application.persistentDataPath + "/" + BELMEZA.ResManager.GetPlatformFolder() + "/Order/" + OrderId + ".txt");
        }
    }

    //check order file
    public static void CheckOrder()
    {
        if (!Directory.Exists(Application.persistentDataPath + "/" + BELMEZA.ResManager.GetPlatformFolder() + "/Order/"))
        {
            return;
        }

        // AllDirectories also picks up .txt files in subfolders of Order.
        string[] lists = Directory.GetFiles(Application.persistentDataPath + "/" + BELMEZA.ResManager.GetPlatformFolder() + "/Order/", "*.txt", SearchOption.AllDirectories);
        for (int i = 0, len = lists.Length; i < len; ++i)
        {
            var text = lists[i];
            StreamReader sr = File.OpenText(text);
            string str = sr.ReadLine();
            // Only the first line is used. An empty file makes str null so Split throws, and fewer
            // than three fields throw IndexOutOfRangeException.
            sr.Close();
            string[] orderitem = str.Split('|');
            // Unlike CallIOSRecharge, this does not run RechargeUtil.lua first, so the script must
            // already be loaded. The files stay on disk; only DeleteOrder removes them.
            LuaInterface.LuaFunction confirmRecharge = AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaManager").lua.GetFunction("RechargeUtil.RequestIOS", true);
            confirmRecharge.Call(orderitem[0], orderitem[1], orderitem[2]);
        }
    }
}

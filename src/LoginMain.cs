/*
 * Bootstraps the game client up to the point where Lua takes over. Start sets FairyGUI scaling and
 * fonts, attaches ResManager and hands it initRes, which builds the login view, checks the network
 * and asks the version server (HttpPost, Post) for the resource URL, debug mode and notice text.
 * Post then calls ResManager.initRes with beginLoadLua, which runs three extraction steps
 * (LoadLua, LoadExcel, LoadMyLua) one after another through the shared counter cur and nestLoad.
 * After the third step LoadLua2 starts the app facade and calls the Lua login scripts. The rest
 * are hint windows built on one shared pattern, SDK and native-login result handlers that pass
 * data on to Lua, and HTTP helpers that Lua calls with a callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LuaInterface;
using FairyGUI;
using LitJson;
using System;
using System.Text;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using LuaFramework;
using BELMEZA;

/// <summary>
/// Awake publishes the one live instance through the static instance field, and Start marks the
/// GameObject DontDestroyOnLoad, so the coroutines and callbacks below keep their target across
/// scene loads.
/// </summary>
public class LoginMain : MonoBehaviour
{
	/// <summary>
	/// Both initRes and beginLoadLua match this signature. For beginLoadLua the three strings are
	/// the "true"/"false" update flags for ulua, excel and mylua, in that order.
	/// </summary>
	public delegate void BeginLoadLua(string a = "", string b = "", string c = "");

	private GComponent _mainView;
	private string downLoadUrl = string.Empty;
	private string fileCaptureScreenshot = string.Empty;

	/// <summary>
	/// Field a holds the data bundle while LoadExcel runs. LoadLua, LoadMyLua, initRes and the
	/// window methods declare locals with the same name, so they do not touch this field.
	/// </summary>
	private AssetBundle a, a2;

	/// <summary>
	/// The three update flags are compared with the exact string "true", so any other value,
	/// including "True" or an empty string, counts as "no update" and takes the tween-only path.
	/// </summary>
	private string UpdateExcel = "false";
	private string UpdateUlua = "false";
	private string UpdateMylua = "false";

	private string url, url2;
	private WWW loadSceen;
	private GProgressBar p;

	public static GameObject AlertUI;

	private GameObject quitBtn;

	public BaseWindow _netVoidWindow;
	public BaseWindow _netFailWindow;
	public BaseWindow _hostFailWindow;
	public BaseWindow _checkDownLoad;
	public BaseWindow _checkQuitGame;

	/// <summary>
	/// Set inside Post from its ishttpV6 argument once a reply is being parsed; HttpPost always
	/// passes false.
	/// </summary>
	public static bool isHttpIpV6 = false;
	public string refID = string.Empty;

	/// <summary>
	/// Filled in Start from ResManager.getResPath() plus "/ui/". The window methods and LoadLua2
	/// load bundles from it, so they depend on Start having run first.
	/// </summary>
	private static string uiPath = string.Empty;

	public static LoginMain instance;
	private BeginLoadLua bll = null;
	public static string gameVersion = "1.0";
	public static bool isIpv6;
	public string noticeMsg;
	public string noticeTime;
	/// <summary>
	/// Set to true only at the end of LoadLua2. Update checks it, so Escape opens the quit dialog
	/// only after the Lua UI is up.
	/// </summary>
	private static bool isInitCheckQuit = false;

	private void Awake()
	{
		// Assigned in Awake so other scripts can reach the component before its Start runs; a
		// second LoginMain would overwrite the reference.
		instance = this;
	}

	//截屏相关
	bool isCaptureScreenshot = false;
	/// <summary>
	/// Holds the area requested through CaptureScreenshot(Rect); the pixels are read later, in
	/// Update, by the parameterless overload.
	/// </summary>
	Rect rectCaptureScreenshot;

	/// <summary>
	/// 截屏
	/// </summary>
	public string CaptureScreenshot(Rect rect)
	{
		// Records only the request. It stores the rect and the base path, tries to delete the file
		// at that base path while ignoring any failure, and raises the flag. The returned path has
		// no extension; the files actually written are that path plus ".jpg" and plus
		// "_thumb.jpg".
		rectCaptureScreenshot = rect;
		fileCaptureScreenshot = Application.persistentDataPath + "/Screenshot";
		try
		{
			File.Delete(fileCaptureScreenshot);
		}
		catch (Exception e)
		{
		}

		isCaptureScreenshot = true;
		return fileCaptureScreenshot;
	}

	void Update()
	{
		// Runs a pending capture once and clears the flag, so each CaptureScreenshot(Rect) call
		// produces one capture.
		if (isCaptureScreenshot)
		{
			CaptureScreenshot();
			isCaptureScreenshot = false;
		}

		if (isInitCheckQuit && Input.GetKeyDown(KeyCode.Escape))
		{
			OnCheckQuit();
		}
	}

	public T addComponent<T>() where T : Component
	{
		// Adds a new component of type T to this GameObject and returns it.
		return gameObject.AddComponent<T>();
		
	}

	void CaptureScreenshot()
	{
		// The rect's width and height are cast to int, so fractional sizes are truncated.
		// ReadPixels copies from the active render target at the rect into the texture's origin.
		Texture2D screenShot = new Texture2D((int) rectCaptureScreenshot.width, (int) rectCaptureScreenshot.height,
			TextureFormat.RGB24, false);
		screenShot.ReadPixels(rectCaptureScreenshot, 0, 0);
		screenShot.Apply();

		File.WriteAllBytes(fileCaptureScreenshot + ".jpg", screenShot.EncodeToJPG());
		Debug.Log(string.Format("截屏了一张图片: {0}", fileCaptureScreenshot));

		// 缩略图 200宽
		Texture2D screenShotThumb = new Texture2D(200, 200*screenShot.height/screenShot.width,
			screenShot.format, false);
		float incX = (1.0f/screenShotThumb.width);
		float incY = (1.0f/screenShotThumb.height);
		// Each thumbnail pixel samples the full screenshot bilinearly at normalised coordinates.
		// The thumbnail is 200 wide and keeps the aspect ratio through integer arithmetic: a
		// 750x1334 capture gives 200*1334/750 = 355 rows.
		for (int i = 0; i < screenShotThumb.height; ++i)
		{
			for (int j = 0; j < screenShotThumb.width; ++j)
			{
				Color newColor = screenShot.GetPixelBilinear((float) j/screenShotThumb.width,
					(float) i/screenShotThumb.height);
				screenShotThumb.SetPixel(j, i, newColor);
			}
		}
		screenShotThumb.Apply();

		File.WriteAllBytes(fileCaptureScreenshot + "_thumb.jpg", screenShotThumb.EncodeToJPG());
	}

	// Use this for initialization

	void Start()
	{
		// Native initialisation runs first. The UI is then scaled from a 750x1334 design size,
		// matched by height; on the Windows player the window is also fixed at 540x960.
		IOSCall.NotBackPath();
		IOSCall.initUmeng();
		Application.targetFrameRate = 60;
		if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			GRoot.inst.SetContentScaleFactor(750, 1334, UIContentScaler.ScreenMatchMode.MatchHeight); //Windows下以540x960窗口运行
			Screen.SetResolution(540, 960, false);
		}
		else
		{
			GRoot.inst.SetContentScaleFactor(750, 1334, UIContentScaler.ScreenMatchMode.MatchHeight);
		}

		// A comma-separated font fallback list; FairyGUI uses the first font the device has.
		UIConfig.defaultFont =
			"Hiragino Sans GB,Droid Sans Fallback, LTHYSZK, Helvetica-Bold, Microsoft YaHei, SimHei";

		// Keeps this object, with its ResManager component and running coroutines, alive across
		// scene changes.
		DontDestroyOnLoad(gameObject);
		// bll must be set before InitLoginUI, which hands it to ResManager.initLoginUI; initRes
		// later expects two bundle file paths through it.
		bll = initRes;
		// The ResManager component has to exist before InitLoginUI, which fetches it with
		// GetComponent and registers it as the shared instance.
		gameObject.AddComponent<BELMEZA.ResManager>();
		uiPath = BELMEZA.ResManager.getResPath() + "/ui/";
		Debug.Log(Application.persistentDataPath);
		// On the Android platform folder the channel id is fetched here, before HttpPost reads
		// AndroidCall.channelID to choose clientPF.
		if (BELMEZA.ResManager.GetPlatformFolder() == "Android")
		{
			AndroidCall.init();
			AndroidCall.GetChannelId();
		}
		LUACallCS.versionNum = InitData.version;
		InitLoginUI();
	}

	//退出游戏
	private void QuitGame(GameObject sender)
	{
		Debug.Log("退出游戏");
        Application.Quit();
	
	}

	IEnumerator Post(string url, Dictionary<string, string> postData,
		bool ishttpV6)
	{
		var form = new WWWForm();

		// Builds the query string from the dictionary. For example, {clientPF: inner, version:
		// 1.0} gives url?clientPF=inner&version=1.0. The Substring drops the trailing "&"; an
		// empty dictionary would make the length -1 and throw, but HttpPost always adds at least
		// "version".
		string par = string.Empty;
		foreach (var postArg in postData)
		{
			Debug.Log(postArg.Key);
			Debug.Log(postArg.Value);
			form.AddField(postArg.Key, postArg.Value);
			par += postArg.Key + "=" + postArg.Value + "&";
		}
		par = par.Substring(0, par.Length - 1);
		var www = new WWW(url + "?" + par);
		yield return www;
		// On a transport error with isIpv6 false, the host-fail window is shown and the coroutine
		// ends. With isIpv6 true it falls through and tries to parse whatever text came back.
		if (www.error != null)
		{
			if (!isIpv6)
			{
				OnInitHostFail();
				yield break;
			}
		}
		else
		{
			Debug.Log("request result :" + www.text);
		}
		if (www.isDone)
		{
			Debug.Log("URL :" + url);
			Debug.Log("request result :" + www.text);

			// Any exception while reading the reply, such as text that is not JSON, a missing key
			// or a failed cast, ends in the host-fail window, whose retry button calls HttpPost
			// again.
			try
			{
				var jd = JsonMapper.ToObject(www.text);
				//http地址
				string code = jd["code"].ToString();
                // Code "100" means a full package update. The download URL is kept for GoDownLoad;
                // on Android and iOS the download prompt is shown and the flow stops here. On
                // other platforms it falls through and continues like a hot update. Code "200" is
                // only logged.
                if (code == "100")
                {
                    Debug.Log("大包更新");
                    downLoadUrl = jd["url"].ToString();
                    string platform = BELMEZA.ResManager.GetPlatformFolder();
                    if (platform == "Android" || platform == "IOS")
                    {
                        OnCheckDownLoad();
                        yield break;
                    }
                        
                }
                else if (code == "200")
                {
                    Debug.Log("热更");
                }
				string s = jd["url"].ToString();
				string pattern = @"\d+\.\d+\.\d+\.\d+";
				string newServerIp = string.Empty;
				AddressFamily newAddressFamily = AddressFamily.InterNetwork;
				// The dotted-quad match only decides whether extra log lines are written; it does
				// not change s.
				MatchCollection results = Regex.Matches(s, pattern);
                isHttpIpV6 = ishttpV6;
                Debug.Log("999999999999999999999999999999999999999999");
				if (results.Count > 0)
				{
					Debug.Log("1111111111111111111");
					Debug.Log(s);
				}

				// The resource base URL is the server's url followed by the local version and a
				// slash, so "…/res/" with version "1.0" becomes "…/res/1.0/".
				s = s + InitData.version + "/";
				Debug.Log("8888888888888888888888");
				Debug.Log(s);
				BELMEZA.ResManager.SERVER_RES_URL = s; // 重置以支持双线更新;
				Debug.Log("SERVER_RES_URL---" + s);
				// The server's result flag sets debugModle first. The local InitData.hotUpdate
				// switch then overrides it when it is True or False; any other value keeps the
				// server's choice.
				if ((bool)jd["result"])
				{
					BELMEZA.ResManager.debugModle = false;
				}
				else
				{
					BELMEZA.ResManager.debugModle = true;
				}
				//本地热更开关
				Debug.Log("xxxxxxxxxxxxxxxxxxxxxxxx");
				InitData.HotUpdateControl hot = InitData.hotUpdate;
				switch (hot)
				{
					case InitData.HotUpdateControl.True:
						BELMEZA.ResManager.debugModle = false;
						break;
					case InitData.HotUpdateControl.False:
						BELMEZA.ResManager.debugModle = true;
						break;
				}

				Debug.Log((bool)jd["result"]);
				Debug.Log(BELMEZA.ResManager.debugModle);
				Debug.Log(BELMEZA.ResManager.SERVER_RES_URL);
				Debug.Log(jd["content"].ToString());
				// The notice text is kept here; LoadLua2 blanks it when it has already been shown
				// today.
				noticeMsg = jd["content"].ToString();
				Debug.Log(jd["content"].ToString());
				Debug.Log(noticeMsg);
				// Requires _mainView and p, which initRes sets before HttpPost is called.
				// ResManager later calls beginLoadLua with the three update flags.
				BELMEZA.ResManager.getIns.initRes(beginLoadLua, (GTextField)_mainView.GetChild("txt"), p);
			}
			catch (Exception ex)
			{
				DebugLog.Empty("error=" + ex.Message);
				OnInitHostFail();
			}
		}
	}

	void InitLoginUI()
	{
		// Registers this GameObject's ResManager as the shared instance before asking it to
		// prepare the login UI with the bll callback.
		BELMEZA.ResManager.setIns(gameObject.GetComponent<BELMEZA.ResManager>());
		BELMEZA.ResManager.getIns.initLoginUI(bll);
	}

	void initRes(string path1, string path2, string path3 = "")
	{
		BeginLoadLua bbl = beginLoadLua;
		// The bundle from path2 is passed as FairyGUI's description bundle and the one from path1
		// as the resource bundle, the reverse of the parameter order.
		AssetBundle a = AssetBundle.LoadFromFile(path1);
		AssetBundle b = AssetBundle.LoadFromFile(path2);
		UIPackage.AddPackage(b, a);
		_mainView = UIPackage.CreateObject("LoginUI", "mc").asCom;
		_mainView.fairyBatching = true;
		// On desktop the view tracks the root's size so it resizes with the window; on mobile it
		// keeps its own size and is only centred horizontally below.
		if (!Application.isMobilePlatform)
		{
			_mainView.AddRelation(GRoot.inst, RelationType.Size);
		}
		Controller c1 = _mainView.GetController("login");
		// Index 1 of the "login" controller is the loading state; LoadLua2 switches it back to 0
		// when extraction has finished.
		c1.selectedIndex = 1;

		p = (GProgressBar)_mainView.GetChild("scroll");

		GRoot.inst.AddChild(_mainView);
		// Horizontal centring: with a root 1000 wide and a view 750 wide, x becomes 125.
		_mainView.x = (GRoot.inst.width - _mainView.width)/2;
        // The layer containers are added after _mainView, so they sit above it in GRoot's child
        // order.
        InitFGUILayer();
        // CheckNet returns false only when the device reports no reachability; every other state
        // goes on to the server request and the local notice-date read.
        if (CheckNet())
        {
            _mainView.GetChild("txt").text = "正在请求服务器地址";
            Debug.Log("正在请求服务器地址");
            HttpPost();
            GetNoticeTime();
        }
        else
        {
            OnInitNetVoid();

        }
	}
    public void OnInitNetVoid()
    {
        // Every hint window follows the same pattern. Any existing instance is hidden and dropped
        // so repeated calls do not stack windows. The LoginUI package is reloaded if it is not
        // registered. A new window is built, and each button's data is set to its window so the
        // shared click handlers know which one to hide.
        if (_netVoidWindow != null)
        {
            _netVoidWindow.HideImmediately();
            _netVoidWindow = null;
        }

        // Reloads the package from uiPath with the description bundle first, which is the order
        // AddPackage expects.
        if (UIPackage.GetByName("LoginUI") == null)
        {
			AssetBundle a = AssetBundle.LoadFromFile(uiPath+ "loginui_des.unity3d");
			AssetBundle b = AssetBundle.LoadFromFile(uiPath + "loginui_res.unity3d");
			UIPackage.AddPackage(a, b);
        }

        _netVoidWindow = new BaseWindow();
        _netVoidWindow.contentPane = UIPackage.CreateObject("LoginUI", "netVoidHint").asCom;
        _netVoidWindow.CenterOn(GRoot.inst, true);
		_netVoidWindow.modal = false;
        // The no-network hint has only an exit button.
        _netVoidWindow.contentPane.GetChild("btn").asButton.onClick.Add(Quit);
        _netVoidWindow.contentPane.GetChild("btn").data = _netVoidWindow;
        _netVoidWindow.Show("top");
		Debug.Log("000000000000");

    }
    public void OnInitNetFail()
    {
        Debug.Log("77777");
        if (_netFailWindow != null)
        {
			_netFailWindow.HideImmediately();
			_netFailWindow = null;
        }

		if (UIPackage.GetByName("LoginUI") == null)
		{
			AssetBundle a = AssetBundle.LoadFromFile(uiPath + "loginui_des.unity3d");
			AssetBundle b = AssetBundle.LoadFromFile(uiPath + "loginui_res.unity3d");
			UIPackage.AddPackage(a, b);
		}
        
        _netFailWindow = new BaseWindow();
        _netFailWindow.contentPane = UIPackage.CreateObject("LoginUI", "netFailHint").asCom;
        _netFailWindow.CenterOn(GRoot.inst, true);
        _netFailWindow.modal = false;
        _netFailWindow.contentPane.GetChild("quitBtn").asButton.onClick.Add(Quit);
        _netFailWindow.contentPane.GetChild("quitBtn").data = _netFailWindow;
        // The retry button only hides this window through GoReconnect; it starts no new request.
        _netFailWindow.contentPane.GetChild("reconBtn").asButton.onClick.Add(GoReconnect);
        _netFailWindow.contentPane.GetChild("reconBtn").data = _netFailWindow;
        _netFailWindow.Show("top");
         
    }

    public void OnInitHostFail()
    {
        if (_hostFailWindow != null)
        {
            _hostFailWindow.HideImmediately();
            _hostFailWindow = null;
        }

		if (UIPackage.GetByName("LoginUI") == null)
		{
			AssetBundle a = AssetBundle.LoadFromFile(uiPath + "loginui_des.unity3d");
			AssetBundle b = AssetBundle.LoadFromFile(uiPath + "loginui_res.unity3d");
			UIPackage.AddPackage(a, b);
		}

        _hostFailWindow = new BaseWindow();
        _hostFailWindow.contentPane = UIPackage.CreateObject("LoginUI", "hostFailHint").asCom;
        _hostFailWindow.CenterOn(GRoot.inst, true);
        _hostFailWindow.modal = false;
        _hostFailWindow.contentPane.GetChild("quitBtn").asButton.onClick.Add(Quit);
        _hostFailWindow.contentPane.GetChild("quitBtn").data = _hostFailWindow;
        // The retry button here reruns HttpPost through GoRePost, so a repeated failure comes back
        // to a fresh host-fail window.
        _hostFailWindow.contentPane.GetChild("reconBtn").asButton.onClick.Add(GoRePost);
        _hostFailWindow.contentPane.GetChild("reconBtn").data = _hostFailWindow;
        _hostFailWindow.Show("top");
    }

    public void OnCheckDownLoad()
    {
        if (_checkDownLoad != null)
        {
            _checkDownLoad.HideImmediately();
            _checkDownLoad = null;
        }

		if (UIPackage.GetByName("LoginUI") == null)
		{
			AssetBundle a = AssetBundle.LoadFromFile(uiPath + "loginui_des.unity3d");
			AssetBundle b = AssetBundle.LoadFromFile(uiPath + "loginui_res.unity3d");
			UIPackage.AddPackage(a, b);
		}
        
        _checkDownLoad = new BaseWindow();
        _checkDownLoad.contentPane = UIPackage.CreateObject("LoginUI", "checkDownLoad").asCom;
        _checkDownLoad.CenterOn(GRoot.inst, true);
        _checkDownLoad.modal = false;
        // Confirming opens the stored download URL and quits the app; the other button quits
        // directly.
        _checkDownLoad.contentPane.GetChild("reconBtn").asButton.onClick.Add(GoDownLoad);
        _checkDownLoad.contentPane.GetChild("reconBtn").data = _checkDownLoad;
        _checkDownLoad.contentPane.GetChild("quitBtn").asButton.onClick.Add(Quit);
        _checkDownLoad.contentPane.GetChild("quitBtn").data = _checkDownLoad;
        _checkDownLoad.Show("top");
    }

    public void OnCheckQuit()
    {
        if (_checkQuitGame != null)
        {
            _checkQuitGame.HideImmediately();
            _checkQuitGame = null;
        }

		if (UIPackage.GetByName("LoginUI") == null)
		{
			AssetBundle a = AssetBundle.LoadFromFile(uiPath + "loginui_des.unity3d");
			AssetBundle b = AssetBundle.LoadFromFile(uiPath + "loginui_res.unity3d");
			UIPackage.AddPackage(a, b);
		}

        _checkQuitGame = new BaseWindow();
        _checkQuitGame.contentPane = UIPackage.CreateObject("LoginUI", "checkQuitGame").asCom;
        _checkQuitGame.CenterOn(GRoot.inst, true);
        _checkQuitGame.modal = false;
        // In the quit dialog the button names are swapped: "quitBtn" only closes the dialog, and
        // "reconBtn" exits the app.
        _checkQuitGame.contentPane.GetChild("quitBtn").asButton.onClick.Add(HideWindow);
        _checkQuitGame.contentPane.GetChild("quitBtn").data = _checkQuitGame;
        _checkQuitGame.contentPane.GetChild("reconBtn").asButton.onClick.Add(Quit);
        _checkQuitGame.contentPane.GetChild("reconBtn").data = _checkQuitGame;
        _checkQuitGame.Show("top");
    }

    private void Quit(EventContext context)
    {
        // Depends on the sender's data holding its window, as set in the window methods; a button
        // without that data would throw a NullReferenceException on win.Hide().
        GComponent gogo = context.sender as GComponent;
        BaseWindow win = gogo.data as BaseWindow;
        win.Hide();
        Debug.Log(win.GetType());
        Debug.Log("退出游戏");
        Application.Quit();
    }

    private void HideWindow(EventContext context)
    {
        GComponent gogo = context.sender as GComponent;
        BaseWindow win = gogo.data as BaseWindow;
        win.Hide();
    }

    private void GoDownLoad(EventContext context)
    {
        GComponent gogo = context.sender as GComponent;
        BaseWindow win = gogo.data as BaseWindow;
        win.Hide();
        // downLoadUrl comes from the code "100" server reply stored in Post.
        Application.OpenURL(downLoadUrl);
        Application.Quit();
    }

    public void GoReconnect(EventContext context)
    {
		Debug.Log("进行重连");
        GComponent gogo = context.sender as GComponent;
        BaseWindow win = gogo.data as BaseWindow;
        win.Hide();
    }

    public void GoRePost(EventContext context)
    {
        GComponent gogo = context.sender as GComponent;
        BaseWindow win = gogo.data as BaseWindow;
        win.Hide();
		Debug.Log("进行获取");
        // Sends the version request again; its result again decides between continuing and showing
        // a hint window.
        HttpPost();
    }

    void InitFGUILayer()
    {
        // Creates five empty named containers and adds them to the root in this order, so each one
        // draws above the ones before it.
        string[] layers = {"bottom", "ui", "window", "top", "ad"};
        for (int i = 0; i < layers.Length; i++)
        {
            GComponent com = new GComponent();
            com.name = layers[i];
            GRoot.inst.AddChild(com);
        }
        Debug.Log(GRoot.inst.GetChild("window"));
    }

    /// <summary>
    /// 检查网络
    /// </summary>
    /// <returns><c>true</c>, if net was checked, <c>false</c> otherwise.</returns>
    public bool CheckNet()
    {
        // Only NotReachable returns false. Carrier data, local network and any other reported
        // state all return true.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            //网络不可用
            Debug.Log("当前网络不可用");
            return false;
        }


        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {//使用运营商网络
            Debug.Log("当前网络为流量");
            return true;
        }


        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {//使用WIFI
            Debug.Log("当前网络为WIFI");
            return true;
        }
        return true;

    }
    private void HttpPost()
    {
        string version = InitData.version;

        string serverUrl = InitData.GetHostAddress();
        Dictionary<string, string> map = new Dictionary<string, string>();

        // clientPF is "appstore" on iOS. It is "inner" on desktop folders, when the Android
        // channel id is empty, or when it equals one fixed channel id. Otherwise it is the channel
        // id with braces and hyphens removed, so "{ab-cd}" becomes "abcd".
        string plat = BELMEZA.ResManager.GetPlatformFolder();
        if (plat == "IOS")
        {
            map.Add("clientPF", "appstore");
            Debug.Log("ios");
        }
        else if (plat == "Windows" || plat == "OSX" || plat == "WindowsPlayer" || AndroidCall.channelID == string.Empty ||
            AndroidCall.channelID == "{4ff036a1-3254eafe}")
        {
            map.Add("clientPF", "inner");
            Debug.Log("inner");
        }
        else
        {
            string _channelID = AndroidCall.channelID.Replace("{", string.Empty).Replace("}", string.Empty).Replace("-", string.Empty);
            map.Add("clientPF", _channelID);
            Debug.Log("qudao");
        }
        
        map.Add("version", version);
        Debug.Log("444444444444444444");
        Debug.Log(serverUrl);
        // InitData.isTest chooses plain HTTP or HTTPS for the same "/GameVersion" path on the
        // configured host.
        if (InitData.isTest)
        {
            StartCoroutine(Post("http://" + serverUrl + "/GameVersion", map, false));
        }
        else
        {
            StartCoroutine(Post("https://" + serverUrl + "/GameVersion", map, false));
        }
    }

    private void GetNoticeTime()
    {
        // Reads the whole stored notice-date file as text in the platform default encoding. A
        // missing file leaves noticeTime null, and LoadLua2 compares it with today's short date
        // string.
        string filepath = Application.persistentDataPath + "/" + BELMEZA.ResManager.GetPlatformFolder() +
                     "/versionNo/noticeTime.txt";
        if (File.Exists(filepath))
        {
			FileStream fs = new FileStream(filepath, FileMode.Open);
			BinaryReader br = new BinaryReader(fs);
			byte[] bt = br.ReadBytes((int)fs.Length);
			fs.Close();
			noticeTime = Encoding.Default.GetString(bt);
        }

    }


    void beginLoadLua(string path1, string path2, string path3)
    {
        // The inited guard makes repeated callbacks start the extraction pipeline only once.
        if (!inited)
        {
            inited = true;

            StartCoroutine(LoadLua(path1, path2, path3));
        }
    }

    private bool inited;

    /// <summary>
    /// total is the number of extraction steps (3), and cur counts the finished ones. nestLoad uses
    /// cur to decide which step runs next, so both progress coroutines and all three steps share
    /// it.
    /// </summary>
    private float total;

    private int cur = 0;

    private LuaManager lm;

    /// <summary>
    /// Step 1. The update flags are stored for the later steps first. When ulua changed, each asset
    /// in lua.unity3d is written out to the persistent folder with the relative path taken from the
    /// Lua file list.
    /// </summary>
    private IEnumerator LoadLua(string hasUpdateUlua, string hasUpdateExcel, string hasUpdateMylua)
    {
        //更新标识
        UpdateExcel = hasUpdateExcel;
        UpdateUlua = hasUpdateUlua;
        UpdateMylua = hasUpdateMylua;

        total = 3;
		if (hasUpdateUlua == "true")
		{
			p.value = 0;
			_mainView.GetChild("txt").text = "正在解压配置文件0/3";
            Debug.Log("正在解压配置文件0/3");
			FileStream fs = new FileStream(BELMEZA.ResManager.LOCAL_RES_URL + BELMEZA.ResManager.LUA_FILE_LIST, FileMode.Open);
			BinaryReader br = new BinaryReader(fs);
			byte[] bt = br.ReadBytes((int) fs.Length);
			fs.Close();
			string str = Encoding.Default.GetString(bt);
			string[] info = str.Split('\n');

			string path = BELMEZA.ResManager.getResPath() + "/lua/";
			AssetBundle a = AssetBundle.LoadFromFile(path + "/lua.unity3d");
			string[] ss = a.GetAllAssetNames();

			for (int i = 0, j = ss.Length; i < j; i++)
			{
				// The last path segment is the asset name used for LoadAsset. The stripped full
				// path, for example "/foo/bar.lua" from "assets/lua/foo/bar.lua.bytes", is then
				// searched case-insensitively as a substring of each list line.
				string[] aa = Regex.Split(ss[i], "/", RegexOptions.IgnoreCase);

				TextAsset t = a.LoadAsset(aa[aa.Length - 1], typeof (TextAsset)) as TextAsset;
				byte[] byteArray = Encoding.Default.GetBytes(t.text);

				ss[i] = ss[i].Replace("assets/lua", string.Empty).Replace(".bytes", string.Empty);

				int id = Array.FindIndex(info, tt => tt.IndexOf(ss[i], StringComparison.CurrentCultureIgnoreCase) >= 0);
				// Assets with no matching list line are skipped without being written or advancing
				// the progress bar.
				if (id == -1)
				{
					continue;
				}
				// The first matching list line becomes the relative path. Its last segment is the
				// file name, and the rest, with every occurrence of that name removed, is the
				// folder under "/lua/".
				ss[i] = info[id];
				aa = ss[i].Split('/');
				BELMEZA.ResManager.CreateAssetbundleFile(
					Application.persistentDataPath + "/" + BELMEZA.ResManager.GetPlatformFolder() + "/lua/" +
					ss[i].Replace(aa[aa.Length - 1], string.Empty) + "/", aa[aa.Length - 1], byteArray,
					byteArray.Length);
				// Each written file updates the progress bar and yields one frame, so extraction
				// is spread over frames instead of blocking one.
				StartCoroutine(SetScrollValue(i, ss.Length));
				yield return new WaitForEndOfFrame();
			}
			// cur goes from 0 to 1 and nestLoad starts LoadExcel. The lua bundle is then unloaded
			// with false, which keeps the already loaded TextAssets alive.
			cur++;
			nestLoad();

			a.Unload(false);
		}
		else
		{
			// With no update, the step counts as done and the tween coroutine calls nestLoad after
			// its 0.25 s animation.
			cur++;
			StartCoroutine(SetTweenScrollValue());
		}
		yield return 0;
    }

    public void GetGold()
    {
        // Passes the fixed code 100 to AndroidCall.AndroidCallLua; DelayCall does the same after
        // waiting 10 seconds.
        AndroidCall.AndroidCallLua(100);
    }

    private IEnumerator DelayCall()
    {
        yield return new WaitForSeconds(10);
        AndroidCall.AndroidCallLua(100);
    }

    IEnumerator LoadExcel()
    {

        // Step 2. Every TextAsset in data.unity3d is written into myLua/lua/data/tables/ as its
        // name plus ".lua". Names containing "_pb" keep their raw bytes; the others are re-encoded
        // from their text as UTF-8.
        if (UpdateExcel == "true")
        {
            string path = BELMEZA.ResManager.getResPath() + "/myLua";

            a = AssetBundle.LoadFromFile(path + "/data.unity3d");

            TextAsset[] s = a.LoadAllAssets<TextAsset>();

            for (int i = 0, j = s.Length; i < j; i++)
            {

                byte[] byteArray;
                if (s[i].name.IndexOf("_pb") != -1)
                {
                    byteArray = s[i].bytes;
                }
                else
                {
                    byteArray =  Encoding.UTF8.GetBytes(s[i].text);
                }
 
                BELMEZA.ResManager.CreateAssetbundleFile(
                    Application.persistentDataPath + "/" + BELMEZA.ResManager.GetPlatformFolder() + "/myLua/lua/data/tables/",
                    s[i].name + ".lua", byteArray,
                    byteArray.Length);
                StartCoroutine(SetScrollValue(i, s.Length));
                yield return new WaitForEndOfFrame();
            }
            a.Unload(false);
            // cur goes from 1 to 2, and nestLoad starts LoadMyLua.
            cur++;
            nestLoad();
        }
        else
        {
            cur++;
            StartCoroutine(SetTweenScrollValue());
        }
    }

    //加载mylua.unity3d
    IEnumerator LoadMyLua()
    {
        //如果mylua有更新
        if (UpdateMylua == "true")
        {
           
            // Step 3. It extracts mylua.unity3d the same way LoadLua extracts the lua bundle, with
            // protocol files handled separately.
            string path = BELMEZA.ResManager.getResPath() + "/myLua";
            AssetBundle a = AssetBundle.LoadFromFile(path + "/mylua.unity3d");
            FileStream fs = new FileStream(BELMEZA.ResManager.LOCAL_RES_URL + BELMEZA.ResManager.MYLUA_FILE_LIST, FileMode.Open);
            BinaryReader br = new BinaryReader(fs);
            byte[] bt = br.ReadBytes((int)fs.Length);
            fs.Close();
            string str = Encoding.Default.GetString(bt);
            string[] info = str.Split('\n');
            string[] ss = a.GetAllAssetNames();

            for (int i = 0, j = ss.Length; i < j; i++)
            {
                string[] aa = Regex.Split(ss[i], "/", RegexOptions.IgnoreCase);

                TextAsset t = a.LoadAsset(aa[aa.Length - 1], typeof(TextAsset)) as TextAsset;
              
                    byte[] byteArray;
                    // "_pb" assets are written as raw bytes, with "_pb" replaced by ".pb". Names
                    // containing "Cmd" go to protocol/request and names containing "Result" go to
                    // protocol/response, so "LoginCmd_pb" becomes request/LoginCmd.pb. A "_pb"
                    // asset with neither word is not written.
                    if (t.name.IndexOf("_pb") != -1)
                    {
                        byteArray = t.bytes;
                        if (t.name.IndexOf("Cmd") != -1)
                        {
                            BELMEZA.ResManager.CreateAssetbundleFile(
                          Application.persistentDataPath + "/" + BELMEZA.ResManager.GetPlatformFolder()+"/myLua/lua/mlua/protocol/request/",
                          t.name.Replace("_pb", ".pb"), byteArray,
                          byteArray.Length);

                        }
                        else if (t.name.IndexOf("Result") != -1)
                        {

                            BELMEZA.ResManager.CreateAssetbundleFile(
                         Application.persistentDataPath + "/" + BELMEZA.ResManager.GetPlatformFolder() + "/myLua/lua/mlua/protocol/response/",
                         t.name.Replace("_pb", ".pb"), byteArray,
                         byteArray.Length);
                        }
                    }
                    else
                    {
                        byteArray = Encoding.Default.GetBytes(t.text);
                        // Other assets are matched against the mylua file list after stripping the
                        // "assets/dw/mylua" prefix and ".bytes", and turning ".txt" into ".lua".
                        // Unmatched ones are skipped, as in LoadLua.
                        ss[i] = ss[i].Replace("assets/dw/mylua", string.Empty).Replace(".bytes", string.Empty).Replace(".txt", ".lua");
                        int id = Array.FindIndex(info, tt => tt.IndexOf(ss[i], StringComparison.CurrentCultureIgnoreCase) >= 0);
                        if (id == -1)
                        {
                            continue;
                        }
                        ss[i] = info[id];
                        aa = ss[i].Split('/');
                        BELMEZA.ResManager.CreateAssetbundleFile(
                            Application.persistentDataPath + "/" + BELMEZA.ResManager.GetPlatformFolder() + "/myLua/lua/" +
                            ss[i].Replace(aa[aa.Length - 1], string.Empty) + "/", aa[aa.Length - 1], byteArray,
                            byteArray.Length);
                    }
                
                StartCoroutine(SetScrollValue(i, ss.Length));
                yield return new WaitForEndOfFrame();
            }
            a.Unload(false);
            // cur goes from 2 to 3, so nestLoad moves on to LoadLua2.
            cur++;
            nestLoad();
            
        }
        else //如果mylua没有更新
        {
            cur++;
            StartCoroutine(SetTweenScrollValue());
        }
    }

    //进度条平滑加载（有AssetBundle没有更新时调用）
    private IEnumerator SetTweenScrollValue()
    {
        // Used when a step has nothing to extract. With cur = 1 the label reads "1/3" and the bar
        // tweens to (int)(1/3f*100) = 33 before nestLoad advances.
        _mainView.GetChild("txt").text = "正在解压配置文件" + cur + "/" + total;
        p.TweenValue((int)(cur / total * 100), 0.25f);
        yield return new WaitForSeconds(0.25f);
        nestLoad();
    }

    private IEnumerator SetScrollValue(int index, int len)
    {
        Debug.Log(cur);
        Debug.Log(0.33f*cur + index*0.33f/len);
        // Progress is a third per finished step plus a share of the current one. With cur = 1 and
        // file 5 of 10 this gives (0.33 + 0.165)*100 = 49. The label shows cur + 1 as the step in
        // progress.
        p.value = (int) ((0.33f*cur + index*0.33f/len)*100);
        _mainView.GetChild("txt").text = "正在解压配置文件" + (cur + 1) + "/" + total;
        Debug.Log("正在解压配置文件"+p.value);
        yield return new WaitForEndOfFrame();
    }

    private void nestLoad()
    {
        // Dispatches on the number of finished steps; any value other than 1, 2 or 3 does nothing.
        switch (cur)
        {
            case 1:
                StartCoroutine(LoadExcel());
                break;
            case 2:
                StartCoroutine(LoadMyLua());
                break;
            case 3:
                LoadLua2();
                break;

        }
    }

    private void LoadLua2()
    {
        // The order matters: the facade and GameManager must be started before LuaManager is
        // fetched, and LoginMain.lua must be run before its functions can be looked up.
        gameObject.AddComponent<OnApplication>();
        Controller c1 = _mainView.GetController("login");
        c1.selectedIndex = 0;
        AppFacade.Instance.StartUp();  //启动游戏

        AppFacade.Instance.GetManager<GameManager>("GameManager").OnInitialize();

        lm = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
        lm.lua.DoFile("mlua/view/LoginMain.lua");
        LuaFunction l2 = lm.lua.GetFunction("LoginMain.InitUIUrl", true);      //调用Lua方法
        IAPBootstrap iapclient = gameObject.GetComponent<IAPBootstrap>();
        // Gives Lua the platform folder and this GameObject's IAPBootstrap component, which is
        // null if the component is not attached.
        l2.Call(BELMEZA.ResManager.GetPlatformFolder(), iapclient);

        LuaFunction l = lm.lua.GetFunction("LoginMain.InitUI", true);

        // The Sound package is registered only once, before the Lua UI and the music
        // initialisation run.
        if (UIPackage.GetByName("Sound") == null)
        {
            AssetBundle a = AssetBundle.LoadFromFile(uiPath + "sound_des.unity3d");
            AssetBundle b = AssetBundle.LoadFromFile(uiPath + "sound_res.unity3d");
            UIPackage.AddPackage(a, b);
        }
        // The notice is shown at most once a day. If the stored date string equals today's short
        // date in the current culture format, an empty message is passed instead.
        string noticeday = DateTime.Now.ToShortDateString();
        if (noticeday == noticeTime)
        {
            noticeMsg = string.Empty;
        }
        Debug.Log(noticeday);
        Debug.Log(noticeTime);
        l.Call(_mainView, noticeMsg);
        Debug.Log("11111111111111");

		LuaFunction m =lm.lua.GetFunction("DeviceManager.initMusic", true);
        m.Call();
        Debug.Log("2222222222222222");
        //ios点击设置信息
        string[] list = IOSCall.GetSetInfo();
        Debug.Log("333333333333333333");
        // Native settings must come as exactly four strings: three booleans and an integer.
        // bool.Parse and int.Parse throw on other text. Any other shape calls
        // DeviceManager.SetInfo with no arguments.
        if (list != null && list.Length == 4)
        {
            Debug.Log("44444444444444");
            bool b1 = bool.Parse(list[0]);
            bool b2 = bool.Parse(list[1]);
            bool b3 = bool.Parse(list[2]);
            int n1 = int.Parse(list[3]);
            LuaFunction n = lm.lua.GetFunction("DeviceManager.SetInfo", true);
            n.Call(b1, b2, b3, n1);
        }
        else
        {
            Debug.Log("5555555555555");
            LuaFunction n = lm.lua.GetFunction("DeviceManager.SetInfo", true);
            n.Call();
        }

        // Only from this point does Escape in Update open the quit confirmation.
        isInitCheckQuit = true;
    }

    #region 公共

    /// <summary>
    /// Holds the text summary of the last pay or login result written by PayResult and LoginResult.
    /// </summary>
    private string str;

    public static bool bLogined;

    public SFOnlineUser user;

    public static void AlipayCallBack(string msg)
    {
    }

    //设置玩家信息到SDK,在进入游戏和角色出生改变时调用
    public static void setDataBySDK(SFJSONObject gameinfo)
    {
        // Passes the game info as a JSON string under the key "gameinfo" to SDKCode.setData,
        // together with the raw current Android activity.
        SDKCode.setData(AndroidCall.currentActivity.GetRawObject(), "gameinfo", gameinfo.ToString());
    }

    void LoginMainPrint(string str)
    {
        DebugLog.Print(str);
    }

    void SendVoiceWords(string words)
    {
		// Passes recognised voice text straight to the Lua function Util.GetSoundWords.
		Debug.Log(words);
		LuaManager lm = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
		LuaFunction l2 = lm.lua.GetFunction("Util.GetSoundWords", true);      //调用Lua方法
		l2.Call(words);
    }
    void AndroidWXcall(string code)//获取微信code
    {
        // Only the "weixin" channel exchanges the code for an access token, using the app id and
        // secret from AndroidCall; the "qq" branch does nothing.
        Debug.Log(code);
        if(AndroidCall.channelID == "weixin")
        {
            StartCoroutine(GetAndroidWXToken(
                    "https://api.weixin.qq.com/sns/oauth2/access_token?appid=" + AndroidCall.WechatAppId + "&secret=" + AndroidCall.WechatSecret + "&code=" + code + "&grant_type=authorization_code"));
        }
        else if (AndroidCall.channelID == "qq")
        {
            
        }
        
    }

    IEnumerator GetAndroidWXToken(string url)
    {
        // The reply is parsed before the try, so only the key lookups are guarded. A missing
        // access_token, openid or refresh_token ends the chain without reaching the user-info
        // request.
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            
        }
        if (www.isDone)
        {
            
            JsonData jd = JsonMapper.ToObject(www.text);
            string token = string.Empty;
            string openid = string.Empty;
            string refid = string.Empty;
            try
            {
                token = jd["access_token"].ToString();
                openid = jd["openid"].ToString();
                refid = jd["refresh_token"].ToString();
                AndroidWXcall(token, openid, refid);
            }
            catch
            {

            }

        }
    }
    void AndroidWXcall(string token, string openid, string refid)//获取微信用户信息
    {
        // Logs the user-info URL with the token masked, then requests it only on the "weixin"
        // channel.
        Debug.Log("https://api.weixin.qq.com/sns/userinfo?access_token=***&openid=" + openid);
        if (AndroidCall.channelID == "weixin")
        {
            StartCoroutine(GetAndroidNickName(
                "https://api.weixin.qq.com/sns/userinfo?access_token=" + token + "&openid=" + openid, token, openid, refid));
        }
        else if(AndroidCall.channelID == "qq")
        {
            
        }

    }
    IEnumerator GetAndroidNickName(string url, string token, string openid, string refid)
    {

        // The error branch is empty, so Lua's LoginMain.InitIOSSDKData receives token, openid, the
        // raw response text and the refresh token even when the request failed.
        WWW www = new WWW(url);
        yield return www;

        if (www.error != null)
        {
            
        }
        if (www.isDone)
        {
           
            LuaManager lm = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
            LuaFunction l2 = lm.lua.GetFunction("LoginMain.InitIOSSDKData", true);      //调用Lua方法
            l2.Call(token, openid, www.text, refid);
        }

    }

    //ios安卓调用QQ微信进行授权
    void IOSQQWXcall(string data)
    {
        // data is expected as "token|openid|refreshToken". Fewer than two parts throws an index
        // error, and the weixin branch also needs the third part. refID keeps the refresh token
        // for GetWXNickName.
        refID = string.Empty;
        //传过来的数据要进行拆分
        string[] line = data.Split(new char[1] { '|' });
        Debug.Log("https://api.weixin.qq.com/sns/userinfo?access_token=***&openid=" + line[1]);
        Debug.Log("https://graph.qq.com/user/get_simple_userinfo?access_token=***&oauth_consumer_key=YOUR_QQ_APP_ID&openid=" + line[1] + "&format=json");
        // Any channel id other than "weixin" takes the QQ user-info request.
        if (IOSCall.channelId == "weixin")
        {
            refID = line[2];
            StartCoroutine(
                GetWXNickName(
                    "https://api.weixin.qq.com/sns/userinfo?access_token=" + line[0] + "&openid=" + line[1],
                    line));
        }
        else
        {
            StartCoroutine(
                GetQQNickName(
                    "https://graph.qq.com/user/get_simple_userinfo?access_token=" + line[0] + "&oauth_consumer_key=YOUR_QQ_APP_ID&openid=" + line[1] +"&format=json",
                    line));
        }
        

    }
    IEnumerator GetWXNickName(string url, string[] line)
    {

        WWW www = new WWW(url);
        yield return www;

        if (www.error != null)
        {
            
        }

        if (www.isDone)
        {
            SFJSONObject sfjson = new SFJSONObject(www.text);
            LuaManager lm = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
            LuaFunction l2 = lm.lua.GetFunction("LoginMain.InitIOSSDKData", true);      //调用Lua方法
            // Passes token, openid, the raw profile text and the stored refresh token to Lua;
            // GetQQNickName makes the same call without the refresh token.
            l2.Call(line[0], line[1], www.text, refID);
           
           
        }

    }
    IEnumerator GetQQNickName(string url, string[] line)
    {

        WWW www = new WWW(url);
        yield return www;

        if (www.error != null)
        {
            
        }

        if (www.isDone)
        {
            SFJSONObject sfjson = new SFJSONObject(www.text);
            LuaManager lm = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
            LuaFunction l2 = lm.lua.GetFunction("LoginMain.InitIOSSDKData", true);      //调用Lua方法
            l2.Call(line[0], line[1], www.text);
           

        }

    }

    /// <summary>
    /// 支付结果
    /// </summary>
    /// <param name="result"></param>
    void PayResult(string result)
    {
        UnityEngine.Debug.Log("------------PayResult=" + result);
        // The SDK reply carries "result" and "data". Codes "0", "1" and "2" become success,
        // failure and order-number messages in str; any other code leaves str unchanged.
        SFJSONObject pay = new SFJSONObject(result);
        string rslt = (string) pay.get("result");
        string data = (string) pay.get("data");
        if ("0".Equals(rslt))
        {
            str = "pay result = pay success " + data;
        }
        else if ("1".Equals(rslt))
        {
            str = "pay result = pay failure" + data;
        }
        else if ("2".Equals(rslt))
        {
            str = "pay result = pay order No" + data;
        }
    }

    /// <summary>
    /// 游戏退出结果
    /// </summary>
    /// <param name="result"></param>
    void ExitResult(string result)
    {
        UnityEngine.Debug.Log("------------ExitResult=" + result);


        // Result "1" quits the app. Result "0" quits only when data is "true" and leaves the game
        // running when it is "false".
        SFJSONObject exit = new SFJSONObject(result);
        string rslt = (string) exit.get("result");
        string data = (string) exit.get("data");
        if ("0".Equals(rslt))
        {
            if (data.Equals("true"))
            {
				
                //退出游戏
                Application.Quit();
            }
            else if (data.Equals("false"))
            {
                //关闭退出提示框
            }
        }
        else if ("1".Equals(rslt))
        {
            //退出游戏
            Application.Quit();
        }
    }

    /// <summary>
    /// 登陆SDK结果
    /// 1:登录成功，2:登陆失败，0 其他状态（注销结束）
    /// </summary>
    /// <param name="result"></param>
    void LoginResult(string result)
    {
        UnityEngine.Debug.Log("------------loginResult=" + result);


        // Result "0" is a logout and clears user. Result "2" records a failure. Result "1" builds
        // the user from userinfo and forwards channel id, channel user id, name and token to Lua.
        SFJSONObject login = new SFJSONObject(result);
        string rslt = (string) login.get("result");
        string data = (string) login.get("customParams");
        string channelUserId = "";
        string UserName = "";
        if ("0".Equals(rslt))
        {
            str = "login result = logout" + data;
            user = null;
        }

        else if ("1".Equals(rslt))
        {
            SFJSONObject userinfo = (SFJSONObject) login.get("userinfo");
            if (userinfo != null)
            {
                // Int64.Parse throws if the SDK's id is missing or not numeric, which stops the
                // rest of this handler.
                long id = Int64.Parse((string) userinfo.get("id"));
                string channelId = (string) userinfo.get("channelid");
                channelUserId = (string) userinfo.get("channeluserid");
                UserName = (string) userinfo.get("username");
                string token = (string) userinfo.get("token");
                string productcode = (string) userinfo.get("productcode");
                user = new SFOnlineUser(id, channelId, channelUserId, UserName, token, productcode);
                UnityEngine.Debug.Log("## id:" + id + " channelId:" + channelId + " ChannelUserId:" + channelUserId +
                                      " UserName:" + UserName + " ProductCode:" + productcode);
                LuaManager lm = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
                LuaFunction l = lm.lua.GetFunction("LoginMain.InitPlayerSDKData", true);      //调用Lua方法
				l.Call(channelId, channelUserId, UserName,token);
            }
            str = "login result = login success" + data;
            // Runs even when userinfo was null, in which case the empty id and name strings are
            // passed.
            LoginCheck(channelUserId, UserName);
        }
        else if ("2".Equals(rslt))
        {
            str = "login result = login failed" + data;
        }
    }

    void LoginCheck(string channelUserId, string UserName)
    {
        string url = null;

        UnityEngine.Debug.Log("LoginCheck url:" + url);
        if (url == null)
        {
            return;
        }
        string result = string.Empty;

        UnityEngine.Debug.Log("LoginCheck result:" + result);
        if (result != null && result == "SUCCESS")
        {
            bLogined = true;
            AndroidCall.SetRoleDataBySDK(channelUserId, UserName);
            SFJSONObject gameinfo2 = new SFJSONObject();
            gameinfo2.put("roleId", channelUserId);
            gameinfo2.put("roleName", UserName);
            gameinfo2.put("roleLevel", "100");
            gameinfo2.put("zoneId", "1");
            gameinfo2.put("zoneName", "一区");
            setDataBySDK(gameinfo2);
        }
        else
        {
            bLogined = false;
        }
    }

    #endregion
    void IOSTrace(string data)
    {
    }
    /// <summary>
    /// 获取真实IP,如果传入的IP不正确,则返回IP.如果传入的IP是域名,则返回域名真实的IPv4或者IPv6地址.
    /// </summary>
    /// <param name="host">域名或者 IP 地址 </param>
    /// <returns>真实的 IP 地址或者域名的真实IP地址 </returns>
    public string[] getRealURL(string host)
    {
        string newServerIp = string.Empty;
        string[] newIpType = new string[2];
        AddressFamily newAddressFamily = AddressFamily.InterNetwork;
        // Resolves host through NetClient2 with the fixed port "6061". An IPv6 result is wrapped
        // in brackets for use inside a URL, so "::1" becomes "[::1]". Element 1 is "true" or
        // "false" for IPv6.
        NetClient2.instance.getIPType(host, "6061", out newServerIp, out newAddressFamily);
        if (newAddressFamily == AddressFamily.InterNetworkV6)
        {
            newIpType[0] = "[" + newServerIp + "]";
            newIpType[1] = "true";
        }
        else
        {
            newIpType[0] = newServerIp;
            newIpType[1] = "false";
        }
        return newIpType;
    }
    public string[] getRealSoket(string host)
    {
        string newServerIp = string.Empty;
        string[] newIpType = new string[2];
        AddressFamily newAddressFamily = AddressFamily.InterNetwork;
        NetClient2.instance.getIPType(host, "6061", out newServerIp, out newAddressFamily);
        // Same resolution as getRealURL, but the address is left without brackets, which is the
        // form a socket connect takes.
        newIpType[0] = newServerIp;
        if (newAddressFamily == AddressFamily.InterNetworkV6)
        {
            newIpType[1] = "true";
        }
        else
        {
            newIpType[1] = "false";
        }
        return newIpType;
    }

    private IEnumerator GetLocalVersion()
    {
        string plat = BELMEZA.ResManager.GetPlatformFolder();
        // On Android and iOS the file is read through WWW, because StreamingAssets may sit inside
        // the app package there. Other platforms read it directly from disk.
        string path = Application.streamingAssetsPath + "/" + BELMEZA.ResManager.GetPlatformFolder() +
                     "/versionNo/gameVersion.txt";
        if (plat == "Android" || plat == "IOS")
        {
            WWW www = new WWW(path);
            yield return www;
            if (www.isDone)
            {
                // The version is the second "|" field, so "abc|1.2" sets gameVersion to "1.2". A
                // line without "|" throws an index error.
                string[] infos = Encoding.Default.GetString(www.bytes).Split('|');
                gameVersion = infos[1];
            }
        }
        else
        {
            StreamReader streamReader;
            streamReader = new StreamReader(path, Encoding.Default);
            // Only the first line of the file is read on this path.
            string[] infos = streamReader.ReadLine().Split('|');
            streamReader.Close();
            gameVersion = infos[1];
        }
    }

    public void HttpAllGet(string ip, string url, LuaFunction callBack)
    {
        // The Lua callback receives the raw response body, and only when it is not empty; an empty
        // or failed response produces no callback.
        StartCoroutine(HttpAllGetFun(ip, url, callBack));
    }

    private IEnumerator HttpAllGetFun(string ip, string url, LuaFunction callBack)
    {
        string[] result = getRealURL(ip);
        if (result[1] == "true")
        {
            //是ipv6
            string ip2 = result[0];
        }
        Debug.Log("----------------------" + url);
        WWW www = new WWW(url);
        yield return www;

        if (www.error != null)
        {
        }

        // The body is passed on unchanged, with no parsing.
        if (www.isDone && !string.IsNullOrEmpty(www.text))
        {
            Debug.Log(www.text);
            callBack.Call(www.text);
        }
    }

    public void HttpGet(string ip, string url, LuaFunction callBack)
    {
        StartCoroutine(HttpGetFun(ip, url, callBack));
    }

    private IEnumerator HttpGetFun(string ip, string url, LuaFunction callBack)
    {
        string[] result = getRealURL(ip);
        if (result[1] == "true")
        {
            //是ipv6
            string ip2 = result[0];
        }
        Debug.Log("----------------------" + url);
        WWW www = new WWW(url);
        yield return www;

        if (www.error != null)
        {
        }

        // Expects JSON with a "serverlist" array. Only the first entry is used: it is split on
        // commas, and fields 2 and 3 go to the callback, so "w,x,y,z" calls back with y and z. An
        // empty list or an entry with fewer than four fields throws.
        if (www.isDone && !string.IsNullOrEmpty(www.text))
        {
            Debug.Log(www.text);
            var jd = JsonMapper.ToObject(www.text);

            int len = jd["serverlist"].Count;
            string[] list = new string[len];
            for (int i = 0; i < len; i++)
            {
                list[i] = jd["serverlist"][i].ToString();
            }
            //serverlist 里面的取第一条数据
            string[] info = list[0].Split(',');
            Debug.Log(info[2]);
            Debug.Log(info[3]);
            callBack.Call(info[2], info[3]);
        }
    }

    public void ShareResult(string errorCode)
    {
        // Forwards the share error code unchanged to the Lua function LoginMain.ShareResult.
        LuaUtil.LuaCall("LoginMain.ShareResult", new object[] { errorCode });
    }
}

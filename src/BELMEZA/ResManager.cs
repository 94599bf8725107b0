/*
 * Prepares game resources at startup and keeps them in sync with a server copy. On a first run, or
 * when the bundled game version changes, it copies the packaged files from streaming assets into
 * persistent storage. It then compares the local version.txt with the server's and, if they
 * differ, downloads every file whose entry in resVerList.txt differs. Control runs initRes →
 * checkNewPack → moveFile or HotUpdate → LoadServerFile → DownLoadRes. DownLoadRes re-enters
 * itself after each download until NeedDownFiles is empty, then calls finishFun. A separate chain,
 * initLoginUI → OnLoadLoginSource, copies the two login UI bundles and passes their paths to a
 * callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using FairyGUI;
using System.Net;
using BELMEZA;

namespace BELMEZA
{
	public class ResManager : MonoBehaviour
	{
		public	static readonly string VERSION_FILE = "version.txt";
		public	static readonly string VERSION_FILE_LIST = "resVerList.txt";
		public	static readonly string LUA_FILE_LIST = "uluaList.txt";
		public	static readonly string MYLUA_FILE_LIST = "myluaList.txt";
		/// <summary>
		/// Built once during static initialisation from getResPath, so in the editor it points into
		/// streaming assets and on devices into persistent data.
		/// </summary>
		public static readonly string LOCAL_RES_URL = getResPath() + "/versionNo/";
		/// <summary>
		/// Base for every download; the platform folder and a relative path starting with "/" are
		/// appended to it.
		/// </summary>
		public static string SERVER_RES_URL = "http://www.resources.example:8080/download/FishSvrRes/";
		public static readonly string LOCAL_RES_PATH = Application.persistentDataPath + "/";

		/// <summary>
		/// Both map a relative file path to its version string, as parsed from a resVerList text by
		/// ParseVersionFile.
		/// </summary>
		private Dictionary<string, string> LocalResVersion;
		private Dictionary<string, string> ServerResVersion;
		/// <summary>
		/// Queue of relative paths still to fetch; DownLoadRes takes from the front, so files
		/// arrive in the order CompareVersion added them.
		/// </summary>
		private List<string> NeedDownFiles;
		private bool NeedUpdateLocalVersionFile;
		public  bool loadComplete=false;

		/// <summary>
		/// svrVer is the raw server version.txt text, written over the local copy only after the
		/// last download; sList and lList are the server and local list texts, and lList is
		/// rewritten after every download.
		/// </summary>
		string svrVer,sList,lList;

		/// <summary>
		/// Queue size when downloading starts; progress is shown as (downLoadCount - remaining) /
		/// downLoadCount.
		/// </summary>
		private int downLoadCount;

		/// <summary>
		/// These three stay null unless a first-run extraction or a matching bundle download sets
		/// them to "true", and they are passed as-is to finishFun.
		/// </summary>
		private string hasUpdateUlua;
		private string hasUpdateExcel;
		private string hasUpdateMylua;

		/// <summary>
		/// Lines of the bundled resVerList.txt, filled by moveFile and then read to copy each
		/// listed file.
		/// </summary>
		private string[] info;

		public static bool  debugModle =false;
		public  static ResManager getIns {
			get{
				return _instance;
			}
		}
		public static void setIns(ResManager ins){
			_instance = ins;
		}
		private static ResManager _instance;
		public BaseWindow _checkHotUpdate;



		private delegate void HandleFinishDownload (WWW www);

		///登录加载ui
		bool m_isLoadLoginSource = false;
		string path1;
		string path2;
		LoginMain.BeginLoadLua callFun;
		/// <summary>
		/// callFun is invoked by OnLoadLoginSource with path1 and path2, so Awake must have run
		/// before this is called.
		/// </summary>
		public void initLoginUI(LoginMain.BeginLoadLua finishFun)
		{
			
			callFun = finishFun;
			StartCoroutine (OnLoadLoginSource ());
		}
		private void Awake()
		{
			// These come from getResPath, so they point into streaming assets in the editor and
			// into persistent data elsewhere.
			path1 = getResPath() + "/ui/loginui_res.unity3d";
			path2 = getResPath() + "/ui/loginui_des.unity3d";


		}

		GTextField txt;
		GProgressBar scroll;

		LoginMain.BeginLoadLua finishFun;
		/// <summary>
		/// In the editor, all updating is skipped and the callback hears that nothing changed;
		/// elsewhere, the widgets passed in are stored because every later step writes progress
		/// into them.
		/// </summary>
		public void initRes(LoginMain.BeginLoadLua _finishFun,	GTextField _txt,GProgressBar _scroll){
			if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor){
				Debug.Log ("编辑器模式 不更新远程代码");
				_finishFun.Invoke("false","false","false");
				return;
			}
			txt = _txt;
			scroll = _scroll;
			finishFun = _finishFun;
			scroll.value = 0;
			StartCoroutine (checkNewPack ());
		}

		/// <summary>
		/// finish.txt marks a completed extraction. It is deleted when gameVersion.txt is missing
		/// or its second '|' field differs from InitData.version. For example, "x|1.2" against
		/// "1.3" deletes it, and that forces moveFile to run.
		/// </summary>
		IEnumerator checkNewPack (){
			string gameVersion = Application.persistentDataPath + "/" + GetPlatformFolder () + "/versionNo/gameVersion.txt";
			string finishTxt = Application.persistentDataPath + "/" + GetPlatformFolder () + "/versionNo/finish.txt";

			if(!File.Exists(gameVersion)){
				if(File.Exists(finishTxt)){
					File.Delete (finishTxt);
				}
			}else{
				FileStream fs = new FileStream (gameVersion, FileMode.Open);
				BinaryReader br = new BinaryReader (fs);
				byte[] bt = br.ReadBytes ((int)fs.Length);
				fs.Close ();
				string str = Encoding.Default.GetString (bt);
				// gameVersion.txt needs at least one '|', or info[1] throws.
				string[] info = str.Split ('|');
				string version = info [1];

				if (version != InitData.version && File.Exists(finishTxt)) {
					File.Delete (finishTxt);
				}
			}

			if (!File.Exists (finishTxt)) {
				Debug.Log ("第一次加载游戏，正在解压文件");
				txt.text = "第一次加载游戏，正在解压文件";
				// After a fresh extraction, all three content groups are reported as updated, so
				// the caller reloads them.
				hasUpdateUlua = "true";
				hasUpdateExcel = "true";
				hasUpdateMylua = "true";
				StartCoroutine (moveFile ());
			}else{
				HotUpdate ();
			}
			yield return	new WaitForEndOfFrame ();
		}
		/// <summary>
		/// Runs alongside the version download started in HotUpdate. Splitting
		/// ".../Android/versionNo/uluaList.txt" on "Android" yields "/versionNo/uluaList.txt". That
		/// relative part builds both the server URL and the persistent target. A failed download is
		/// skipped without a message.
		/// </summary>
		IEnumerator LoadLuaList(){
			
			string[] moveFiles = new string[2]{
				Application.streamingAssetsPath + "/" + GetPlatformFolder () + "/versionNo/" + LUA_FILE_LIST,
				Application.streamingAssetsPath + "/" + GetPlatformFolder () + "/versionNo/" + MYLUA_FILE_LIST

			};
			string inputFile = SERVER_RES_URL + GetPlatformFolder ();
			int	cur = 0;
			foreach (string moveFile in moveFiles) {
				string[] resultString = Regex.Split (moveFile, GetPlatformFolder ());
				string outFile = Application.persistentDataPath + "/" + GetPlatformFolder () + "/" + resultString[1];
				Debug.Log("加载远程LUALIST");
				Debug.Log(inputFile + resultString[1]);
				// The random query value makes each request URL distinct, so an HTTP cache cannot
				// return an older copy.
				WWW www = new WWW (inputFile + resultString [1]+"?ver="+UnityEngine.Random.value * 10000000);
				yield return	www ;
				if (www.error == null) {
					Directory.CreateDirectory (outFile.Substring (0, outFile.LastIndexOf ("/")));
					File.WriteAllBytes (outFile, www.bytes);
					cur++;
					// With two files, progress reads 50 after the first success and 100 after the
					// second.
					scroll.value = (int)(cur/2f*100);
					yield return	new WaitForEndOfFrame ();
				}
			}


		}
		IEnumerator moveFile(){
			string[] moveFiles = new string[5]{
				Application.streamingAssetsPath + "/" + GetPlatformFolder () + "/versionNo/" + VERSION_FILE,
				Application.streamingAssetsPath + "/" + GetPlatformFolder () + "/versionNo/" + VERSION_FILE_LIST,
				Application.streamingAssetsPath + "/" + GetPlatformFolder () + "/versionNo/" + LUA_FILE_LIST,
				Application.streamingAssetsPath + "/" + GetPlatformFolder () + "/versionNo/" + MYLUA_FILE_LIST,
				Application.streamingAssetsPath + "/" + GetPlatformFolder () + "/versionNo/" + "gameVersion.txt"
			};
			float infoLen = 0;
			foreach (string moveFile in moveFiles) {
				string[] resultString = Regex.Split (moveFile, GetPlatformFolder ());
				string outFile = Application.persistentDataPath + "/" + GetPlatformFolder () + "/" + resultString[1];

				Debug.Log(outFile);
				if(Application.platform == RuntimePlatform.Android) {
					WWW www = new WWW (moveFile);
					yield return	www ;
					if (www.isDone) {
						Directory.CreateDirectory (outFile.Substring (0, outFile.LastIndexOf ("/")));
						File.WriteAllBytes (outFile, www.bytes);
						if (moveFile == moveFiles [1]) {
							string str = Encoding.Default.GetString (www.bytes);
							info = str.Split ('\n');
							infoLen = info.Length;
						}
					}
					yield return 0;
				} else {
					if (File.Exists (outFile)) {
						File.Delete (outFile);
					} else {
						Directory.CreateDirectory (outFile.Substring (0, outFile.LastIndexOf ("/")));
					}
					File.Copy (moveFile, outFile, true);
					if (moveFile == moveFiles [1]) {
						FileStream fs = new FileStream (outFile, FileMode.Open);
						BinaryReader br = new BinaryReader (fs);
						byte[] bt = br.ReadBytes ((int)fs.Length);
						fs.Close ();
						string str = Encoding.Default.GetString (bt);
						info = str.Split ('\n');
						infoLen = info.Length;
					}
				}
			
				yield return	new WaitForEndOfFrame ();
			}
			// Each line is "path|version", with a path starting with "/". Lines without exactly
			// one '|', such as an empty last line, are skipped. Progress moves only on Android, as
			// i / infoLen * 100.
			for(int i=0;i<infoLen;i++){

				string[] resultString = info [i].Split ('|');
				if (resultString.Length == 2) {
					string inputFile = resultString [0];
					string outFile = Application.persistentDataPath + resultString [0];

					if (Application.platform == RuntimePlatform.Android) {
						// The leading "/" is removed before the path goes to
						// AndroidCall.copyAndroidFile.
						inputFile = inputFile.Substring (1);
						scroll.value = (int)((i / infoLen) * 100);
						Debug.Log (scroll.value);
						AndroidCall.copyAndroidFile (inputFile, outFile);
					} else {
						inputFile = Application.streamingAssetsPath + resultString [0];
						if (File.Exists (outFile)) {
							File.Delete (outFile);
						} else {
							Directory.CreateDirectory (outFile.Substring (0, outFile.LastIndexOf ("/")));
						}
						File.Copy (inputFile, outFile, true);
					}
				}
				yield return	new WaitForEndOfFrame ();
			}
			Debug.Log("xxxxxxxxxxxxxxxxxxxxxxxxxx");
			// HotUpdate only starts coroutines and returns, so the marker is written right after
			// the update begins. If the app stops before this point, the next start extracts
			// again.
			HotUpdate ();

			string finishFile = Application.persistentDataPath + "/" + GetPlatformFolder () + "/versionNo/finish.txt";
			if (!File.Exists (finishFile)) {
				FileStream fs = new FileStream (finishFile, FileMode.Create);
				fs.Close ();
			}
			yield return	new WaitForEndOfFrame ();

		}
		/// <summary>
		/// With debugModle set, the server is never contacted. Called from moveFile before
		/// finish.txt exists, it reports "true" three times; otherwise it reports "false".
		/// </summary>
		private void HotUpdate ()
		{
			if (debugModle) {
				string finishFile = Application.persistentDataPath + "/" + GetPlatformFolder () + "/versionNo/finish.txt";
				if (File.Exists (finishFile)) {
					finishFun.Invoke ("false", "false", "false");
				} else {
					finishFun.Invoke ("true", "true", "true");
				}
				return;
			}

			string verFile = getResPath() + "/versionNo/" + VERSION_FILE;

			LocalResVersion = new Dictionary<string, string> ();
			ServerResVersion = new Dictionary<string, string> ();
			NeedDownFiles = new List<string> ();


			Debug.Log ("开始加载配置");
			txt.text = "开始加载配置";

			FileStream fs = new FileStream (LOCAL_RES_URL + "/" + VERSION_FILE, FileMode.Open);
			BinaryReader br = new BinaryReader (fs);
			byte[] bt = br.ReadBytes ((int)fs.Length);
			fs.Close ();
			string str = Encoding.Default.GetString (bt);
			// The local version is the second '|' field of version.txt.
			string[] info = str.Split ('|');

			Debug.Log ("加载本地版本成功");
			txt.text = "加载本地版本成功";
            StartCoroutine(LoadLuaList());
			StartCoroutine (DownLoad (SERVER_RES_URL + GetPlatformFolder () + "/versionNo/" + VERSION_FILE+"?ver="+UnityEngine.Random.value * 10000000, (serverVersion) => {
				Debug.Log ("加载远程版本成功");
				txt.text = "加载远程版本成功";
				svrVer = serverVersion.text;
				// CR and LF are removed so "a|5\r\n" and "a|5" compare equal.
				string ver1 = info [1].Replace("\r", string.Empty).Replace("\n", string.Empty);
				string ver2 = svrVer.Split('|') [1].Replace("\r", string.Empty).Replace("\n", string.Empty);

				// When the versions match, NeedDownFiles is empty. DownLoadRes then goes straight
				// to writing svrVer and calling finishFun.
				if(ver1 != ver2){
					Debug.Log ("发现版本差异");
					txt.text = "发现版本差异";
					scroll.value = 0;
					fs = new FileStream (LOCAL_RES_URL + "/" + VERSION_FILE_LIST, FileMode.Open);
					br = new BinaryReader (fs);
					bt = br.ReadBytes ((int)fs.Length);
					fs.Close ();
					str = Encoding.Default.GetString (bt);
					Debug.Log ("加载本地文件列表成功");
					txt.text = "加载本地文件列表成功";
					lList = str;
					ParseVersionFile (str, LocalResVersion);

					StartCoroutine (LoadServerFile ());
				}else{
					Debug.Log ("无版本差异");
					txt.text = "无版本差异";
					DownLoadRes (finishFun,txt);
				}

			}));
		}

		/// <summary>
		/// Reached only on a version mismatch, after LocalResVersion has been filled from the local
		/// list.
		/// </summary>
		IEnumerator LoadServerFile()
		{
			yield return new WaitForSeconds (0.1F);
			StartCoroutine (DownLoad (SERVER_RES_URL + GetPlatformFolder () + "/versionNo/" + VERSION_FILE_LIST+"?ver="+UnityEngine.Random.value * 10000000, (serverVer) => {
				Debug.Log("加载远程文件列表成功");
				txt.text="加载远程文件列表成功";
				ParseVersionFile (serverVer.text, ServerResVersion);
				sList = serverVer.text;
				CompareVersion ();
				downLoadCount = NeedDownFiles.Count;
				Debug.Log(downLoadCount);

				// Outside iOS, each queued file is sized with a blocking HEAD request before any
				// download starts.
				if( GetPlatformFolder() != "IOS") {
					long size = 0;
					for(int i=0;i< NeedDownFiles.Count;i++){
						string url = SERVER_RES_URL + NeedDownFiles[i];
						long fileSize = GetRemoteHTTPFileSize(url);
						size += fileSize;
					}
					// Bytes are turned into megabytes with two truncated decimals. For example,
					// 15,728,640 × 100 = 1,572,864,000, shifted right by 20 gives 1500, and 1500 /
					// 100 = 15.00.
					float _size =  (size * 100 >> 20) / 100f;
					Debug.Log(_size+"M");
					// At 10 MB or more, downloading waits for the player's choice in
					// OnCheckHotUpdate.
					if(_size >= 10) {//当超出10M时需要返回弹窗提示
						OnCheckHotUpdate(_size);
					}else {
						// The bar starts at one file's share; with 4 files that is 25.
						scroll.TweenValue((int)((1.0f/downLoadCount) * 100), 0.2f);
						DownLoadRes (finishFun,txt);
					}
				}else {
					scroll.TweenValue((int)((1.0f/downLoadCount) * 100), 0.2f);
					DownLoadRes (finishFun,txt);
				}

			}));
		}



		/// <summary>
		/// Downloads one file at a time. Each success calls this method again, and an error ends
		/// the chain in DownLoad.
		/// </summary>
		private void DownLoadRes(LoginMain.BeginLoadLua finishFun,   GTextField txt)
		{




			if (NeedDownFiles.Count == 0) {

				loadComplete = true;
				ReplaceLocalRes (GetPlatformFolder () + "/versionNo/" + VERSION_FILE, Encoding.Default.GetBytes (svrVer));
				if (finishFun != null) {
					finishFun.Invoke(hasUpdateUlua,hasUpdateExcel,hasUpdateMylua);
				} 
				return;
			}
			string file = NeedDownFiles[0];
			file = file.Replace("\\","/");
			NeedDownFiles.RemoveAt(0);
			Debug.Log("版本差异文件：" + file + "...正在下载...");
			// The leading slash keeps "mylua.unity3d" from matching the ulua check. "data.unity3d"
			// has no slash, so it matches any name containing it.
			if(file .IndexOf("/lua.unity3d")!= -1) {
				hasUpdateUlua = "true";
			}

			if(file .IndexOf("data.unity3d")!= -1) {
				hasUpdateExcel = "true";
			}
			if(file .IndexOf("mylua.unity3d")!= -1) {
				hasUpdateMylua = "true";
			}
			StartCoroutine(DownLoad(SERVER_RES_URL + file + "?ver="+UnityEngine.Random.value * 10000000, (w) => {
				// The file is written before its list line is updated, and version.txt is only
				// replaced once the queue is empty. If the app is interrupted, the next
				// CompareVersion queues the remaining files again.
				ReplaceLocalRes(file, w.bytes);
				UpdateResVerList(file);

				txt.text = "正在下载"+(downLoadCount-NeedDownFiles.Count)+"/"+downLoadCount;
				scroll.TweenValue((int)((float)(downLoadCount-NeedDownFiles.Count)/(float)downLoadCount * 100), 0.2f);

				DownLoadRes(finishFun,txt);
			}));
		}

		/// <summary>
		/// In the editor, files are written under streaming assets instead of persistent data.
		/// </summary>
		private void ReplaceLocalRes(string fileName, byte[] data)
		{
			
			string baseFolder = LOCAL_RES_PATH;
			string filePath = LOCAL_RES_PATH + fileName;
			if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
				baseFolder = Application.streamingAssetsPath + "/";
				filePath = Application.streamingAssetsPath + "/" + fileName;
			}

			// A name that resolves outside the base folder, such as one containing "../", is
			// logged and not written.
			if (!IsInsideFolder (baseFolder, filePath)) {
				Debug.Log ("www error  =>   " + fileName);
				return;
			}

			if (!File.Exists (filePath.Substring (0, filePath.LastIndexOf ("/")))) {

				Directory.CreateDirectory (filePath.Substring (0, filePath.LastIndexOf ("/")));
			}
			FileStream stream = new FileStream(filePath, FileMode.OpenOrCreate);
			// Truncating first means a shorter new file leaves no bytes from the old one behind.
			stream.SetLength (0);
			stream.Write(data, 0, data.Length);
			stream.Flush();
			stream.Close ();
		}
		/// <summary>
		/// A separator is appended to the root so that "/data/res" does not count as containing
		/// "/data/resX/f". The comparison is ordinal, so case must match exactly.
		/// </summary>
		private static bool IsInsideFolder(string baseFolder, string filePath)
		{
			string root = Path.GetFullPath (baseFolder);
			if (!root.EndsWith (Path.DirectorySeparatorChar.ToString ()) && !root.EndsWith (Path.AltDirectorySeparatorChar.ToString ())) {
				root += Path.DirectorySeparatorChar;
			}
			string full = Path.GetFullPath (filePath);
			return full.StartsWith (root, StringComparison.Ordinal);
		}

		/// <summary>
		/// Copies the server line for fileName, from its first occurrence through "\n", into the
		/// local list. Any old local line for it is removed first. For example, sList
		/// "a.unity3d|7\n" with lList "a.unity3d|6\n" leaves lList as "a.unity3d|7\n". fileName
		/// must appear in sList. The list is saved as UTF-8.
		/// </summary>
		private void UpdateResVerList(string fileName)
		{

			// 末行可能没有换行符：补上，使每条都能整行取出、整行追加
			if (!sList.EndsWith ("\n")) {
				sList += "\n";
			}
			if (!lList.EndsWith ("\n")) {
				lList += "\n";
			}
			string updateLine = sList.Substring(sList.IndexOf(fileName), (sList.Substring(sList.IndexOf(fileName))).IndexOf("\n")+1);
			Debug.Log(fileName);
			Debug.Log(lList.IndexOf(fileName) != -1);
			if(lList.IndexOf(fileName) != -1){
				string oldLine = lList.Substring(lList.IndexOf(fileName), (lList.Substring(lList.IndexOf(fileName))).IndexOf("\n")+1);
				FileStream stream = new FileStream(LOCAL_RES_URL + "/" + VERSION_FILE_LIST, FileMode.OpenOrCreate);
				lList = lList.Replace(oldLine, string.Empty);
				lList += updateLine;

				byte[] data = Encoding.UTF8.GetBytes(lList);

				stream.SetLength (0); 
				stream.Write(data, 0, data.Length);
				stream.Flush();
				stream.Close ();
			}else{
				FileStream stream = new FileStream(LOCAL_RES_URL + "/" + VERSION_FILE_LIST, FileMode.Create);
				lList += updateLine;
				byte[] data = Encoding.UTF8.GetBytes(lList);
				stream.Write(data, 0, data.Length);
				stream.Flush();
				stream.Close ();
			}

		}

		/// <summary>
		/// Only a successful response reaches the callback. Any error goes to
		/// LoginMain.instance.OnInitHostFail, and the chain that started this download stops. The
		/// WWW is disposed after the callback returns, so the callback must read its data
		/// synchronously.
		/// </summary>
		private  IEnumerator DownLoad (string url, HandleFinishDownload finishFun)
		{
			
			WWW www = new WWW (url );

			yield return www;
			if (finishFun != null && www.error == null) {
				finishFun (www);
			} else {
				Debug.Log("finishFun  =   "+finishFun);
				Debug.Log("www error  =>   " + url);
				LoginMain.instance.OnInitHostFail ();
			}
			www.Dispose ();
		}



		/// <summary>
		/// Keys are kept from the first occurrence only, and a trailing "\r" stays in the value for
		/// CompareVersion to strip. Lines without exactly one '|' are ignored.
		/// </summary>
		private void ParseVersionFile (string content, Dictionary<string, string> dict)
		{
			if (content == null ||content.Length == 0) {
				return;
			}
			string[] lines = content.Split ('\n');
			foreach (string line in lines) {
				string[] keyValue = line.Split ('|');
				if (keyValue != null && keyValue.Length == 2 &&!dict.ContainsKey(keyValue[0])) {

					dict.Add (keyValue [0], keyValue [1]);
				}
				
			}

		}

		/// <summary>
		/// Queues every server key that is absent locally or has a different version. Keys found
		/// only locally are left alone. count covers only the absent keys.
		/// </summary>
		private void CompareVersion ()
		{
			int count = 0;
			foreach (var item in ServerResVersion) {
				string key = item.Key;
				string serverVer = item.Value.Replace("\r",string.Empty).Replace("\n", string.Empty);

				if (!LocalResVersion.ContainsKey (key)) {
					count++;
					NeedDownFiles.Add (key);
				} else {
					string localVer ;
					LocalResVersion.TryGetValue (key,out localVer);
					localVer = localVer.Replace("\r",string.Empty).Replace("\n", string.Empty);
					if (!serverVer.Equals (localVer)) {
						
						NeedDownFiles.Add (key);
					}
				}
			}
			Debug.Log ("共需要热更的文件数量: " + count);
			NeedUpdateLocalVersionFile = NeedDownFiles.Count > 0;
		}

		public static string  checkEditor(string path){
			if(Application.platform == RuntimePlatform.WindowsEditor) {
				return	path = "file://"+path;
			}
			return path;
		}

		/// <summary>
		/// Returns null on any platform not listed.
		/// </summary>
		public static string GetPlatformFolder() {
			switch (Application.platform) {
			case RuntimePlatform.Android:
				{return "Android"; }
			case RuntimePlatform.IPhonePlayer:
				{return "IOS"; }
			case RuntimePlatform.WindowsEditor:
				{return "Windows"; }
			case RuntimePlatform.OSXEditor:
				{return "OSX"; }
			case RuntimePlatform.WindowsPlayer:
				{return "WindowsPlayer"; }
			}
			return null;
		}


		/// <summary>
		/// Both bundles are copied when either is missing. The callback then receives path1 and
		/// path2 from Awake rather than outPut, plus an empty third argument.
		/// </summary>
		IEnumerator OnLoadLoginSource()
		{
			string[] outPut = new string[2];
			string checkPath1 = Application.persistentDataPath + "/" + GetPlatformFolder() + "/ui/loginui_res.unity3d";
			string checkPath2 = Application.persistentDataPath + "/" + GetPlatformFolder() + "/ui/loginui_des.unity3d";


			outPut[0] = checkPath1;
			outPut[1] = checkPath2;
			string[] loginFiles = new string[2]
			{
				Application.streamingAssetsPath + "/" + GetPlatformFolder() + "/ui/loginui_res.unity3d",
				Application.streamingAssetsPath + "/" + GetPlatformFolder() + "/ui/loginui_des.unity3d"
			};
			if(!File.Exists(checkPath1) || !File.Exists(checkPath2)) {
				for (int i = 0; i < 2; i++)
				{
					string outFile = outPut[i];
					if(Application.platform == RuntimePlatform.Android) {
						WWW www = new WWW (loginFiles[i]);
						yield return	www ;
						if (www.isDone) {
							Directory.CreateDirectory (outFile.Substring (0, outFile.LastIndexOf ("/")));
							File.WriteAllBytes (outFile, www.bytes);

						}
						yield return 0;
					} else {
						if (File.Exists (outFile)) {
							File.Delete (outFile);
						} else {
							Directory.CreateDirectory (outFile.Substring (0, outFile.LastIndexOf ("/")));
						}
						File.Copy (loginFiles[i], outFile, true);
					}

					yield return	new WaitForEndOfFrame ();
				}
			}
			callFun (path1,path2,string.Empty);
			yield return	new WaitForEndOfFrame ();
		}

		/// <summary>
		/// path and name are joined directly, so path needs a trailing separator. Only the first
		/// length bytes of info are written, and an existing file is truncated first.
		/// </summary>
		public static void CreateAssetbundleFile(string path,string name,byte[] info, int length)
		{   //创建文件夹
			Directory.CreateDirectory (path);
			Stream sw;
			FileInfo t = new FileInfo(path+name);
			if(!t.Exists)
			{
			
				sw = t.Create();
			}
			else
			{
				sw = t.OpenWrite();
				sw.SetLength (0);
			}
			sw.Write(info,0,length);
			sw.Close();
			sw.Dispose();
		}

		public static string getResPath(){
			if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
				return Application.streamingAssetsPath + "/" + GetPlatformFolder ();
			}else{
				return Application.persistentDataPath  + "/" + GetPlatformFolder ();
			}

		}

		//加载网络图片
		public void loadURLImg(string url,GLoader.BeginLoad finishFun){
			StartCoroutine (loadImg (url,finishFun));
		}
		/// <summary>
		/// The callback runs only on success; failures are silent.
		/// </summary>
		IEnumerator loadImg(string url,GLoader.BeginLoad finishFun){
			WWW www = new WWW (url);
			yield return www;
			if (www.error == null) {
				finishFun.Invoke (www.texture);
			}
			www.Dispose ();
		}

		/// <summary>
		/// Sends a blocking HEAD request. ContentLength is -1 when the server sends no length, and
		/// any exception yields 0.
		/// </summary>
		public static long GetRemoteHTTPFileSize(string sURL)
		{
			long nFileLen = 0;
			try
			{
				Debug.Log(sURL);
				HttpWebRequest objWebRequest = (HttpWebRequest)WebRequest.Create(sURL);

				objWebRequest.Method = "HEAD";
				HttpWebResponse objWebResponse = (HttpWebResponse)objWebRequest.GetResponse();
				nFileLen = objWebResponse.ContentLength;
				objWebResponse.Close();
			}
			catch
			{
				nFileLen = 0;
			}
			return nFileLen;
		}

		/// <summary>
		/// Closes any earlier dialog and loads the LoginUI package if absent. Each button stores
		/// the window in its data, so the handlers can hide it.
		/// </summary>
		public void OnCheckHotUpdate(float size)
		{
			if (_checkHotUpdate != null)
			{
				_checkHotUpdate.HideImmediately();
				_checkHotUpdate=null;
			}

			if (UIPackage.GetByName("LoginUI") == null)
			{
				AssetBundle abDes = AssetBundle.LoadFromFile(getResPath()  + "/ui/loginui_des.unity3d");
				AssetBundle abRes = AssetBundle.LoadFromFile(getResPath()  + "/ui/loginui_res.unity3d");
				UIPackage.AddPackage(abDes, abRes);
			}

			_checkHotUpdate = new BaseWindow();
			_checkHotUpdate.contentPane = UIPackage.CreateObject("LoginUI", "checkHotUpdate").asCom;

			_checkHotUpdate.CenterOn(GRoot.inst, true);
			_checkHotUpdate.modal = false;
            _checkHotUpdate.contentPane.GetChild("msgtf").asTextField.text = "需要下载 " + size + "M 的更新资源，是否继续";
			_checkHotUpdate.contentPane.GetChild("reconBtn").asButton.onClick.Add(GoHoteUpdate);
			_checkHotUpdate.contentPane.GetChild("quitBtn").asButton.onClick.Add(Quit);
			_checkHotUpdate.contentPane.GetChild("reconBtn").data = _checkHotUpdate;
			_checkHotUpdate.contentPane.GetChild("quitBtn").data = _checkHotUpdate;
			_checkHotUpdate.Show("top");
		}

		void Quit(EventContext context){
			GComponent com = context.sender as GComponent;
			BaseWindow window = com.data as BaseWindow;
			window.Hide();
			Debug.Log(window.GetType());
			Debug.Log("退出游戏");
			Application.Quit();
		}
		/// <summary>
		/// Resumes the same DownLoadRes chain with the queue left as LoadServerFile built it.
		/// </summary>
		void GoHoteUpdate(EventContext context){
			GComponent com = context.sender as GComponent;
			BaseWindow window = com.data as BaseWindow;
			window.Hide();
			scroll.TweenValue((int)((1.0f/downLoadCount) * 100), 0.2f);
			DownLoadRes (finishFun,txt);
		}
	}

}

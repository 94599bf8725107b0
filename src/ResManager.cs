/*
 * Loads game resources by name, either from asset bundles or from loose files, and reads them from
 * the streaming-assets folder or from the persistent data folder. initConfig starts a chain of
 * callbacks. The chain reads gameInfo.json, then bundle.txt, then res.txt, and builds the resource
 * config list and its lookup dictionary before setting initedConfig. It then loads the dp1 bundle
 * and, when bundle loading is on, the pre bundle that shows the preloading screen. After that,
 * load and getRes resolve a name through its config: first an asset held in _caches, then an asset
 * pulled from a bundle held in _bundles. All asynchronous work only advances when the owner calls
 * update every frame: the CallbackLoaders, the BundleLoaders and the pending bundle-creation
 * requests.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using static SimpleDelegate;
using LitJson;

/// <summary>
/// Reached through the lazily created instance property. The constructor also writes the static URL
/// fields that StreamingURL and BaseURL return, so each new instance resets those shared paths.
/// </summary>
public class ResManager {

	/// <summary>
	/// Every callback gets back the caller's param unchanged, so callers can use it to tell their
	/// requests apart.
	/// </summary>
	public delegate void LoadFinish(object asset,object param);
	public delegate void LoadError(string error,object param);
	public delegate void LoadProcess(float process,object param);

	/// <summary>
	/// These levels are stored with each cache entry by addResToCache; loadAssetBoundle compares
	/// them against bInfo.level.
	/// </summary>
	public const int UI_LEVEL = 0;
	public const int PRELOAD_LEVEL = 1; 
	public const int FIGHT_LEVEL = 2;
	public const int UI_ICON = 3;
	
	/// <summary>
	/// These are compared with ResInfo.type strings. getTypeByTypeStr maps them to the Type passed
	/// to LoadAsset, and assetLoaded2 uses them to pick which WWW property to read.
	/// </summary>
	const string RES_TYPE_IMAGE = "UnityEngine.Texture2D";
	const string RES_TYPE_PREFAB = "UnityEngine.GameObject";
	const string RES_TYPE_TXT = "UnityEngine.TextAsset";
	const string RES_TYPE_AUDIO = "UnityEngine.AudioClip";
	const string RES_ASSBUNDLE = "assetbundle";
	const string  RES_TYPE_DATA = "byte[]";

	/// <summary>
	/// Both this and _dataURL end in a slash, so file names such as _bdFileName are appended
	/// directly.
	/// </summary>
	static string _streamingURL;

	static string _dataURL;

	/// <summary>
	/// Starts equal to the streaming URL; getFullPath builds bundle URLs from it.
	/// </summary>
	static string _baseURL;

	/// <summary>
	/// Replaced by gameInfo.resUrl once gameInfo.json has been parsed.
	/// </summary>
	static string _httpURL ;

	static ResManager _instance;

	//刷新配置
	public VoidDelegate initConfigCallback;
	public string svrUrl = "http://192.168.1.10/webtool/sl.json";
	//缓存的assetbundle
	Dictionary<string, ResLoadInfo> _bundles ;

	/// <summary>
	/// Keyed by resource name; holds assets already pulled out of bundles, so getRes can return
	/// them without any bundle.
	/// </summary>
	Dictionary<string, ResLoadInfo> _caches;

	/// <summary>
	/// Pending asynchronous bundle creations; update polls them and resolves each one that is done.
	/// </summary>
	List<ResABRequest> _abrList;

	/// <summary>
	/// One entry per resource, in res.txt order; bInfo is null for resources that do not live in a
	/// bundle.
	/// </summary>
	List<ResConfig> _resConfig2;

	/// <summary>
	/// Name lookup built from _resConfig2; getResConfigByName2 uses it only when it is asked to
	/// search _resConfig2 itself.
	/// </summary>
	Dictionary<string,ResConfig> _resConfigDic;

	/// <summary>
	/// Both loader lists are advanced by update, and each loader is dropped once it reports
	/// isFinished.
	/// </summary>
	List<CallbackLoader> _loaders ;

	List<BundleLoader> _bundleLoaders;

	BundleInfo[] _bundleInfo;

	/// <summary>
	/// Used by getBundleByName instead of a linear search when it is not null.
	/// </summary>
	Dictionary<string,BundleInfo> _bundleInfoDic;

	GameVersionInfo _gVersionInfo = new GameVersionInfo() ;

	/// <summary>
	/// Bundle names waiting to be unloaded; update drains the whole list at most once every three
	/// seconds.
	/// </summary>
	List<string> _nextUnloadBd = new List<string>();

	float _nextUnloadBdEndTime;

	/// <summary>
	/// Gates load and getRes, which log an error and do nothing until the config chain has
	/// finished.
	/// </summary>
	bool _initedConfig;

	ResQueueLoader _queueLoader;
	bool _shouldCopyAsset;

	string _fileUrlHead = "file://";
	string _androidFileUrlHead = "jar:file://"; 

	string _bdFileName = "bundle.txt";
	string _gInfoFileName = "gameInfo.json";
	string _resFileName = "res.txt";

	GameInfo _gameInfo;

	/// <summary>
	/// Parsed from the persistent data folder's gameInfo.json; stays null when that file does not
	/// exist.
	/// </summary>
	GameInfo _dataInfo;

	/// <summary>
	/// Bundles whose assets were copied into _caches before the bundle was unloaded; loading by
	/// level and releasing both skip these names.
	/// </summary>
	List<string> _releaseBds = new List<string>();

	bool _updatingResFromSvr = false;

	float _logCheckTime;

	string htc;

	List<string> htcArr;

	/// <summary>
	/// Parallel lists that share one index per delayed callback; loadeDelayFinis drains all three
	/// together.
	/// </summary>
	List<LoadFinish> loadDelayFinishes = new List<LoadFinish>();
	List<object> loadDelayAssets = new List<object>();
	List<object> loadDelayParams = new List<object>();

	public ResManager () {
		
		if(Application.platform == RuntimePlatform.Android) {
			_streamingURL = string.Format("{0}/",Application.streamingAssetsPath);
			_dataURL = string.Format("{0}/",Application.persistentDataPath);
		}else {
			_streamingURL = string.Format("{0}/",Application.streamingAssetsPath);
			_dataURL = string.Format("{0}/",Application.persistentDataPath);
		}
		_baseURL = _streamingURL;
		_httpURL = "file://E:/httptest/"; 
		
		_bundles = new Dictionary<string, ResLoadInfo>();
		_caches = new Dictionary<string, ResLoadInfo>();
		_abrList = new List<ResABRequest>();

		_loaders = new List<CallbackLoader>();
		_bundleLoaders = new List<BundleLoader>();

		_queueLoader = new ResQueueLoader(this);
	}
	
	
	public static string StreamingURL {
		get {
			return _streamingURL;
		}
	}
	
	public static string BaseURL {
		get {
			return _baseURL;
		}
		private set {
			_baseURL = value;
		}
	}

	public static string convertPathCurPlatm(string path){
		string lp = null;
		if(Application.platform == RuntimePlatform.Android) {
			lp =  "jar:file://"+path;
		}else if(Application.platform == RuntimePlatform.IPhonePlayer) {
			lp =  path;
		}else if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
			lp =  "file://"+path;
		}
		return lp;
	}
	public static ResManager instance {
		get {
			if(_instance == null)
				_instance = new ResManager();
			return _instance;
		}
		private set {
			_instance = value;
		}
	}
	
	public BundleInfo[] bundleInfo{
		get{ return _bundleInfo;}
	}

	public bool initedConfig {
		get {return _initedConfig; }
		private set {_initedConfig = value;}
	}

	public GameInfo gameInfo{
		get{ return _gameInfo;}
	}

	public GameVersionInfo gVersionInfo{
		get{ return _gVersionInfo;}
	}


	/// <summary>
	/// Logs the time since the previous mark and then moves the mark, so successive calls time each
	/// step of the config chain.
	/// </summary>
	void logcheckTime(string mes){
		MyLog.Log(mes+" time:"+(Time.time - _logCheckTime));
		_logCheckTime = Time.time;
	}


	/// <summary>
	/// _initedConfig becomes true only in editorResLoadedHndler2, after three loads have completed,
	/// so a second call made before then starts the chain again.
	/// </summary>
	public void  initConfig()  {
		_logCheckTime = Time.time;
		if (_initedConfig) {
			return;
		}
		MyLog.LogWarning(Application.streamingAssetsPath+"\n"+Application.dataPath+"\n"
		             +Application.persistentDataPath+"\n"+Application.temporaryCachePath);
		// This config has no bundle info, so loadByConfig treats it as a loose text file and
		// fetches it by its path.
		ResConfig configGameInfo = new ResConfig(
						ResConfig.createRInfo("gameInfo",_baseURL+_gInfoFileName
			                                      ,string.Empty,"Assets/StreamingAssets/gameInfo.json",RES_TYPE_TXT),
						null);

		loadByConfig(configGameInfo,editorGameInfoloadedHandler);
	}


	System.Collections.IEnumerator asemLoad(){
		yield return 0;

	}

	/// <summary>
	/// Parses the streaming gameInfo and, when it exists, the data-folder copy. bundle.txt is read
	/// from the data folder only when that copy has a higher infoVersion and loadFromDataPath is
	/// on. For example, streaming 3 and data 5 picks the data folder, while 5 and 5 keeps
	/// streaming.
	/// </summary>
	void editorGameInfoloadedHandler(object res,object info){
		 
		string infokstr = res.ToString();
		MyLog.LogWarning("game info:"+infokstr);
		_gameInfo = JsonMapper.ToObject<GameInfo>(infokstr);
		if(File.Exists(_dataURL+"gameInfo.json")){
			string dataInfoStr = File.ReadAllText(_dataURL+_gInfoFileName);
			MyLog.LogWarning("data info: "+dataInfoStr);
			_dataInfo = JsonMapper.ToObject<GameInfo>(dataInfoStr);
		}

		svrUrl = _gameInfo.svrUrl;
		_httpURL = _gameInfo.resUrl;
		string bundlePath = _streamingURL+_bdFileName;

		if(_dataInfo != null  && _gameInfo.infoVersion < _dataInfo.infoVersion && ResSetting.instance.loadFromDataPath){
			bundlePath = _dataURL+_bdFileName;
		}

		ResConfig config = new ResConfig(
						ResConfig.createRInfo("bundle_config",bundlePath,string.Empty,"Assets/StreamingAssets/bundle.txt",RES_TYPE_TXT),
						null);
		loadByConfig(config,editorResLoadedHndler);
	}

	/// <summary>
	/// Applies the same version rule as for bundle.txt when choosing where to read res.txt from.
	/// </summary>
	void editorResLoadedHndler(object res,object info){
		_bundleInfo = JsonMapper.ToObject<BundleInfo[]>(res.ToString());

		string resPath = _streamingURL + _resFileName; 
		if(_dataInfo != null && _gameInfo.infoVersion < _dataInfo.infoVersion && ResSetting.instance.loadFromDataPath){
			resPath = _dataURL+_resFileName;
		}

		//load res config after load bundle config
		ResConfig configRes = new ResConfig(
						ResConfig.createRInfo("res_config",resPath,string.Empty,"Assets/StreamingAssets/res.txt",RES_TYPE_TXT),
						null);

		loadByConfig(configRes,editorResLoadedHndler2);
	}

	void editorResLoadedHndler2(object res,object info){
		logcheckTime("local info inited ");
		_resConfig2 = createResConfigList(res.ToString(),_bundleInfo);
		_resConfigDic = new Dictionary<string, ResConfig>();
		for (int i = _resConfig2.Count - 1; i >= 0; i--) { // backwards: the first entry of a name wins, as in the list lookup
			_resConfigDic[_resConfig2[i].rInfo.name] = _resConfig2[i];
		}
		_initedConfig = true;
		BundleInfo dp1Bundle = getBundleByName("dp1",_bundleInfo);

		// loadBundle calls only one of the two callbacks: the create-request handler when the
		// bundle file is found in the data folder, otherwise the WWW handler.
		loadBundle(dp1Bundle,editorResLoadedHandler3,null,null,editorResLoadedHandler3_1);
	}
	/// <summary>
	/// Each resource is paired with the bundle whose name equals its path field. Resources with no
	/// match are kept with a null bInfo and are later loaded as loose files.
	/// </summary>
	List<ResConfig> createResConfigList(string resStr,IList<BundleInfo> bds){
		float timeStart = Time.time;
		ResInfo[] resInfo = JsonMapper.ToObject<ResInfo[]>(resStr);
		List<ResConfig> resList = new List<ResConfig>();
		for (int i = 0; i < resInfo.Length; i++) {
			ResConfig rConfig = new ResConfig(resInfo[i], getBundleInfoAsset(resInfo[i].path,bds));
			if(rConfig.bInfo == null){
				MyLog.LogWarning("res binfo is null res:"+rConfig.rInfo.name);
			}
			resList.Add(rConfig);
		}
		timeStart = Time.time - timeStart;
		MyLog.Log("parse resconifg time:"+timeStart);
		return resList;
	}

	/// <summary>
	/// On an error the chain stops here, so neither the pre bundle nor the preloading screen is
	/// loaded.
	/// </summary>
	void editorResLoadedHandler3(WWW www, object info){

		if(!string.IsNullOrEmpty( www.error)){
			MyLog.LogWarning("dp1 loaded fail:"+www.error);
			return ;
		}
		logcheckTime("dp1 loaded ");
		editorResLoadedHandler3_2(www.assetBundle,info);
	}

	void editorResLoadedHandler3_1(AssetBundleCreateRequest rq,object info){
		editorResLoadedHandler3_2(rq.assetBundle,info);
	}

	/// <summary>
	/// dp1 stays in _bundles at PRELOAD_LEVEL until loadBundlSource releases bd_ui, which unloads
	/// it. The ArialFont load only checks that the asset is present.
	/// </summary>
	void editorResLoadedHandler3_2(AssetBundle ab,object info){

		addResToCache("dp1",ab,PRELOAD_LEVEL,_bundles);

		GameObject ff = (ab.LoadAsset("ArialFont") as GameObject);
		if (ff != null) {
		} else {
			MyLog.LogWarning ("can not load arialfont");
		}

		// Without bundle loading the pre bundle is skipped, and editorResLoadedHandler4_2 runs
		// with a null bundle.
		if(ResSetting.instance.loadResFromBundle){
			BundleInfo bi = getBundleByName("pre",_bundleInfo);
			loadBundle(bi,editorResLoadedHndler4,null,null,editorResLoadedHandler4_1);
		}else{
			editorResLoadedHandler4_2(null,null);
		}
		
	}

	void editorResLoadedHndler4(WWW www, object info){
		if(!string.IsNullOrEmpty( www.error)){
			MyLog.LogWarning("pre load ui error:"+www.error);
			return ;
		}
		logcheckTime("pre loaded ");
		editorResLoadedHandler4_2(www.assetBundle,info);
		
	}
	void editorResLoadedHandler4_1(AssetBundleCreateRequest rq,object info){
		editorResLoadedHandler4_2(rq.assetBundle,info);
	}

	/// <summary>
	/// The pre bundle is never stored in _bundles. It is unloaded with false right after the prefab
	/// has been used, which keeps the loaded prefab alive.
	/// </summary>
	void editorResLoadedHandler4_2(AssetBundle ab,object info){
		
		MyLog.Log("loaded pre ui");
		GameObject rs =  null;
		if(ResSetting.instance.loadResFromBundle){
			rs = ab.LoadAsset("pre_ui_pre_preloading",typeof(GameObject)) as GameObject;
		}else{
		}
		
		// With bundle loading off there is no prefab to show the preloading screen with.
		if(rs != null){
			GameObject o = NGUITools.AddChild(UIManager.instance.uiParent,rs);
			PreLoading pre = o.GetComponent<PreLoading>();

			pre.showObj(0);
		}


		if(ab != null){
			ab.Unload(false);
		}
		
	}

	/// <summary>
	/// The first argument of loadeAsseboundleAtP selects the mode: 1 matches bInfo.level, 2 matches
	/// buidlLevel, and 3 matches the bundle names in bdNames.
	/// </summary>
	public void loadAssetBoundle(int lv,ResQueueLoader.QueueLoadFinish finish,object info,bool release,
	                             bool starQueueLoadNow = true ,ResQueueLoader.QueueLoadProcess processHandler = null) {
		loadeAsseboundleAtP(1,lv,null,finish,info,release,starQueueLoadNow,processHandler);
	}

	public void loadAssetBoundleBuildLv(int lv,ResQueueLoader.QueueLoadFinish finish,object info,bool release,
	                             bool starQueueLoadNow = true ,ResQueueLoader.QueueLoadProcess processHandler = null) {
		loadeAsseboundleAtP(2,lv,null,finish,info,release,starQueueLoadNow,processHandler);
	}

	public void loadAssetBoundleByNames(List<string> bdNames,ResQueueLoader.QueueLoadFinish finish,object info,bool release,
	                                    bool starQueueLoadNow = true ,ResQueueLoader.QueueLoadProcess processHandler = null){
		loadeAsseboundleAtP(3,0,bdNames,finish,info,release,starQueueLoadNow,processHandler);
	}

	/// <summary>
	/// One representative config is queued per bundle that is neither loaded nor released. For
	/// example, with three level-2 resources in bundle a and one in bundle b, where b is already in
	/// _bundles, only a's first config is queued.
	/// </summary>
	void loadeAsseboundleAtP(int propty,int v,List<string> bdNames,ResQueueLoader.QueueLoadFinish finish,
	                         object info,bool release,
	                         bool starQueueLoadNow ,ResQueueLoader.QueueLoadProcess processHandler) {
		//1 加载指定等级的bundle 2 加载buildlevel的bundle
		List<ResConfig	> releConfigs = new List<ResConfig>();
		for (int i = 0; i < _resConfig2.Count; i++) {
			if(_resConfig2[i].bInfo == null) {
				MyLog.LogWarning("can not find res's bd :"+_resConfig2[i].rInfo.name);
			}
			else if((propty == 1 && _resConfig2[i].bInfo.level == v) || (propty == 2 && _resConfig2[i].bInfo.buidlLevel == v) 
			   || (propty == 3 && bdNames != null && bdNames.Contains(_resConfig2[i].bInfo.name))){
				if(!_bundles.ContainsKey(_resConfig2[i].bInfo.name)  && ! _releaseBds.Contains(_resConfig2[i].bInfo.name)) {
					bool res = false;
					for (int j = 0; j < releConfigs.Count; j++) {
						if(releConfigs[j].bInfo.name == _resConfig2[i].bInfo.name){
							res = true;
							break;
						}
					}
					if(!res){
						releConfigs.Add(_resConfig2[i]);
					}
				}
			}
		}
		// With nothing to load, finish runs synchronously with a null result before the method
		// returns.
		if(releConfigs.Count <= 0){
			if(finish != null){
				finish(null,info);
			}
			return;
		}

		for (int i = 0; i < releConfigs.Count; i++) {
			_queueLoader.addResData(releConfigs[i]);
		}
		// Passing false lets the caller add more work and start the queue later through
		// startQueueLoad.
		if(starQueueLoadNow)
			_queueLoader.startLoad(finish,info,processHandler);
	}

	void bdLvLoadOne(string k,ResConfig config, object res, object info){
		loadBundlSource(config.bInfo.name);
	}

	/// <summary>
	/// Releases every bundle whose loadall value matches and that has not been released yet. The
	/// return value is always 0.
	/// </summary>
	public int loadAllUI(int loadAll){
		//加载指定加载规则的bundle
		for (int i = 0; i < _bundleInfo.Length; i++) {
			if(_bundleInfo[i].loadall == loadAll && !_releaseBds.Contains(_bundleInfo[i].name)){
				loadBundlSource(_bundleInfo[i].name);	
			}
		}
		return 0;
	}
	
	/// <summary>
	/// bds is replaced with a new list. res[k] holds the names of the resources in bundle bds[k],
	/// so the two lists share indexes.
	/// </summary>
	public List<List<string>> getResReleaseNameByLoadLv(int loadAll,ref List<string> bds){
		//返回指定加载规则中包含的文件list
		List<List<string>> res = new List<List<string>>{};
		bds =  new List<string>();
		for (int i = 0; i < _bundleInfo.Length; i++) {
			if(_bundleInfo[i].loadall == loadAll  && !_releaseBds.Contains(_bundleInfo[i].name)){
				string bd = _bundleInfo[i].name;
				bds.Add(bd);
				List<string> rs = new List<string>();
				for (int j = 0; j < _resConfig2.Count; j++) {
					if(_resConfig2[j].bInfo == null){
						MyLog.LogError(" res binfo is null "+_resConfig2[j].rInfo.name);
					}
					else if(_resConfig2[j].bInfo.name == bd){
						rs.Add(_resConfig2[j].rInfo.name);
					}
				}
				res.Add(rs);
			}
		}
		return res;
	}
	
	
	//释放一个bundle cache中的对象
	int loadBundlSource(string bdName){
		MyLog.Log("realease bd:"+bdName);
		if(!ResSetting.instance.loadResFromBundle)
			return 0;
		if(_releaseBds.Contains(bdName))
			return 0;
		float st = Time.time;

		if(! _bundles.ContainsKey(bdName)) {
			MyLog.LogWarning("can not find bd in cach:"+bdName);
			return 0;
		}
		ResLoadInfo loadInfo = _bundles[bdName];
		AssetBundle bundle = loadInfo.res as AssetBundle;
		for (int j = 0; j < _resConfig2.Count; j++) {
			if(_resConfig2[j].bInfo != null && _resConfig2[j].bInfo.name == bdName){
				try{
					object rrs = bundle.LoadAsset(_resConfig2[j].rInfo.name,getTypeByTypeStr(_resConfig2[j].rInfo.type));
					addResToCache(_resConfig2[j].rInfo.name,rrs,_resConfig2[j].bInfo.level, _caches);
				}catch(System.Exception e){
					MyLog.LogWarning("load bund "+bdName+"res  error ,res:"+_resConfig2[j].rInfo.name+",msg:"+e.Message);
					MyLog.LogExption(e);
				}
			}
		}
		_bundles.Remove(bdName);
		bundle.Unload(false);
		_releaseBds.Add(bdName);
		MyLog.Log("release "+bdName+" time:"+(Time.time - st));
		// The atlas binding runs only after the copy loop, because bindAtlasTexture reads the
		// bd_ui assets through getRes, which now finds them in _caches.
		if(bdName == "bd_ui"){
			bindAtlasTexture();
			unLoadBoundle("dp1",false);
		}
	
		return 0;
	}

	/// <summary>
	/// For a bd_ui resource whose name contains _atlas, the atlas material gets the texture named
	/// with _tt appended, so main_atlas takes main_atlas_tt. Any other bd_ui prefab has each of its
	/// UISprites bound to its own atlas name plus _tt.
	/// </summary>
	public void bindAtlasTexture(){
		for (int i = 0; i < _resConfig2.Count; i++) {
			if(_resConfig2 [i].bInfo != null && _resConfig2 [i].bInfo.name == "bd_ui") {
				if (_resConfig2 [i].rInfo.name.Contains ("_atlas")) {
					//atlas texture
					string atttName = _resConfig2 [i].rInfo.name + "_tt";
					Texture atlasTT = getRes (atttName) as Texture;
					GameObject atlasObj = getRes (_resConfig2 [i].rInfo.name) as GameObject;
					if (atlasTT == null) {
						MyLog.LogWarning ("get ui atlas tt fail:" + atttName);
						continue;
					}
					if (atlasObj == null) {
						MyLog.LogWarning ("get ui atlas  fail:" + _resConfig2 [i].rInfo.name);
						continue;
					}
					UIAtlas atlas = atlasObj.GetComponent<UIAtlas> ();
					if (atlas != null && atlas.spriteMaterial != null) {
						atlas.spriteMaterial.mainTexture = atlasTT;
					}
				} else {
					//texture have atlas 
					GameObject obj = getRes (_resConfig2 [i].rInfo.name) as GameObject;
					if (obj == null) {
						MyLog.LogWarning ("get ui obj fail:" + _resConfig2 [i].rInfo.name);
						continue;
					}
					List<UISprite> sps = TransformUtil.getComponentInChildrenRevert<UISprite> (obj.transform);
					for (int j = 0; j < sps.Count; j++) {
						if (sps [j] != null && sps [j].atlas != null && sps [j].atlas.spriteMaterial != null) {
							string attName = sps [j].atlas.name + "_tt";
							Texture tText = ResManager.instance.getRes (attName) as Texture;
							if (tText == null) {
								MyLog.LogWarning ("atlas tt is null:" + attName);
								continue;
							}
							sps [j].atlas.spriteMaterial.mainTexture = tText;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Copies one named resource from a loaded bundle into _caches and leaves the bundle loaded.
	/// </summary>
	public void saveCache(string bdName,string resName){
		if(! _bundles.ContainsKey(bdName)) {
			MyLog.LogWarning("can not find bd in cach:"+bdName);
			return;
		}
		
		ResLoadInfo loadInfo = _bundles[bdName];
		AssetBundle bundle = loadInfo.res as AssetBundle;
		for (int j = 0; j < _resConfig2.Count; j++) {
			if(_resConfig2[j].bInfo != null && _resConfig2[j].bInfo.name == bdName && _resConfig2[j].rInfo.name == resName){
				try{
					object rrs = bundle.LoadAsset(_resConfig2[j].rInfo.name,getTypeByTypeStr(_resConfig2[j].rInfo.type));
					addResToCache(_resConfig2[j].rInfo.name,rrs,_resConfig2[j].bInfo.level, _caches);
				}catch(System.Exception e){
					MyLog.LogWarning("load bund "+bdName+"res  error ,res:"+_resConfig2[j].rInfo.name+",msg:"+e.Message);
					MyLog.LogExption(e);
				}
			}
		}
	}

	//从缓存中移除的一个bundle cache中的对象
	public void unLoadBoundle(string bdName,bool force = false){
		if(! _bundles.ContainsKey(bdName)) {
			return;
		}
		ResLoadInfo loadInfo = _bundles[bdName];
		_bundles.Remove(bdName);
		AssetBundle bundle = loadInfo.res as AssetBundle;
		bundle.Unload(force);
	}

	public void unLoadBoundleByUnload(int unLoad,bool force = false){
		for (int i = 0; i < _bundleInfo.Length; i++) {
			if(_bundleInfo[i].unload == unLoad){
				unLoadBoundle(_bundleInfo[i].name,force);
			}
		}
	}

	/// <summary>
	/// Keys are gathered first because removing from a Dictionary while enumerating it throws.
	/// Cache entries with no config are kept.
	/// </summary>
	public void removeCachByUnload(int unload){
		List<string> rmKeys = new List<string>();
		foreach(KeyValuePair<string,ResLoadInfo> keyVal in _caches){
			ResConfig cfg = null;
			_resConfigDic.TryGetValue(keyVal.Key,out cfg);
			if(cfg != null && cfg.bInfo != null && cfg.rInfo != null && cfg.bInfo.unload == unload){
				rmKeys.Add(keyVal.Key);
			}
		}
		for (int i = 0; i < rmKeys.Count; i++) {
			_caches.Remove(rmKeys[i]);
		}
	}

	public AssetBundle getBoundle(string bd) {
		if(!_bundles.ContainsKey(bd)) {
			return null;
		}
		ResLoadInfo ri = _bundles[bd];
		return ri.res as AssetBundle;
	}
	
	public void update() {

		// The index only advances when nothing was removed, so the element that shifts into slot i
		// is not skipped.
		for (int i = 0; i < _loaders.Count; ) {
			_loaders[i].update();
			if(_loaders[i].isFinished ) {
				_loaders.RemoveAt(i);
			}else{
				i++;
			}
		}
		for (int i = 0; i < _bundleLoaders.Count; ) {
			_bundleLoaders[i].update();
			if(_bundleLoaders[i].isFinished ) {
				_bundleLoaders.RemoveAt(i);
			}else{
				i++;
			}
		}
		for (int i = 0; i < _abrList.Count; ) {
			if(_abrList[i].request.isDone) {
				ResABRequest abr = _abrList[i];
				BundleInfo bInfo = abr.rConfig != null ? abr.rConfig.bInfo : abr.bdInfo;
				// With no config the bundle name itself is used to look up the resource.
				addResToCache(bInfo.name,abr.request.assetBundle,bInfo.level,_bundles);
				object o = getRes(abr.rConfig != null ? abr.rConfig.rInfo.name : bInfo.name);
				// The request is removed before its callbacks run, so a callback that queues
				// another request only appends to the list.
				_abrList.RemoveAt(i);
				if(abr.rFinish != null) {
					abr.rFinish(o,abr.rParam);
				}
				if(abr.rFinish2 != null){
					abr.rFinish2(abr.request,abr.rParam);
				}
			}else{
				i++;
			}
		}

		// Runs at most once every three seconds and unloads the whole queue with force false.
		if(Time.time > _nextUnloadBdEndTime) {
			_nextUnloadBdEndTime = Time.time + 3.0f;
			for (int i = _nextUnloadBd.Count - 1; i >= 0 ; i--) {
				unLoadBoundle(_nextUnloadBd[i],false);
				_nextUnloadBd.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Only the cached copy is dropped; while the bundle is still loaded, getRes can load the asset
	/// again from it.
	/// </summary>
	public void delRes(string resName){
		if(_caches.ContainsKey(resName)){
			_caches.Remove(resName);
		}
	}
	
	/// <summary>
	/// Before init, or for an unknown name, the method returns without calling finish or error.
	/// When getRes already has the asset, finish runs before load returns.
	/// </summary>
	public void load(string resName,LoadFinish finish,object param = null,
	                 LoadError error = null,LoadProcess process = null) {
		if(! _initedConfig) {
			MyLog.LogError("ResManager has not inited");
			return;
		}
		object rd = getRes(resName);
		if(rd != null) {
			finish(rd,param);
			return;
		}
		ResConfig rConfig = getResConfigByName2(resName,_resConfig2);
		if(rConfig == null)
			return ;
		loadByConfig(rConfig,finish,param,error,process);
	}
	
	/// <summary>
	/// Checks the cache first and refreshes lastCallTime on a hit. Next it loads the asset from a
	/// loaded bundle, without caching it, so each call loads it again. It never starts a download
	/// and returns null when neither source has the asset.
	/// </summary>
	public object getRes(string resName) {
		if(! _initedConfig) {
			MyLog.LogError("ResManager has not inited");
			return null;
		}
		ResLoadInfo ri = null;
		ResLoadInfo bln = null;
		ResConfig rConfig = getResConfigByName2(resName,_resConfig2);
		if(rConfig == null) {
			MyLog.LogWarning("Can't find Res:"+resName);
			return null;
		}
		_caches.TryGetValue( rConfig.rInfo.name, out ri);
		if(ri != null) {
			ri.lastCallTime = Time.realtimeSinceStartup;
			return ri.res;
		}
		// A resource with no bundle info is a loose file, which load reads by its path.
		if(rConfig.bInfo == null) {
			return null;
		}
		_bundles.TryGetValue(rConfig.bInfo.name,out bln);
		if(bln != null) {
			AssetBundle ab = bln.res as AssetBundle;
			if(ab.Contains(rConfig.rInfo.name)) {
				return ab.LoadAsset(rConfig.rInfo.name,getTypeByTypeStr(rConfig.rInfo.type));
			}else if(!string.IsNullOrEmpty(rConfig.rInfo.name)){
				MyLog.LogWarning(rConfig.bInfo.name+" bundle not contain "+rConfig.rInfo.name);
			}
			return null;
		}
		return null;
	}
	
	/// <summary>
	/// The URL is converted only when loadFromDataPath is on. A loader already fetching the same
	/// URL is reused.
	/// </summary>
	public void loadSimple(string url,CallbackLoader.LoaderCallBack finish,  object param = null, CallbackLoader.LoaderCallBack process= null) {
		if(ResSetting.instance.loadFromDataPath){
			url = convertPlatformUrl(url);
		}
		CallbackLoader ldr = getLoadingLoader(url);
		ldr.load(url, finish,param,process);
	}

	/// <summary>
	/// When the bundle file exists in the data folder, it is read into memory and created
	/// asynchronously, and the result reaches bCallBack through update; finish and process are not
	/// used on that path. Otherwise the streaming URL is fetched through WWW and bCallBack is not
	/// used.
	/// </summary>
	public void loadBundle(BundleInfo bundle,CallbackLoader.LoaderCallBack finish, object param = null, 
	                       CallbackLoader.LoaderCallBack process = null,CallbackLoader.BundleFileCallBack bCallBack = null) {

		string bundpath = calBundInfoPath(bundle);
		if(ResSetting.instance.loadFromDataPath && File.Exists(_dataURL+(bundpath))){
			byte[] bundleDataFileByte = File.ReadAllBytes(_dataURL+(bundpath));
			MyLog.LogWarning("load res at data path "+_dataURL+(bundpath));
			AssetBundleCreateRequest rq = AssetBundle.LoadFromMemoryAsync(bundleDataFileByte);
			if(rq == null){
				MyLog.LogError("create AssetBundleCreateRequest fail:"+_dataURL+(bundpath));
				// Falls back to loading straight from the file when the in-memory request could
				// not be created.
				rq = AssetBundle.LoadFromFileAsync(_dataURL+(bundpath));
			}
			if(rq != null){
				// If no resource has the bundle's own name, the first resource that lives in the
				// bundle is used, so update can look up a real asset name.
				ResConfig resConfig = getResConfig(bundle.name);
				if(resConfig == null){
					for (int i = 0; i < _resConfig2.Count; i++) {
						if(_resConfig2[i].bInfo != null && _resConfig2[i].bInfo.name == bundle.name){
							resConfig = _resConfig2[i];
							break;
						}
					}
				}	
				ResABRequest abReq = new ResABRequest(rq,resConfig,null,param,bCallBack);
				abReq.bdInfo = bundle;
				_abrList.Add(abReq);
			}
			return;
		}

		string url = _streamingURL + (bundpath);
		url = convertPlatformUrl(url);
		CallbackLoader ldr = getLoadingLoader(url);
		ldr.load(url, finish,param,process);
	}


	/// <summary>
	/// On the data-folder path a bundle resource uses the data URL plus its bundle path, while a
	/// loose one must already have a path starting with _dataURL. Loose text is read synchronously
	/// and finish runs before the method returns. Anything else becomes a bundle request that
	/// update resolves.
	/// </summary>
	public void loadByConfig(ResConfig config,LoadFinish finish,object param = null,
	                         LoadError error = null,LoadProcess process = null){

		if(ResSetting.instance.loadFromDataPath){
			string fullPath = config.bInfo != null ? (_dataURL+calBundInfoPath(config.bInfo)) : (config.rInfo.path);
			if(fullPath.StartsWith(_dataURL) && File.Exists(fullPath)){
				MyLog.Log("load from data path:"+fullPath);
				if(config.rInfo.type == RES_TYPE_TXT && config.bInfo == null){
					object rs = File.ReadAllText(fullPath);
					
					if(finish != null){
						finish(rs,param);
					}
				}else{
					byte[] bundleDataFileByte = File.ReadAllBytes(fullPath);
					AssetBundleCreateRequest rq = AssetBundle.LoadFromMemoryAsync(bundleDataFileByte);
					ResABRequest abReq = new ResABRequest(rq,config,finish,param);
					_abrList.Add(abReq);
				}
				return;
			}
		}
		
		string url= getFullPath(config);
		CallbackLoader ldr = getLoadingLoader(url);
		// Slot order 0 to 4 is what assetLoaded2 and assetProcess read back.
		object[] ob = {config,finish,error,process,param};
		ldr.load(url, assetLoaded2,ob,assetProcess);
	}

	/// <summary>
	/// The lists are copied and cleared before any callback runs, so a callback that queues new
	/// entries leaves them for the next drain.
	/// </summary>
	void loadeDelayFinis(){
		List<LoadFinish> d1 = new List<LoadFinish>(loadDelayFinishes);
		List<object> d2 = new List<object>(loadDelayAssets);
		List<object> d3 = new List<object>(loadDelayParams);
		loadDelayFinishes.Clear();
		loadDelayAssets.Clear();
		loadDelayParams.Clear();
		for (int i = 0; i < d1.Count; i++) {
			if(d1[i] != null)
				d1[i](d2[i],d3[i]);
		}
	}

	void assetLoaded2(WWW www,object param) {
		object[] ps = param as object[];
		ResConfig config = ps[0] as ResConfig;
		LoadFinish finish = ps[1] as LoadFinish;
		LoadError error = ps[2] as LoadError;
		object info = ps[4];
		// On an error only the error callback runs; finish is not called.
		if(!string.IsNullOrEmpty(www.error)) {
			MyLog.LogWarning(config.rInfo.name + " path: "+ getFullPath(config)+" loaded error:" + www.error+" url:"+www.url);
			if(error != null) {
				error(www.error,info);
			}
		} else if( www.isDone ) {
			object rs = null;
			// A loose file is turned into an object according to its type string. For unknown
			// types text is tried first, then texture, audio, and the bundle's main asset.
			if(config.bInfo == null ){
				switch(config.rInfo.type){
				case RES_TYPE_IMAGE:
					rs = www.texture;
					break;
				case RES_TYPE_PREFAB:
					rs = www.assetBundle.mainAsset;
					break;
				case RES_TYPE_TXT:
					rs = www.text;
					break;
				case RES_TYPE_AUDIO:
					rs = www.audioClip;
					break;
				case RES_ASSBUNDLE:
					rs = www.assetBundle;
					break;
				case RES_TYPE_DATA:
					rs = www.bytes;
					break;
				default:
					if(www.text != null){
						rs = www.text;
					}else if(www.texture != null){
						rs = www.texture;
					}else if(www.audioClip != null){
						rs = www.audioClip;
					}else if(www.assetBundle != null && www.assetBundle.mainAsset != null){
						rs = www.assetBundle.mainAsset;
					}
					break;
				}
				if(finish != null){
					finish(rs,info);
				}
				return;
			}
			
			// A bundle is stored only if it is not already held, so an earlier copy is kept.
			if(!_bundles.ContainsKey(config.bInfo.name) || _bundles[config.bInfo.name] == null ) {
				addResToCache(config.bInfo.name,www.assetBundle,config.bInfo.level,_bundles);	
			}
			// The asset is fetched before any of the unloads below, which would otherwise leave
			// getRes with no bundle to read from.
			rs = getRes(config.rInfo.name);
			// With unload 13 every asset of the bundle is copied into _caches and the bundle is
			// released.
			if(config.bInfo.unload == 13){
				//release abundle imediately
				loadBundlSource(config.bInfo.name);
			}
			// With unload 11 or 12 only this asset is cached before the bundle is unloaded.
			if(config.bInfo.unload == 11 || config.bInfo.unload == 12) {
				// cache the asset
				addResToCache(config.rInfo.name,rs,config.bInfo.level,_caches);
				
				//release the asset bundle
				unLoadBoundle(config.bInfo.name,false);
			}
			if(finish != null) {
				finish(rs,info);
			}
		}
	}
	public void addQueueLoad(string resName){
		_queueLoader.addRes(resName);
	}

	public void startQueueLoad(ResQueueLoader.QueueLoadFinish finisHandler,object info = null,ResQueueLoader.QueueLoadProcess processHandler = null){	
		_queueLoader.startLoad(finisHandler,info,processHandler);
	}

	/// <summary>
	/// All names are queued before the load starts, so the finish handler covers the whole batch.
	/// </summary>
	public void loadqueue(string[] resNames,ResQueueLoader.QueueLoadFinish finisHandler,object info = null,ResQueueLoader.QueueLoadProcess processHandler = null) {
		foreach(string resName in resNames) {
			_queueLoader.addRes(resName);
		}
		_queueLoader.startLoad(finisHandler,info,processHandler);
	}

	/// <summary>
	/// When bpIndex is given, it fills the {0} placeholder in the bundle path. Slots 0 to 6 of ob
	/// are read back by bundleResLoaded and bundleResProccess.
	/// </summary>
	void loadResInBundle(ResConfigData config,AssetBundle bundle,LoadFinish finish,object param = null,
	                     LoadError error = null,LoadProcess process = null,string pathIndex = null,string bpIndex = null){
		string bdPath = config.bounlderPath;
		if(bpIndex != null){
			bdPath = string.Format(config.bounlderPath,bpIndex);
		}
		BundleLoader bdldr = getLoadingBundle(bdPath,bundle);
		object[] ob = {config,finish,error,process,param,pathIndex,bpIndex};
		bdldr.load(bdPath,bundle,getTypeByTypeStr(config.type),bundleResLoaded,ob,bundleResProccess);
	}


	/// <summary>
	/// A null request counts as a failure. Otherwise the asset is cached at the config's level
	/// before finish runs.
	/// </summary>
	void bundleResLoaded(AssetBundleRequest request,object param){
		object[] ps = param as object[];
		ResConfigData config = ps[0] as ResConfigData;
		LoadFinish finish = ps[1] as LoadFinish;
		LoadError error = ps[2] as LoadError;
		object info = ps[4];
		string resName = config.resName;
		if(request == null) {
			MyLog.Log("load erro:"+resName);
			if(error != null) {
				error("load error:"+resName,info);
			}
		} else {
			object rs = request.asset;
			addResToCache(resName,rs,config.level,_caches);
			if(finish != null) {
				finish(rs,info);
			}
		}
	}

	void bundleResProccess(AssetBundleRequest request,object param){
		object[] ps = param as object[];
		LoadProcess process = ps[3] as LoadProcess;
		object info = ps[4];
		if(process != null){
			process(request.progress,info);
		}
	}

	/// <summary>
	/// Reuses a loader that isEqual reports as matching. A new loader is added to _bundleLoaders so
	/// that update advances it.
	/// </summary>
	BundleLoader getLoadingBundle(string bundlePath,AssetBundle bundle){
		foreach(BundleLoader bldr in _bundleLoaders) {
			if(bldr.isEqual(bundlePath,bundle)) {
				return bldr;
			}
		}
		BundleLoader nBldr = new BundleLoader ();
		_bundleLoaders.Add(nBldr);
		return nBldr;
	}

	/// <summary>
	/// Looks up a loaded AssetBundle by name; the overload below instead searches BundleInfo
	/// entries and returns the first name match.
	/// </summary>
	AssetBundle getBundleInfoAsset(string uri) {
		ResLoadInfo  rlri = null;
		_bundles.TryGetValue(uri,out rlri);
		if(rlri != null) {
			return rlri.res as AssetBundle;
		}
		return null;
	}

	//获取符合条件的bundl
	BundleInfo getBundleInfoAsset(string bName ,IList<BundleInfo> bunds) {
		for (int i = 0; i < bunds.Count; i++) {
			if(bName == bunds[i].name){
				return bunds[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Unknown strings map to System.Object. Because UnityEngine is imported and System is not,
	/// Object here is UnityEngine.Object.
	/// </summary>
	System.Type getTypeByTypeStr(string typeStr) {
		switch (typeStr) {
		case RES_TYPE_IMAGE:
			return typeof(Texture2D);
		case RES_TYPE_PREFAB:
			return typeof(GameObject);
		case RES_TYPE_TXT:
			return typeof(TextAsset);
		case "UnityEditor.MonoScript":
			return typeof(TextAsset);
		case RES_TYPE_AUDIO:
			return typeof(AudioClip);
		case "UnityEngine.RuntimeAnimatorController":
			return typeof(RuntimeAnimatorController);
		case "UnityEngine.Object":
			return typeof(Object);
		case RES_TYPE_DATA:
			return typeof(byte[]);
		default:
			return typeof(System.Object);
		}
	}
	void assetProcess(WWW www,object param){
		object[] ps = param as object[];
		LoadProcess process = ps[3] as LoadProcess;
		object info = ps[4];
		if(process != null){
			process(www.progress,info);
		}
	}

	/// <summary>
	/// An existing loader is reused only while it is unfinished, its WWW is not done and it is
	/// fetching the same URL; otherwise a new loader is registered.
	/// </summary>
	CallbackLoader getLoadingLoader(string url) {
		foreach(CallbackLoader ldr in _loaders) {
			if(!ldr.isFinished &&ldr.www != null && ! ldr.www.isDone && ldr.curUrl() != null && url.Equals(ldr.curUrl()))
				return ldr;
		}
		CallbackLoader nldr = new CallbackLoader();

		_loaders.Add(nldr);
		return nldr;
	}

	/// <summary>
	/// An empty or null key is ignored, and an existing entry under the same key is replaced.
	/// </summary>
	void addResToCache(string key,object res,int level,Dictionary<string,ResLoadInfo> dict) {
		if(string.IsNullOrEmpty(key)){
			return;
		}
		ResLoadInfo ri = new ResLoadInfo();
		ri.res = res;
		ri.lastCallTime = Time.realtimeSinceStartup;
		ri.level = level;
		dict[key]=ri;		
	}

	/// <summary>
	/// a/b/c.txt gives a/b; a path with no slash comes back unchanged.
	/// </summary>
	string getDirectoryPath(string fPath) {
		int idx = fPath.LastIndexOf("/");
		if(idx >= 0) {
			return fPath.Substring(0,idx);
		}
		return fPath;
	}

	string getFullPath(ResConfig config){
		string resPath = config.bInfo != null ? (_baseURL+calBundInfoPath(config.bInfo)) : (config.rInfo.path);
		resPath = convertPlatformUrl(resPath);
		return resPath;
	}

	string convertPlatformUrl(string fp){
		if(fp.StartsWith("http:")){
			return fp;
		}
		if(isWinMode()){
			if(!fp.StartsWith(_fileUrlHead)){
				fp = _fileUrlHead+fp;
			}
		}else if(Application.platform == RuntimePlatform.Android ){
			if(!fp.StartsWith(_androidFileUrlHead)){
				fp = _androidFileUrlHead+fp;
			}
		}
		return fp;
	}

	/// <summary>
	/// bNameHead ui with name bd_ui gives ui/bd_ui.assetbundle; an empty head gives
	/// bd_ui.assetbundle.
	/// </summary>
	private string calBundInfoPath(BundleInfo bdInfo){
		return (string.IsNullOrEmpty(bdInfo.bNameHead)?string.Empty:(bdInfo.bNameHead+"/")) +bdInfo.name +".assetbundle";
	}

	/// <summary>
	/// The dictionary is used only when the master _bundleInfo array is passed. A name that is not
	/// found returns null without a warning.
	/// </summary>
	BundleInfo getBundleByName(string name,IList<BundleInfo> bundles){
		if(_bundleInfoDic != null && bundles == _bundleInfo){
			if(_bundleInfoDic.ContainsKey(name)){
				return _bundleInfoDic[name];
			}
			return null;
		}
		foreach(BundleInfo bInfo in bundles){
			if(bInfo.name.Equals(name)){
				return bInfo;
			}
		}
		return null;
	}

	/// <summary>
	/// Only the linear search logs a warning when the name is not found; the dictionary path
	/// returns null silently.
	/// </summary>
	ResConfig getResConfigByName2(string name,IList<ResConfig> configs){
		if(_resConfigDic != null && configs == _resConfig2){
			if(_resConfigDic.ContainsKey(name)){
				return _resConfigDic[name];
			}
			return null;
		}
		foreach(ResConfig rConfig in configs){
			if(rConfig.rInfo.name.Equals(name)){
				return rConfig;
			}
		}
		MyLog.LogWarning("can not find resconfig "+name);
		return null;
	}

	public ResConfig getResConfig(string name){
		return getResConfigByName2(name,_resConfig2);
	}



	void DeleteFile(string path,string name){
		File.Delete(path+"//"+name);
	}

	/// <summary>
	/// Any exception is logged and reported as false.
	/// </summary>
	bool fileCopy(string srcPath,string destPath,bool overWrite){
		bool rs = false;
		try{
			File.Copy(srcPath,destPath,overWrite);
			rs = true;
		}catch( System.Exception e){
			MyLog.LogWarning("file copy error:"+e.Message);
		}
		return rs;
	}

	string readTxt(string path,StrDelegate func = null){
		MyLog.Log("try to read txt :"+path);
		string txtStr = null;
		try{
			txtStr = System.IO.File.ReadAllText(path);
		}catch(System.Exception e){
			MyLog.LogWarning("loaf file error:"+e.Message);
		}
		if(txtStr == null){
			try{
				string replaced = path.Replace("jar:file://",string.Empty);
				txtStr = System.IO.File.ReadAllText(replaced);
			}catch(System.Exception e){
				MyLog.LogWarning("loaf file error:"+e.Message);
			}
		}
		if(txtStr == null){
			loadSimple(path,loadedStr,func);
			return null;
		}
		if(func != null){
			func(txtStr);
		}
		return txtStr;
	}

	/// <summary>
	/// info carries the StrDelegate passed by readTxt; a failed download reports null to it.
	/// </summary>
	void loadedStr(WWW www,object info){
		StrDelegate del = info as StrDelegate;
		if(del == null){
			return;
		}
		if(www != null && string.IsNullOrEmpty( www.error)){
			del(www.text);
		}else{
			del(null);
		}
	}
	
	/// <summary>
	/// Writes the first length bytes only when the file does not exist yet; an existing file is
	/// left untouched.
	/// </summary>
	void CreateModelFile(string path,string name,byte [] info,int length)
	{
		FileInfo t = new FileInfo(path+"//"+name);
		Stream sw;
		if(!t.Exists)
		{
			
			sw = t.Create(); 
			
		}
		else
		{
			return;
		}

		sw.Write (info, 0, length);
		sw.Close();
		sw.Dispose();

	}
	
	/// <summary>
	/// Appends the line when the file exists and creates the file otherwise.
	/// </summary>
	void CreateFile(string path,string name,string info)
	{
		StreamWriter sw;
		FileInfo t = new FileInfo(path+"//"+name);
		if(!t.Exists)
		{
			
			sw = t.CreateText(); 
			
		}
		else
		{
			sw = t.AppendText();
		}

		sw.WriteLine(info);
		sw.Close();
		sw.Dispose();

	}

	/// <summary>
	/// Any error while opening or reading is logged and returns null.
	/// </summary>
	string LoadFile(string path)
	{ 
		string line; 
		StreamReader sr = null;
		try{
			FileInfo fileInf = new FileInfo(path); 
			FileStream file = fileInf.OpenRead(); 
			sr = new StreamReader(file); 
			line = sr.ReadToEnd(); 
			sr.Close(); 
			sr.Dispose(); 
		}catch(System.Exception e){
			MyLog.LogWarning("open "+path+" error:"+e.Message);
			return null;
		}
		
		return line; 
	}

	/// <summary>
	/// True for both the Windows editor and the Windows standalone player.
	/// </summary>
	bool isWinMode(){
		return Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer ;
	}
}

/*
 * Loads a scene by name, either straight from the build or after fetching the asset bundle that
 * lists it, then loads numbered sub-scenes additively. Loaded bundles live in a static cache
 * shared by all instances, keyed by the scene bundle's name, with a use count per entry. The
 * caller must call update every frame: it fires the finish handler once the main load is done,
 * then starts the sub-scenes. Once two entries are cached, adding another first unloads the entry
 * with the lowest use count.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneLoader
{
	private AsyncOperation _curAyn;
	private SimpleDelegate.VoidDelegate _finish;
	private string _sname;
	/// <summary>
	/// update acts only while this is true and clears it, so each load fires the finish handler at
	/// most once.
	/// </summary>
	private bool _isLoading = true;
	private AssetBundle _assetBundle;
	private string _bdName;
	/// <summary>
	/// Outer key is the scene bundle name; each inner map holds that bundle under its own name plus
	/// any sub bundles loaded with it.
	/// </summary>
	private static Dictionary<string, Dictionary<string,AssetBundle>> _cache;
	/// <summary>
	/// Set to 1 when an entry is cached and raised on each cache hit; removeMiniCach evicts the
	/// lowest.
	/// </summary>
	private static Dictionary<string, int> _callNum;
	float _beginTime;
	bool _isLoadAdd;
	static int _maxCache = 2;

	public SceneLoader()
	{
		if (_cache == null)
		{
			_cache = new Dictionary<string, Dictionary<string, AssetBundle>>();
		}

		if (_callNum == null)
		{
			_callNum = new Dictionary<string, int>();
		}
	}

	public void loadScene(string name, SimpleDelegate.VoidDelegate finishHandler, bool addLevel = false)
	{
		MyLog.Log ("begin load scene:"+name);
		_isLoading = true;
		_sname = name;
		_finish = finishHandler;
		_isLoadAdd = addLevel;
		_beginTime = Time.time;

		// Bundles are used when the setting asks for them or on any platform other than the
		// Windows editor; otherwise the scene loads from the build.
		if (ResSetting.instance.loadResFromBundle || Application.platform != RuntimePlatform.WindowsEditor)
		{
			BundleInfo bundleInfo = getBundlByScene(name);
			if (bundleInfo == null)
			{
				return;
			}
			_bdName = bundleInfo.name;
			if (_cache.ContainsKey (_bdName) && _cache [_bdName] != null)
			{
				// Cache hit: the bundle is already loaded, so only its use count rises and the
				// scene load starts at once.
				_callNum[_bdName] ++;
				if (addLevel)
				{
					_curAyn = Application.LoadLevelAdditiveAsync(_sname);
				}
				else
				{
					_curAyn = Application.LoadLevelAsync (_sname);
				}
			}
			else
			if (bundleInfo != null)
			{
				// On a cache miss, loadedBD (WWW) and loadedBD2 (create request) are passed as
				// callbacks; a successful one reaches addBD, which starts the scene load.
				ResManager.instance.loadBundle(bundleInfo, loadedBD,null,null,loadedBD2);
			}
		}
		else
		{
			if (addLevel)
			{
				_curAyn = Application.LoadLevelAdditiveAsync(_sname);
			}
			else
			{
				_curAyn = Application.LoadLevelAsync (_sname);
			}
		}
	}

	void loadedBD(WWW www, object info)
	{
		if (string.IsNullOrEmpty(www.error))
		{
			addBD(www.assetBundle);
		}
		else
		{
            // No scene load starts on this path, so update never sees a finished operation and the
            // finish handler is not called.
            MyLog.LogWarning("loaded scene bundle ,scene:"+_sname+" error:"+www.error);
			www.Dispose();
		}
	}

	void loadedBD2(AssetBundleCreateRequest rq, object info)
	{
		addBD(rq.assetBundle);
	}

	void addBD(AssetBundle bd)
	{
		MyLog.Log ("scene bd load time:" + (Time.time - _beginTime));
		_assetBundle = bd;
		// Another loader sharing the static cache may have stored this name meanwhile; the new
		// bundle is then not cached.
		if (!_cache.ContainsKey (_bdName) || _cache [_bdName] == null)
		{
			addCache (_bdName, _assetBundle);
		}
		_assetBundle = null;
		if (_isLoadAdd)
		{
			_curAyn = Application.LoadLevelAdditiveAsync (_sname);
		}
		else
		{
			_curAyn = Application.LoadLevelAsync (_sname);
		}
	}

	void addCache(string name, AssetBundle bd)
	{
		// Eviction runs before the insert: with counts A=3 and B=1, adding C unloads B and caches
		// C with count 1.
		if (_cache.Keys.Count >= _maxCache)
		{
			removeMiniCach();
		}
		if (!_cache.ContainsKey (name) || _cache [name] == null)
		{
			_cache [name] = new Dictionary<string, AssetBundle> ();
		}
		// Stored under its own name too, so containAssetsBundle also finds scene bundles.
		_cache [name][name] = bd;
		_callNum [name] = 1;
	}

	void removeCache(string name)
	{
		if (_cache.ContainsKey (name) && _cache [name] != null)
		{
			foreach (var item in _cache[name].Values)
			{
				// Unload(true) unloads the scene bundle and every sub bundle cached with it, along
				// with objects loaded from them.
				item.Unload (true);
			}
		}
		_cache.Remove (name);
		_callNum.Remove (name);
	}

	void removeMiniCach()
	{
		int min = int.MaxValue;
		string theName = null;
		foreach (var i in _callNum)
		{
			// Only a strictly smaller count replaces the pick, so on a tie the first entry met in
			// enumeration wins.
			if (i.Value < min)
			{
				min = i.Value;
				theName = i.Key;
			}
		}
		if (theName != null)
		{
			removeCache (theName);
		}
	}

	public void update()
	{
		// Only the first poll after completion acts, because _curAyn is then cleared and
		// _isLoading set false until loadScene runs again.
		if (_curAyn != null && _curAyn.isDone && _isLoading)
		{
			_isLoading = false;
			MyLog.Log ("loaded scene:"+_sname+" time:"+(Time.time - _beginTime));
			_curAyn = null;
			if (_finish != null)
			{
				// The handler is cleared before it runs, so a handler that calls loadScene keeps
				// its new handler; loadSubScence then uses whatever _sname is current.
				SimpleDelegate.VoidDelegate handle = _finish;
				_finish = null;
				handle ();
			}
			loadSubScence ();
		}
	}

	BundleInfo getBundlByScene(string name)
	{
		for (int i = 0; i < ResManager.instance.bundleInfo.Length; ++i)
		{
			BundleInfo bundle = ResManager.instance.bundleInfo [i];
			if (bundle.scene == null || bundle.scene.Length <= 0)
			{
				continue;
			}
			bool find = false;
			for (int j = 0; j < bundle.scene.Length; ++j)
			{
				// An entry matches by its scene name, so "Map1" matches "Assets/Map1.unity" but not
				// "Map10". The first bundle in bundleInfo order wins.
				if (System.IO.Path.GetFileNameWithoutExtension(bundle.scene[j]) == name)
				{
					if (find)
					{
                        // This fires only when one bundle lists the name twice, because the search
                        // stops at the first bundle that matches.
                        MyLog.LogWarning("scene in two bundle, scene:"+name);
					}
					find = true;
				}
			}
			if (find)
			{
				return ResManager.instance.bundleInfo [i];
			}
		}
        MyLog.LogWarning("can not find scene bundle ,scene:" + name);
		return null;
	}

	void loadSubScence()
	{
		MyLog.Log ("loadSubScence bein time:" +Time.time);
		// Probes name_1, name_2, and so on, stopping at the first missing number: with Map_1 and
		// Map_3 present, only Map_1 loads.
		int index = 1;
		while(true)
		{
			string n = _sname + "_" + index;
            BundleInfo bundle = getBundleByName(n);

			if (bundle != null)
			{
				if (ResSetting.instance.loadResFromBundle || Application.platform != RuntimePlatform.WindowsEditor)
				{
					// Already cached under any entry: the level loads at once without fetching.
					if (!containAssetsBundle(n))
					{
						// Carries the name, start time and owning scene bundle, so the callback still
						// finds the right cache entry after another scene starts.
						object info = new object[3]{n, Time.time, _bdName};
						ResManager.instance.loadBundle(bundle, loadedSubBD, info,null,loadedSubBD2);
					}
					else
					{
						// These additive loads are not kept in _curAyn, so isLoading and
						// curProcess do not track them.
						Application.LoadLevelAdditiveAsync (n);
					}
				}
				else
				{
					Application.LoadLevelAdditiveAsync(n);
				}
			}
			else
			{
				break;
			}
			index ++;
		}
	}

	void loadedSubBD(WWW www, object info)
	{
		if (string.IsNullOrEmpty(www.error))
		{
			addSubBD(www.assetBundle, info);
		}
		else
		{
            MyLog.LogWarning("loaded scene bundle ,scene:" + _sname + " error:" + www.error);
			www.Dispose();
		}
	}

	void loadedSubBD2(AssetBundleCreateRequest rq, object info)
	{
		addSubBD(rq.assetBundle, info);
	}

	void addSubBD(AssetBundle bd, object info)
	{
		// Holds the sub bundle name, the fetch start time and the owning scene bundle name, in
		// that order.
		object[] infoArr = info as object[];
		string name = (string)infoArr [0];
		float t = (float)infoArr [1];
		string sceneBundleName = (string)infoArr [2];
		MyLog.Log("scene subbd "+name+" load time:"+(Time.time - t));
		// The sub bundle is cached only while the owning scene's entry is still cached; else it
		// is unloaded.
		if (_cache.ContainsKey (sceneBundleName) && _cache [sceneBundleName] != null)
		{
			if (_cache [sceneBundleName] == null)
			{
				_cache [sceneBundleName] = new Dictionary<string, AssetBundle> ();
			}
			_cache [sceneBundleName][name] = bd;
		}
		else if (bd != null)
		{
			bd.Unload (true);
		}
		// Loads the level only if the owner is still cached and is still the current scene bundle;
		// a late callback for an earlier scene just caches the bundle.
		if (_cache.ContainsKey (sceneBundleName) && _cache [sceneBundleName] != null && sceneBundleName == _bdName)
		{
			MyLog.Log("begin scene subbd "+name);
			Application.LoadLevelAdditiveAsync (name);
		}
	}

	BundleInfo getBundleByName(string bdName)
	{
		for (int i = 0; i < ResManager.instance.bundleInfo.Length; ++i)
		{
            BundleInfo bundle = ResManager.instance.bundleInfo[i];
			// Names must match exactly, unlike the scene search, which compares file names without
			// extension.
			if (bundle.name == bdName)
			{
				return ResManager.instance.bundleInfo [i];
			}
		}
		return null;
	}

	bool containAssetsBundle(string name)
	{
		// Searches every inner map, so a sub bundle cached under any scene entry counts.
		foreach (var i in _cache)
		{
			if (i.Value.ContainsKey(name))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// False while a bundle is still being fetched, because _curAyn is only set once the scene load
	/// starts.
	/// </summary>
	public bool isLoading()
	{
		return _curAyn != null;
	}

	public float curProcess()
	{
		// Progress of the main scene load only; it is 0 while a bundle is fetched or when idle.
		if (_curAyn != null)
		{
			return _curAyn.progress;
		}
		return 0;
	}
}

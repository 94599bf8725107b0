/*
 * Loads resources one at a time through ResManager, starting each only after the previous one has
 * finished or failed. Names from addRes go before configs from addResData, even names added during
 * a run. Results are gathered into one dictionary that goes to the finish handler together with
 * the info. Progress across the whole queue goes to the process handler. startLoad is ignored
 * while a run is active, and items added during a run raise the total.
 */
using System.Collections.Generic;

// 资源Queue下载器
// 按传入的顺序下载资源
public class ResQueueLoader
{
	// 下载完成处理器
	public delegate void QueueLoadFinish(Dictionary<string,object> result, object info);
	// 每完成一个回调
	public delegate void QueueLoadOneFinish(string key, ResConfig config, object result, object info);
	// 进度处理器
	public delegate void QueueLoadProcess (string url, float curProcess, float totalProcess, object info);
	
	// 下载资源列表
	List<string> _loadUrl;
	List<ResConfig> _resData;
	
	// 资源管理
	ResManager _resMan;
	
	/// 资源总数
	int _totalRes;
	// 下载中
	bool _isLoading;
	// 完成事件
	QueueLoadFinish _finishHandler;
	// 执行事件
	QueueLoadProcess _processHandler;
	// 单个完成回调
	QueueLoadOneFinish _finishOneHandler;
	// 附加参数
	object _info;
	// 当前加载
	string _curRes;
	// 当前配置
	ResConfig _curConfig;
	// 返回结果
	Dictionary<string,object> _result;


	public ResQueueLoader(ResManager resMan)
	{
		_loadUrl = new List<string>();
		_resData = new List<ResConfig>();
		_resMan = resMan;
	}

	// 添加资源
	public void addRes(string resName)
	{
		_loadUrl.Add(resName);
		// 下载中
		if(_isLoading)
		{
			_totalRes++;
		}
	}

	public void addResData(ResConfig rData)
	{
		_resData.Add (rData);
		if(_isLoading)
		{
			_totalRes++;
		}
	}
	
	// 开始下载
	public void  startLoad (QueueLoadFinish finishHandler, object info = null, QueueLoadProcess processHandler= null, QueueLoadOneFinish oneHandle = null)
	{
		if(_isLoading){
			return;
		}
		// Items added before the start are counted here; items added later are counted by addRes
		// and addResData.
		_totalRes = _loadUrl.Count + _resData.Count;
		if (_totalRes <= 0) {
			_totalRes = _resData.Count;
		}
		_isLoading = true;
		_finishHandler = finishHandler;
		_processHandler = processHandler;
		_finishOneHandler = oneHandle;
		_info = info;
		_curRes = null;
		_curConfig = null;
		// With both lists empty, loadNext finishes at once and the finish handler runs from inside
		// this call with a null dictionary.
		loadNext ();
	}

	void loadNext()
	{
		// 检查下一步是否没有下载了
		if(_loadUrl.Count <= 0 && _resData.Count <= 0) {
			loadFinish();
			return ;
		}
		if(_result == null) {
			_result = new Dictionary<string, object>();
		}
		if (_loadUrl.Count > 0) {
			string resPath = _loadUrl[0];
			// The item leaves its list before its load starts, so the remaining counts that
			// loadOneProcess reads already exclude it.
			_loadUrl.RemoveAt(0);
			_curRes = resPath;
			_curConfig = null;
			_resMan.load(resPath, loadOneFinish, null, loadOneError, loadOneProcess);
		} else {
			ResConfig resCfg = _resData[0];
			_resData.RemoveAt(0);
			_curConfig = resCfg;
			_curRes = _curConfig.rInfo.name;
			_resMan.loadByConfig(resCfg, loadOneFinish, null, loadOneError, loadOneProcess);
		}
	}

	#region 加载回调处理
	// 下载一个完成
	void loadOneFinish(object res,object info)
	{
		if(_result == null) {
			_result = new Dictionary<string, object>();
		}
		// Only items loaded by name are stored on success; config items reach the caller only
		// through the one-finish handler.
		if (_curConfig == null && _curRes != null) {
			_result [_curRes] = res;
		}
		// 无错误发生
		if (res != null) {
			if(_curRes != null)
			{
				MyLog.Log("load queue one ok:"+_curRes);
			}
			if(_curConfig != null)
			{
				MyLog.Log("load queue one ok:"+_curConfig.rInfo.name);
			}
			// 调用单个完成事件
			if(_finishOneHandler != null)
			{
				// The info passed here comes from ResManager's callback, not the info given to
				// startLoad.
				_finishOneHandler(_curRes, _curConfig, res, info);
			}
			// 下载完成，加载下一个
			loadNext();
		} else {
			// A null result counts as a failure; loadOneError records it and moves on to the next
			// item, so a failure does not stop the queue.
			loadOneError("load queue one fail", info);
		}
	}
	
	// 加载失败事件
	void loadOneError(string mes, object info)
	{
		if(_result == null) {
			_result = new Dictionary<string, object>();
		}
		if(_curRes != null)
		{
			// Config items also set their name here, so they show up in the result only when they
			// failed.
			_result[_curRes] = null;
		}
		if(_curRes != null)
		{
			MyLog.LogWarning("load queue one fail:"+_curRes);
		}
		if(_curConfig != null)
		{
			MyLog.LogWarning("load queue one fail:"+_curConfig.rInfo.name);
		}
		loadNext();
	}
	
	//下载进度处理
	void loadOneProcess(float process, object info)
	{
		if(_processHandler == null) {
			return;
		}

        // With 4 items in total and 2 still queued, the current item is the second: (4-2-1)/4 =
        // 0.25 is done before it, and halfway through it adds 0.5/4 for 0.375.
        float totalProcess = (float)(_totalRes - (_loadUrl.Count + _resData.Count) - 1) / _totalRes
				+ process/_totalRes;
		_processHandler(_curRes, process, totalProcess, _info);
	}
	//下载完成
	void loadFinish()
	{
		MyLog.Log("load queue finish");
		_processHandler = null;
		_totalRes = 0;
		_curRes = null;
		_curConfig = null;

		// State is cleared before the handler runs, so the handler can add items and call
		// startLoad again.
		_isLoading = false;
		Dictionary<string,object> res = _result;
		_result = null;
		QueueLoadFinish fHandle = _finishHandler;
		_finishHandler = null;
		object info = _info;
		_info = null;
		if (fHandle != null) {
			fHandle(res, info);
		}
	}
	#endregion
}

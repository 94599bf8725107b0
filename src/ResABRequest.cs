/*
 * Holds one pending asset-bundle load: the engine's create request with the config, bundle info
 * and callbacks to run when it completes; param and finish2 default to null.
 */
using UnityEngine;

public class ResABRequest
{
	// 请求
	public AssetBundleCreateRequest request;
	// 资源配置文件
	public ResConfig rConfig;
	// ab包信息
	public BundleInfo bdInfo;
	// 完成事件
	public ResManager.LoadFinish rFinish;
	// 附加参数
	public object rParam;
	// 完成事件-带参数
	public CallbackLoader.BundleFileCallBack rFinish2;
    // 构造函数
    public ResABRequest (AssetBundleCreateRequest rq, ResConfig config, ResManager.LoadFinish finish, object param = null, CallbackLoader.BundleFileCallBack finish2 = null)
	{
		request = rq;
		rConfig = config;
		rFinish = finish;
		rParam = param;
		rFinish2 = finish2;
	}
}

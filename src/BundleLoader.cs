/*
 * Loads one asset asynchronously from an already-open AssetBundle and shares its progress and
 * completion among any number of callbacks. load records callbacks with their parameters and
 * starts the request on the first call. update must then be called each frame to fire progress
 * callbacks and, once the request is done, the finish callbacks. After finishing, all state is
 * cleared so the same object can load again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BundleLoader
{

    /// <summary>
    /// Receives the pending request (null when the asset is not in the bundle) and the param
    /// registered with this callback.
    /// </summary>
    public delegate void BundleLoaderCallBack(AssetBundleRequest request, System.Object param);
    private bool _isFinished = false;
    private AssetBundleRequest _request;
    private string _bundlePath;
    private AssetBundle _bundle;
    /// <summary>
    /// _finish, _process and _param are parallel lists: entry i of each comes from the same load
    /// call, and callDelegateList relies on that alignment.
    /// </summary>
    private List<BundleLoaderCallBack> _finish;
    private List<BundleLoaderCallBack> _process;
    private List<System.Object> _param;

    public bool isFinished
    {
        get
        {
            return _isFinished;
        }
        private set
        {
            _isFinished = value;
        }
    }

    public string bundlePath
    {
        get
        {
            return _bundlePath;
        }
    }

    public AssetBundle bundle
    {
        get
        {
            return _bundle;
        }
    }

    public void load(string bundlePath, AssetBundle bundle, Type type, BundleLoaderCallBack finish = null, System.Object param = null, BundleLoaderCallBack process = null)
    {
        if (_finish == null)
        {
            _finish = new List<BundleLoaderCallBack>();
        }

        if (_process == null)
        {
            _process = new List<BundleLoaderCallBack>();
        }

        if (_param == null)
        {
            _param = new List<System.Object>();
        }


        // Callbacks are accepted only when the loader is idle or for the same path and bundle
        // already loading; && binds before ||, so the first pair is tested together.
        if (_bundlePath == null && _bundle == null || isEqual(bundlePath, bundle))
        {
            // A call with neither callback registers nothing, but still starts the load below if
            // none is running.
            if (finish != null || process != null)
            {
                _finish.Add(finish);
                _process.Add(process);
                _param.Add(param);
            }
        }
        else
        {
            Debug.LogError("error load");
        }

        if (_request == null)
        {
            _bundle = bundle;
            _bundlePath = bundlePath;
            // A missing asset finishes at once: finish callbacks run with a null request, then the
            // loader is reset.
            if (!bundle.Contains(bundlePath))
            {
                _isFinished = true;
                callDelegateList(_finish);
                destroy();
            }
            else
            {
                _isFinished = false;
                _request = bundle.LoadAssetAsync(bundlePath,type);
            }
        }
    }

    public bool isEqual(string bundlePath, AssetBundle bundle)
    {
        return _bundlePath != null && _bundle != null && _bundlePath.Equals(bundlePath) && _bundle == bundle;
    }

    public void update()
    {
        if (_request != null)
        {
            // Progress callbacks run on every frame while the request is pending, including the
            // frame it completes, and always before the finish callbacks.
            callDelegateList(_process);
            if (_request.isDone)
            {
                _isFinished = true;
                callDelegateList(_finish);
                destroy();
            }                
        }
    }
    private void callDelegateList(List<BundleLoaderCallBack> calls)
    {
        if (calls == null)
        {
            return;
        }

        for (int i = 0; i < calls.Count; i++)
        {
            if (calls[i] != null)
            {
                calls[i](_request, _param[i]);
            }
        }
    }

    private void destroy()
    {
        _request = null;
        _bundle = null;
        _bundlePath = null;
        _finish = null;
        _process = null;
        _param = null;
    }
}

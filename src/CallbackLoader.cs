/*
 * Downloads one URL with WWW and shares the result among callbacks registered by repeated load
 * calls for that URL. The first load starts the request; later loads with the same URL only append
 * their callbacks, and a different URL is logged as an error. update, called each frame, fires
 * progress callbacks and, once the download finishes or reports an error, the finish callbacks,
 * then clears all state.
 */
using UnityEngine;
using System.Collections.Generic;

public class CallbackLoader
{
    /// <summary>
    /// Callbacks get the WWW object and the param passed alongside them in load.
    /// </summary>
    public delegate void LoaderCallBack(WWW www, System.Object param);
    public delegate void BundleFileCallBack(AssetBundleCreateRequest rq, System.Object param);

    private WWW _www;
    private bool _isFinished = false;
    private List<LoaderCallBack> _finish;
    private List<LoaderCallBack> _process;
    private List<System.Object> _param;

    public WWW www
    {
        get
        {
            return _www;
        }
        private set
        {
            _www = value;
        }
    }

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

    public string curUrl()
    {
        if (_www != null)
        {
            return _www.url;
        }

        return null;
    }


    public void load(string url, LoaderCallBack finish = null, System.Object param = null, LoaderCallBack process = null)
    {
        if (_finish == null)
        {
            _finish = new List<LoaderCallBack>();
        }

        if (_process == null)
        {
            _process = new List<LoaderCallBack>();
        }

        if (_param == null)
        {
            _param = new List<object>();
        }


        if (_www == null)
        {
            _isFinished = false;
            _www = new WWW(url);
        }

        // A mismatch means another download is in flight; the new callbacks are then dropped and
        // only the error is logged.
        if (_www.url.Equals(url))
        {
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

    }

    public void update()
    {
        if (_www != null && !_isFinished)
        {
            callDelegateList(_process);
            if (_www.isDone || _www.error != null)
            {
                _isFinished = true;
                // The finish list is detached from the field before the calls run, while _www and
                // _param stay set for them.
                List<LoaderCallBack> returns = _finish;
                _finish = null;
                callDelegateList(returns);
                destroy();
            }
        }
    }

    private void callDelegateList(List<LoaderCallBack> calls)
    {
        if (calls == null)
        {
            return;
        }

        for (int i = 0; i < calls.Count; i++)
        {
            if (calls[i] != null)
            {
                calls[i](_www, _param[i]);
            }
        }
    }

    private void destroy()
    {
        _www = null;
        _finish = null;
        _process = null;
        _param = null;

    }
}

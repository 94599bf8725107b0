/*
 * Base for windows driven by UIManager. initComponent wires a close button and the panel, and open
 * and close subscribe and unsubscribe the window's registered MvcEventDispatcher handlers. Each
 * lifecycle call and the isOpen flag are passed on to the windows in _subWin. Subclasses override
 * the virtual hooks, and the close button goes back through UIManager.closeWindow so the manager's
 * lists stay in step.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class WindowBase : MonoBehaviour
{
    //WindowBase

    public string windowName
    {
        get { return _wName; }
        // Only the first non-null assignment takes effect; later ones are ignored.
        set
        {
            if (_wName == null)
            {
                _wName = value;
            }
        }
    }

    public Transform mTransform
    {
        get
        {
            if (_transform == null)
            {
                _transform = transform;
            }
            return _transform;
        }
    }

    public UIPanel panel
    {
        get { return _panel; }
        // Same set-once rule as windowName; initComponent writes _panel directly and so is not
        // bound by it.
        set
        {
            if (_panel == null)
            {
                _panel = value;
            }
        }
    }

    public bool isOpen
    {
        get { return _isOpen; }
        set
        {
            // Passed to every sub-window, and on down through their own setters.
            _isOpen = value;
            for (int i = 0; i < _subWin.Count; i++)
            {
                _subWin[i].isOpen = value;
            }
        }
    }

    public bool isFullScreen = true; //  是否全屏打开，全屏打开会自动关闭
    public bool playOpen = true; // 是否要播放打开动画

    private string _wName;
    protected Transform _transform;
    protected UIPanel _panel;
    protected List<string> _eventTypes;
    protected List<EventDispatcher.EventDelegate> _events;
    private bool _isOpen;

    /// <summary>
    /// Looks for a direct child named closeBtn, then CloseBtn. A UIEventListener there has its
    /// onClick replaced; without one, a UIButton gets closeWin added to its onClick list. The
    /// sub-windows in _subWin at this point are initialised too.
    /// </summary>
    public virtual void initComponent()
    {
        _transform = transform;
        _panel = GetComponent<UIPanel>();
        GameObject closeBtnObj = null;
        Transform closeBtnTransform = _transform.Find("closeBtn");
        if (closeBtnTransform == null)
        {
            closeBtnTransform = _transform.Find("CloseBtn");
        }

        if (closeBtnTransform != null)
        {
            closeBtnObj = closeBtnTransform.gameObject;
        }

        if (closeBtnObj != null)
        {
            UIEventListener closeBtn = closeBtnObj.GetComponent<UIEventListener>();
            if (closeBtn != null)
            {
                closeBtn.onClick = closeBtnClick;
            }
            else
            {
                UIButton uiBtn = closeBtnObj.GetComponent<UIButton>();
                if (uiBtn != null)
                {
                    EventDelegate.Add(uiBtn.onClick, closeWin);
                }
            }
        }

        for (int i = 0; i < _subWin.Count; i++)
        {
            _subWin[i].initComponent();
        }
    }

    /// <summary>
    /// Handlers are kept in two parallel lists and subscribed only during open, so one added while
    /// the window is open takes effect from the next open.
    /// </summary>
    public void addUpdateEvent(string type, EventDispatcher.EventDelegate handler)
    {
        if (_eventTypes == null)
        {
            _eventTypes = new List<string>();
            _events = new List<EventDispatcher.EventDelegate>();
        }
        _eventTypes.Add(type);
        _events.Add(handler);
    }

    public virtual void open()
    {
        if (_eventTypes != null)
        {
            for (int i = 0; i < _eventTypes.Count; i++)
            {
                MvcEventDispatcher.instance.addEventListener(_eventTypes[i], _events[i]);
            }
        }

        for (int i = 0; i < _subWin.Count; i++)
        {
            _subWin[i].open();
        }
    }

    /// <summary>
    /// UIManager calls this on every loadWindow, even for a window that is already open.
    /// </summary>
    public virtual void updateByModle(object initData)
    {

    }

    public virtual void close()
    {
        if (_eventTypes != null)
        {
            for (int i = 0; i < _eventTypes.Count; i++)
            {
                MvcEventDispatcher.instance.removeEventListener(_eventTypes[i], _events[i]);
            }
        }

        for (int i = 0; i < _subWin.Count; i++)
        {
            _subWin[i].close();
        }
    }

    public virtual void topOrBottomUI(bool isTop)
    {
        for (int i = 0; i < _subWin.Count; i++)
        {
            _subWin[i].topOrBottomUI(isTop);
        }
    }

    private void closeBtnClick(GameObject obj)
    {
        closeWin();
    }

    /// <summary>
    /// Goes through UIManager, so the window also leaves the open list and the shield is re-placed
    /// instead of the window only being hidden.
    /// </summary>
    protected virtual void closeWin()
    {
        UIManager.instance.closeWindow(windowName);
    }

    protected List<WindowBase> _subWin = new List<WindowBase>();

}

// Stand-in for FairyGUI's Stage, GRoot, Window, UIConfig and UIContentScaler: windows are shown into GRoot or a
// named layer of it, with FairyGUI's Window hooks (OnInit once, DoShowAnimation, OnShown, DoHideAnimation, OnHide).
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public static class UIConfig
    {
        public static string defaultFont = "";
    }

    public class UIContentScaler
    {
        public enum ScreenMatchMode
        {
            MatchHeight
        }
    }

    /// <summary>The UI's root object, which also plays the UI's sounds. A fresh engine (EngineLoop.Reset) gets a fresh stage.</summary>
    public class Stage
    {
        static Stage _inst;

        public GameObject gameObject { get; private set; }

        public static Stage inst
        {
            get
            {
                if (_inst == null || _inst.gameObject == null)
                {
                    _inst = new Stage();
                    _inst.gameObject = new GameObject("Stage");
                    Object.DontDestroyOnLoad(_inst.gameObject);
                    _inst.gameObject.AddComponent<AudioSource>();
                }
                return _inst;
            }
        }
    }

    public class GRoot : GComponent
    {
        static GRoot _inst;
        Stage _stage;
        int _designHeight;
        GObject _modalLayer;
        internal readonly List<Window> windows = new List<Window>();

        public static GRoot inst
        {
            get
            {
                if (_inst == null || _inst._stage != Stage.inst)
                {
                    _inst = new GRoot { _stage = Stage.inst, name = "GRoot" };
                }
                return _inst;
            }
        }

        /// <summary>The root's size is the screen's, divided by the content scale factor.</summary>
        public override float width
        {
            get { return Screen.width / ScaleFactor(); }
        }

        public override float height
        {
            get { return Screen.height / ScaleFactor(); }
        }

        float ScaleFactor()
        {
            return _designHeight > 0 ? (float)Screen.height / _designHeight : 1f;
        }

        /// <summary>Scales the UI so that the design height fills the screen's height, whatever the screen's size.</summary>
        public void SetContentScaleFactor(int designResolutionX, int designResolutionY, UIContentScaler.ScreenMatchMode screenMatchMode)
        {
            _designHeight = designResolutionY;
        }

        /// <summary>The layer put behind the top modal window; a click on it is the window's to handle.</summary>
        public GObject GetModalWindow
        {
            get { return _modalLayer ?? (_modalLayer = new GObject { name = "modalLayer" }); }
        }

        internal void AdjustModalLayer()
        {
            Window top = windows.FindLast(w => w.modal && w.isShowing);
            GObject layer = GetModalWindow;
            if (layer.parent != null)
            {
                layer.parent.RemoveChild(layer);
            }
            if (top == null)
            {
                return;
            }
            layer.width = width;
            layer.height = height;
            top.parent.AddChildAt(layer, top.parent.GetChildIndex(top));
        }
    }

    public class Window : GComponent
    {
        GComponent _contentPane;
        bool _inited;

        public bool modal;

        public bool isShowing
        {
            get { return parent != null; }
        }

        /// <summary>The window takes its content's size.</summary>
        public GComponent contentPane
        {
            get { return _contentPane; }
            set
            {
                if (_contentPane != null)
                {
                    RemoveChild(_contentPane);
                }
                _contentPane = value;
                AddChild(value);
                width = value.width;
                height = value.height;
            }
        }

        /// <summary>Shows the window in the named child layer of GRoot (made by the game), or in GRoot if there is none.</summary>
        public void Show(string layer)
        {
            ShowIn(GRoot.inst.GetChild(layer) as GComponent ?? GRoot.inst);
        }

        /// <summary>A window already shown in that layer comes to the front; otherwise it is added and animated in.</summary>
        void ShowIn(GComponent layer)
        {
            GRoot root = GRoot.inst;
            root.windows.Remove(this);
            root.windows.Add(this);
            bool shown = parent == layer;
            layer.AddChild(this);
            if (!shown)
            {
                if (!_inited)
                {
                    _inited = true;
                    OnInit();
                }
                DoShowAnimation();
            }
            root.AdjustModalLayer();
        }

        public void Hide()
        {
            if (isShowing)
            {
                DoHideAnimation();
            }
        }

        public void HideImmediately()
        {
            if (isShowing)
            {
                parent.RemoveChild(this);
                GRoot.inst.windows.Remove(this);
                OnHide();
                GRoot.inst.AdjustModalLayer();
            }
        }

        /// <summary>Centres the window on the root.</summary>
        public void CenterOn(GRoot r, bool restraint)
        {
            x = (int)((r.width - width) / 2);
            y = (int)((r.height - height) / 2);
        }

        protected virtual void OnInit()
        {
        }

        protected virtual void OnShown()
        {
        }

        protected virtual void OnHide()
        {
        }

        protected virtual void DoShowAnimation()
        {
            OnShown();
        }

        protected virtual void DoHideAnimation()
        {
            HideImmediately();
        }
    }
}

/*
 * Keeps one shared registry of NGUI windows keyed by resource name. loadWindow fetches a prefab
 * through ResManager or reuses a cached instance, and loadedWindowHandler instantiates it under
 * the UIRoot, opens it, plays the open tween and pushes it onto the open list. The open list runs
 * from oldest to newest. Each change to it calls sortWindow, which moves the shared shield panel
 * just beneath the newest open window, or beneath the last active top panel, through UISortManager
 * layers, then schedules a render-queue refresh. Closing only deactivates a window and keeps it
 * cached; destroyWin is where an instance and its resource are freed. initUI must run before the
 * loading bars and open tweens are available.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UIManager
{

    /// <summary>
    /// Created on first read with new; every later read returns the same object.
    /// </summary>
    public static UIManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIManager();
            }

            return _instance;
        }

        private set
        {

            _instance = value;
        }
    }

    /// <summary>
    /// Looks up the scene's UIRoot once and caches its GameObject; windows, loading bars and the
    /// shield are all parented here. With no UIRoot in the scene the lookup returns null and
    /// reading gameObject from it fails.
    /// </summary>
    public GameObject uiParent
    {
        get
        {
            if (_uiParent == null)
            {
                _uiParent = UnityEngine.Object.FindObjectOfType<UIRoot>().gameObject;
            }
            return _uiParent;
        }
    }
    /// <summary>
    /// Same UIRoot lookup as uiParent, cached separately as a Transform.
    /// </summary>
    public Transform uiParentByTransform
    {
        get
        {
            if (_uiParenttf == null)
            {
                _uiParenttf = UnityEngine.Object.FindObjectOfType<UIRoot>().transform;
            }
            return _uiParenttf;
        }
    }

    public Camera uiCamera
    {
        get
        {
            return _uiCamera;
        }
    }

    public Camera effectCamera
    {
        get
        {
            return _effectCamera;
        }
    }

    /// <summary>
    /// Open windows in the order they were last brought up; sortWindow and shieldClick treat the
    /// last entry as the topmost window.
    /// </summary>
    public List<WindowBase> openList
    {
        get
        {
            return _openList;
        }
    }

    /// <summary>
    /// Panels registered through addTopPanel. Only the active ones count, and while any is active
    /// the shield goes under the last of them instead of under the newest window.
    /// </summary>
    public List<UIPanel> topPanels
    {
        get { return _topPanels; }
    }

    public GameObject shield; //遮罩
    public GameObject loading; //读条
    public GameObject resNullCube; // 场景资源找不到 Cube
    public PreLoading preLoading; //myApplication引用 没用
    public GameObject fightLoading; // 主持场景 没用

    private static UIManager _instance;
    private GameObject _uiParent;
    private Transform _uiParenttf;

    ///唯一的摄像机
    private Camera _effectCamera;
    //视图
    private Dictionary<string, WindowBase> _windows = new Dictionary<string, WindowBase>();
    //顶层界面
    private Dictionary<string, bool> _topMes = new Dictionary<string, bool>();
    // 遮罩
    private GameObject _shield;
    // 中心进度条Loading
    private GameObject _loading;
    // 断线重连Loading
    private GameObject _mesLoading;
    // 旋转Loading
    private LoadingUI _loadingUI;

    // private resource
    private bool _isShowLoading;
    private List<WindowBase> _openList = new List<WindowBase>();
    private Camera _uiCamera;
    private List<UIPanel> _topPanels = new List<UIPanel>();

    //panel弹出动画
    private TweenScale _uiTween3;
    /// <summary>
    /// Template tweens read from the loading prefab in initUI. playWinOpen copies their offsets,
    /// values, durations and curves onto each window the first time it opens.
    /// </summary>
    private TweenPosition _uiTween1;
    private TweenAlpha _uiTween2;

    #region publichandler  回调处理类

    private void Awake() {
        _instance = this;
        _uiCamera = GameObject.Find("UI/UICamera").GetComponent<Camera>();
        _effectCamera = GameObject.Find("UI/UI3DEffectCamera").GetComponent<Camera>();
    }

    /// <summary>
    /// Needs the UIRoot and both UI cameras to exist. It reads the loading prefab and keeps its
    /// three uiTween components as open-animation templates. It instantiates the barLoading and
    /// mesLoading children under uiParent on the prefab's layer and registers both panels at the
    /// end of LayerLoading, above the normal UI layers. Both start hidden.
    /// </summary>
    public void initUI() {
        _uiCamera = GameObject.Find("UI/UICamera").GetComponent<Camera>();
        _effectCamera = GameObject.Find("UI/UI3DEffectCamera").GetComponent<Camera>();

        loading = ResManager.instance.getRes("pre_ui_man_loading") as GameObject;
        _uiTween1 = loading.transform.Find("uiTween").GetComponent<TweenPosition>();
        _uiTween2 = loading.transform.Find("uiTween").GetComponent<TweenAlpha>();
        _uiTween3 = loading.transform.Find("uiTween").GetComponent<TweenScale>();


        _loading = NGUITools.AddChild(uiParent, loading.transform.Find("barLoading").gameObject);
        _loadingUI = _loading.GetComponent<LoadingUI>();
        _mesLoading = NGUITools.AddChild(uiParent, loading.transform.Find("mesLoading").gameObject);

        NGUITools.SetLayer(_mesLoading.gameObject, loading.layer);
        NGUITools.SetLayer(_loading.gameObject, loading.layer);

        UISortManager.instance.addPanelToLayer(_loading.GetComponent<UIPanel>(), UISortManager.LayerLoading, int.MaxValue);
        UISortManager.instance.addPanelToLayer(_mesLoading.GetComponent<UIPanel>(), UISortManager.LayerLoading, int.MaxValue);

        _loading.SetActive(false);
        _mesLoading.SetActive(false);
        // The prefab reference is dropped once its pieces exist, so showLoading and
        // showConnectLoading find loading null and rely on the instances made here.
        loading = null;

    }

    /// <summary>
    /// Removes the window from the cache and the open list and destroys its GameObject. The shield
    /// is re-placed only if that window had been open. The resource is released through ResManager
    /// even when no instance was cached.
    /// </summary>
    public void destroyWin(string resName){
        if (_windows.ContainsKey(resName)){
            WindowBase win = _windows[resName];
            bool isOpen = _openList.Contains(win);
            _openList.Remove(win);
            _windows.Remove(resName);
            GameObject.Destroy(win.gameObject);
            if (isOpen){
                sortWindow();
            }
        }
        ResManager.instance.delRes(resName);
    }

    /// <summary>
    /// Opens a window by resource name. A cached instance is reused at once. Otherwise the prefab
    /// is loaded through ResManager, loadedWindowHandler runs when it arrives, and
    /// loadedWinErrorHandler runs on failure.
    /// </summary>
    public void loadWindow(string resName, object updateData = null, LoadedWindowHandler loadedHandler = null,
        object loadedInfo = null, bool showLoadingIn = true, bool showShield = true, float alpha = 0.5f,
        int layer = UISortManager.LayerUI){
        WindowBase win;
        _windows.TryGetValue(resName, out win);
        // loadedWindowHandler reads this array back by position, so its order must match the
        // indexes read there or the casts in that method fail.
        object[] info = new object[] {resName, updateData, loadedHandler, loadedInfo, showShield, alpha, layer};
        if (win == null){
            ResManager.instance.load(resName, loadedWindowHandler, info, loadedWinErrorHandler);
        }
        else{
            // A null loaded object is enough here because the handler finds the window in _windows
            // and never reads winObj.
            loadedWindowHandler(null, info);
        }
    }

    /// <summary>
    /// Serves both paths of loadWindow. A first load instantiates the prefab under uiParent, names
    /// it, runs initComponent and caches it. For a window that is already open, open() and the
    /// tween are skipped, but the window still moves to the top, is re-sorted and gets updateData
    /// again.
    /// </summary>
    private void loadedWindowHandler(object winObj, object info){
        object[] infoArr = info as object[];
        string resName = infoArr[0] as string;
        object updateData = infoArr[1];
        LoadedWindowHandler loadedHandler = infoArr[2] as LoadedWindowHandler;
        object loadedInfo = infoArr[3];
        // Unboxing casts: these entries must be exactly a float and an int, as packed in
        // loadWindow.
        float alpha = ((float)infoArr[5]);
        int layer = (int) infoArr[6];

        WindowBase win;
        _windows.TryGetValue(resName, out win);
        if (win == null){
            if (winObj == null){
                MyLog.LogWarning("winObj is null " + infoArr[0]);
                return;
            }

            if (!(winObj is GameObject)){
                MyLog.LogWarning(resName + " is not GameObject,is " + winObj + " type:" + winObj.GetType());
                return;
            }
            GameObject obj = (GameObject)winObj;
            // windowName and panel are set-once properties on WindowBase, so these first
            // assignments are the ones that last.
            win = NGUITools.AddChild(uiParent, obj).GetComponent<WindowBase>();
            win.windowName = resName;
            win.panel = win.GetComponent<UIPanel>();

            if (win == null) {
                MyLog.LogError("can not find windowbase, name " + resName);
            }
            win.initComponent();
            // Once cached, a second loadWindow for the same name reuses this instance instead of
            // loading the prefab again.
            _windows[resName] = win;
            addTopMes(resName);
        }

        // Read before the flag is set, so the tween below plays only on a change from closed to
        // open.
        bool isOpening = win.isOpen;

        if (!isOpening){
            NGUITools.SetActive(win.gameObject, true);
            win.open();
            // Setting isOpen also sets it on every sub-window.
            win.isOpen = true;
        }

        // 弹出动画
        if (!isOpening && resName != "pre_ui_role_create")
        {
            // Skipped for pre_ui_role_create and for windows that were already open.
            playWinOpen(win.gameObject);
        }
        // 特殊处理 入口界面

        if (resName == "pre_ui_dialog_ui")
        {
            // pre_ui_dialog_ui is always placed in LayerUITop, whatever layer the caller asked
            // for.
            layer = UISortManager.LayerUITop;
        }
        // Moves the window to the end of the open list and to the end of its layer, so the newest
        // request becomes the topmost window even if it was already open.
        addOpenWin(win, layer);
        sortWindow();

        // Runs on every request, including repeats for an open window, so updateData refreshes its
        // contents.
        win.updateByModle(updateData);
        if (loadedHandler != null){
            loadedHandler(win, loadedInfo);
        }

        // Listeners get the window's resource name under the key win.
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam(MvcEventType.UIOpen, new string[] {"win"},
            new object[] {resName}));
    }

    //UI弹出动画
    public void playWinOpen(GameObject go)
    {
        //位置动画
        TweenPosition tP = go.GetComponent<TweenPosition>();
            // Each of the three tweens is created on the window once from its template, then only
            // reset and replayed. A missing template returns from the whole method, so the tweens
            // after it do not play either.
            if(_uiTween1==null)
                return;
            if (tP == null)
            {
                tP = go.AddComponent<TweenPosition>();
                // The start is an offset from the window's position at its first open, and the end
                // is that position. Example: a window at (0,0,0) with a template offset of
                // (0,-50,0) slides from (0,-50,0) to (0,0,0), and later opens reuse those values.
                tP.from = go.transform.position + _uiTween1.from;
                tP.to = go.transform.position;
                tP.duration = _uiTween1.duration;
                tP.animationCurve = _uiTween1.animationCurve;
            }

        if (tP != null)
        {
            tP.ResetToBeginning();
            tP.Play();
        }

        //透明动画
        TweenAlpha tA = go.GetComponent<TweenAlpha>();

            if(_uiTween2==null)
                return;
            if (tA == null)
            {
                tA = go.AddComponent<TweenAlpha>();
                tA.from = _uiTween2.from;
                tA.to = _uiTween2.to;
                tA.duration = _uiTween2.duration;
                tA.animationCurve = _uiTween2.animationCurve;
            }

        if (tA != null)
        {
            tA.ResetToBeginning();
            tA.Play();
        }

        //缩放比例动画
        TweenScale tS = go.GetComponent<TweenScale>();
        if (_uiTween3 == null)
            return;
        if (tS == null)
        {
            // Any clipped child panel blocks the scale tween: playOpen is cleared on the window
            // and no TweenScale is added, so the same check runs and fails again on later opens.
            bool isOpenAni = true;
            UIPanel[] childUIPanel = go.GetComponentsInChildren<UIPanel>(true);
            for (int i = 0; i < childUIPanel.Length; i++)
            {
                if (childUIPanel[i].clipping != UIDrawCall.Clipping.None)
                {
                    go.GetComponent<WindowBase>().playOpen = false;
                    isOpenAni = false;
                    break;
                }
            }
            if (isOpenAni)
            {
                tS = go.AddComponent<TweenScale>();
                tS.from = _uiTween3.from;
                tS.to = _uiTween3.to;
                tS.duration = _uiTween3.duration;
                tS.animationCurve = _uiTween3.animationCurve;
                // Runs on scaled time, so it does not advance while Time.timeScale is zero.
                tS.ignoreTimeScale = false;
            }
        }
        if (tS != null)
        {
            tS.ResetToBeginning();
            tS.Play();
        }


    }

    /// <summary>
    /// Load failures are only logged; the caller's loadedHandler is not called for them.
    /// </summary>
    private void loadedWinErrorHandler(string mes, object info){
        MyLog.Log("load win error:" + mes);
    }

    /// <summary>
    /// Remove then Add moves a window that is already listed to the end instead of listing it
    /// twice. int.MaxValue makes UISortManager append the panel at the top of the layer.
    /// </summary>
    private void addOpenWin(WindowBase winBase, int layer){
        UIPanel panel = winBase.panel;
        _openList.Remove(winBase);
        _openList.Add(winBase);

        UISortManager.instance.addPanelToLayer(panel, layer, int.MaxValue);
    }

    /// <summary>
    /// Scans from the newest window down and returns the index of the newest full-screen one, or -1
    /// when there is none.
    /// </summary>
    private int getLastFullScreenWinIdx(){
        for (int i = _openList.Count - 1; i >= 0; i--){
            if (_openList[i].isFullScreen){
                return i;
            }
        }

        return -1;
    }

    private void setWinObj(string name, WindowBase winBase){
        _windows[name] = winBase;
    }

    /*
        关闭所有已打开窗口，pre_ui_union_task 除外
     */

    public void closeAllWindow(){
        // Each closed window triggers its own sortWindow. Unlike closeWindow, this dispatches no
        // UIClose event.
        Dictionary<string, WindowBase>.ValueCollection coll = _windows.Values;
        foreach (WindowBase winBase in coll){
            if (winBase != null && winBase.isOpen && winBase.windowName!="pre_ui_union_task"){
                winBase.close();
                winBase.isOpen = false;
                _openList.Remove(winBase);
                NGUITools.SetActive(winBase.gameObject, false);
                sortWindow();
            }
        }
    }

    /// <summary>
    /// Hides the window and drops it from the open list, but keeps it in _windows, so the next
    /// loadWindow reopens the same instance. Null, empty, unknown or already closed names do
    /// nothing.
    /// </summary>
    public void closeWindow(string name){
        if (string.IsNullOrEmpty(name)){
            return;
        }

        WindowBase winBase;
        _windows.TryGetValue(name, out winBase);
        if (winBase != null && winBase.isOpen){
            // isOpen is cleared before close(), so sub-windows are already marked closed when
            // their own close runs.
            winBase.isOpen = false;
            winBase.close();
            _openList.Remove(winBase);
            NGUITools.SetActive(winBase.gameObject, false);
            sortWindow();

            MvcEventDispatcher.instance.dispatch(new EventSimpleParam(MvcEventType.UIClose, winBase));
        }
    }

    /// <summary>
    /// Closes the newest full-screen window, which may lie under newer windows that are not
    /// full-screen. Example: with A (full), B (full) and C (not full) open, B closes and A and C
    /// stay open.
    /// </summary>
    public void returnWin(){
        int idx = getLastFullScreenWinIdx();
        if (idx >= 0){
            closeWindow(_openList[idx].windowName);
        }
    }

    public WindowBase getWindowBase(string name){
        WindowBase winBase;
        _windows.TryGetValue(name, out winBase);
        return winBase;
    }

    /// <summary>
    /// Calls made while the bar is showing do nothing, so replay does not restart. The bar is built
    /// here only when it does not exist yet and the loading prefab reference is still set.
    /// </summary>
    public void showLoading(float shieldAlpha = 0, float maxWait = 30, SimpleDelegate.DyObjDelegate maxWaitCallback = null){
        if (!_isShowLoading){
            if (_loading == null && loading == null){
                return;
            }
            if (_loading == null){
                _loading = NGUITools.AddChild(uiParent, loading.transform.Find("barLoading").gameObject);
                _loadingUI = _loading.GetComponent<LoadingUI>();
                if (!_loadingUI) {
                    _loadingUI = _loading.AddComponent<LoadingUI>();
                }

            }
            NGUITools.SetActive(_loading, true);
            _isShowLoading = true;
            _loadingUI.replay();
        }
    }

    /// <summary>
    /// Stops the bar's animation before hiding it; calls while the bar is hidden do nothing.
    /// </summary>
    public void hideLoading(){
        if (_isShowLoading && _loading != null){
            _isShowLoading = false;
            _loadingUI.stop();
            NGUITools.SetActive(_loading, false);
        }
    }


    /// <summary>
    /// Shows or hides the reconnect indicator. If it does not exist yet, it is built on first use
    /// from the loading prefab and placed at the end of LayerLoading like the bar.
    /// </summary>
    public void showConnectLoading(bool state)
    {
        if (_mesLoading == null && loading == null)
        {
            return;
        }
        if (_mesLoading == null)
        {
            _mesLoading = NGUITools.AddChild(uiParent, loading.transform.Find("mesLoading").gameObject);
            UISortManager.instance.addPanelToLayer(_mesLoading.GetComponent<UIPanel>(), UISortManager.LayerLoading, int.MaxValue);
        }

        if (_mesLoading != null)
        {
            NGUITools.SetActive(_mesLoading, state);
        }

    }

    /// <summary>
    /// Stops the bar's own animation and shows a fixed value instead; needs _loadingUI from initUI
    /// or showLoading.
    /// </summary>
    public void setLoadingValue(float value){
        _loadingUI.stop();
        _loadingUI.setValue(value);
    }

    /// <summary>
    /// Keeps the shield panel directly beneath the topmost open content. The shield is created from
    /// pre_ui_shield on first use.
    /// </summary>
    private void sortWindow(){
        if (_shield == null){
            GameObject shield = ResManager.instance.getRes("pre_ui_shield") as GameObject;
            _shield = NGUITools.AddChild(uiParent, shield);
            this.shield = null;
        }

        int cnt = _openList.Count;
        int topCnt = 0;
        for (int i = 0; i < _topPanels.Count; i++){
            if (_topPanels[i].gameObject.activeSelf){
                topCnt++;
            }
        }

        NGUITools.SetActive(_shield, false);
        for (int i = 0; i < cnt; i++){
            // Only the newest open window counts. The shield takes that window's layer and index,
            // and addPanelToLayer inserts it at that index, which pushes the window up one slot.
            // Example: a layer [X, W] becomes [X, shield, W].
            if (i == cnt - 1 && topCnt <= 0){
                int[] idxs = UISortManager.instance.getPanelLayerAndIdx(_openList[i].panel);
                NGUITools.SetActive(_shield, true);
                UISortManager.instance.addPanelToLayer(_shield.GetComponent<UIPanel>(), idxs[0], idxs[1]);
            }
        }

        // Runs after the window placement, so an active top panel wins over it.
        if (topCnt > 0){
            // With active top panels the shield sits under the last active top panel.
            int[] idxs = UISortManager.instance.getPanelLayerAndIdx(_topPanels.FindLast(p => p.gameObject.activeSelf));
            NGUITools.SetActive(_shield, true);
            UISortManager.instance.addPanelToLayer(_shield.GetComponent<UIPanel>(), idxs[0], idxs[1]);
        }


        // Unregistering first keeps a single registration of updateAllRenderqueue pending, however
        // often sortWindow runs in a row.
        TimerUtil.instance.unregistRepeatFunc(updateAllRenderqueue);
        TimerUtil.instance.registRepeatFunc(updateAllRenderqueue, 0.1f, 1);

    }

    /// <summary>
    /// Reapplies render queues on each open window's active RenderQuquneSet children; inactive ones
    /// keep their queue.
    /// </summary>
    public void updateAllRenderqueue(){
        for (int i = 0; i < _openList.Count; i++){
            RenderQuquneSet[] sets = _openList[i].gameObject.GetComponentsInChildren<RenderQuquneSet>();
            for (int j = 0; j < sets.Length; j++){
                if (sets[j].gameObject.activeSelf){
                    sets[j].setQueue();
                }
            }
        }
    }

    public int topPanelCount(){
        int topCnt = 0;
        for (int i = 0; i < _topPanels.Count; i++){
            if (_topPanels[i].gameObject.activeSelf){
                topCnt++;
            }
        }
        return topCnt;
    }

    /// <summary>
    /// On a shield click, closes the newest window, but only when no top panel is active and that
    /// window is full-screen.
    /// </summary>
    private void shieldClick(GameObject go){
        int topCnt = 0;
        for (int i = 0; i < _topPanels.Count; i++){
            if (_topPanels[i].gameObject.activeSelf){
                topCnt++;
            }
        }
        if (topCnt == 0 && _openList.Count > 0 && _openList[_openList.Count - 1].isFullScreen){
            closeWindow(_openList[_openList.Count - 1].windowName);
        }
    }

    #endregion

    //顶层界面
    public void addTopPanel(UIPanel panel){
        // Add does not check for duplicates, so a panel added twice needs two removeTopPanel calls
        // to leave the list. Each change re-places the shield.
        _topPanels.Add(panel);
        sortWindow();
    }

    public void removeTopPanel(UIPanel panel){
        _topPanels.Remove(panel);
        sortWindow();
    }

    /// <summary>
    /// Forwards to topOrBottomUI whenever isTop is true, and for false only when the stored state
    /// was true, so repeated false calls are dropped. A window with no entry in _topMes is ignored.
    /// </summary>
    private void setTopMes(string resName, bool isTop){
        WindowBase openWin = getWindowBase(resName);
        if (openWin && _topMes.ContainsKey(resName)){
            bool isTopBefor = _topMes[resName];
            if (isTop || isTopBefor != isTop){
                openWin.topOrBottomUI(isTop);
                _topMes[resName] = isTop;
            }
        }
    }

    private void addTopMes(string resName) //默认全是false
    {
        // A window loaded again after destroyWin is reset to false here.
        _topMes[resName]=false;
    }

    /// <summary>
    /// Called after a window opens, with the window and the caller's loadedInfo.
    /// </summary>
    public delegate void LoadedWindowHandler(WindowBase win, object info);
}

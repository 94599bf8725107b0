/*
 * Base actor. Create makes an empty GameObject at the data's position and starts an asynchronous
 * prefab load. When the load finishes, the prefab is instantiated and parented under that object,
 * and InitComponent adds the Animator and state machine before OnInitComplete marks the actor
 * ready. Create therefore returns true before anything is loaded, and initComplete is the signal
 * that the components exist. A failed load or instantiation asks GameObjSys to remove the actor by
 * id. Subclasses override LoadRes, InitComponent and OnInitComplete to change the components and
 * the starting state.
 */
using UnityEngine;
using System.Collections;
using System;

//角色
public class ActorParent
{
    //vo
    public SceneElementVo vo;

    public bool initComplete = false;

    //创建成功回调 */
    public Callback createSuccessCallback;

    /// <summary>
    /// Element
    /// </summary>
    /// <returns></returns>
    public uint id { get; set; }
    public GameObject obj { get; set; }
    /// <summary>
    /// Null-safe: returns null until Create has made obj.
    /// </summary>
    public Transform transform { get { if (obj == null) return null; return obj.transform; } }

    public GameObject resObj { get; set; }
    public Transform resTransform { get { if (resObj == null) return null; return resObj.transform; } }

    public Animator animator { get; set; }
    public BehaviourFSM fsm { get; set; }

    /// <summary>
    /// Returns State.None while no state machine exists, for example before the prefab finishes
    /// loading.
    /// </summary>
    public State currentState { get { if (fsm == null) return State.None; return fsm.GetActiveState(); } }

    public ActionMove move { get; set; }

    //rotate with move
    public ActionRotate rotate { get; set; }

    public ActorEffect effect { get; set; }

    public CharacterController characterController { get; set; }

    public FishTapComponent tap { get; set; }

    /// <summary>
    /// Function
    /// </summary>

    //创建
    public virtual bool Create(SceneElementVo vo)
    {
        if (vo == null)
        {
            return false;
        }

        id = vo.id;
        this.vo = vo;

        obj = new GameObject();
        obj.transform.position = vo.pos;

        if (!LoadRes(vo.resPath))
        {
            return false;
        }

        return true;
    }

    protected virtual bool LoadRes(string path)
    {
        //LOAD ASYCN
        LoadResource(path);
        return true;
    }
    /// <summary>
    /// loadAsync function
    /// </summary>

    //UI
    protected void LoadResource(string path)
    {
        ///LOAD ASYCN
        string dir = "Prefabe/";
        string location = dir + path;

        ResMgr m = SingletonBehaviour<ResMgr>.GetInstance();
        // ActorParent is not a MonoBehaviour, so the coroutine runs on the ResMgr singleton. For
        // example, path "Fish" loads "Prefabe/Fish".
        m.StartCoroutine(LoadAsyncCoroutine(location));
    }

    ///<summary>
    ///尽量以一种加载打开方式
    ///这个代码仅作为参考
    ///</summary>
    public System.Collections.IEnumerator LoadAsyncCoroutine(string location)
    {
        ResourceRequest request = Resources.LoadAsync(location);
        yield return request;
        // Nothing is instantiated for an actor that Destroy removed while its prefab loaded.
        if (request.isDone && obj != null)
        {
            OnLoadResComplete(request.asset);
        }
        yield return null;
    }

    /// <summary>
    /// Inside this method, obj is the loaded-asset parameter, which hides the actor's obj property.
    /// </summary>
    protected void OnLoadResComplete(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            GameObjSys.instance.RemoveActor(id);
            return;
        }

        resObj = GameObject.Instantiate(obj) as GameObject;

        if (resObj == null)
        {
            GameObjSys.instance.RemoveActor(id);
            return;
        }


        OnInit(this);
    }

    /// <summary>
    /// Zeroes the local position and rotation and sets unit scale, so the prefab sits exactly on
    /// the actor's root.
    /// </summary>
    protected virtual void OnInit(ActorParent actor)
    {
        resObj.transform.parent = transform;
        resObj.transform.localPosition = Vector3.zero;
        resObj.transform.localEulerAngles = Vector3.zero;
        resObj.transform.localScale = Vector3.one;

		InitComponent(this.obj);
    }

	public virtual void InitComponent(GameObject obj)
	{
        animator = this.obj.AddComponent<Animator>();

        Animator origonAnimator = resObj.GetComponentInChildren<Animator>();

        if (origonAnimator != null)
        {
            this.animator.runtimeAnimatorController = origonAnimator.runtimeAnimatorController;
            this.animator.avatar = origonAnimator.avatar;
            this.animator.applyRootMotion = origonAnimator.applyRootMotion;
            this.animator.updateMode = origonAnimator.updateMode;
            this.animator.cullingMode = origonAnimator.cullingMode;
            UnityEngine.Object.DestroyImmediate(origonAnimator);
        }

        fsm = this.obj.AddComponent<BehaviourFSM>();
        if (fsm != null)
        {
            fsm.owner = this;
        }

        // The state machine is initialized before OnInitComplete, where subclasses switch its
        // state.
        fsm.Initialize();

        OnInitComplete(this);
    }

    protected virtual void OnInitComplete(ActorParent actor)
    {
        initComplete = true;
    }

    public virtual void Destroy()
    {
        UnityEngine.Object.Destroy(obj);
    }

    public virtual void Update(float dt)
    {
    }

    public virtual void OnMsgCode(AnimationEvent msg)
    {

    }
}

/*
 * Scene-level MonoBehaviour singleton that runs the fishing round. Start finds scene objects by
 * name, starts ResMgr and EffectManager, and enters the Start status; Update ticks GameObjSys and
 * EffectManager every frame. SetLevelStatus switches the round: Start resets the UI, queues all
 * actors for destruction, pulls the camera out and creates a new local player. Waiting spawns a
 * fish below the float anchor, and Finish only updates the UI. Camera moves restart a
 * TweenTransform from the current camera transform toward a marker object. ZoomIn and ZoomOut also
 * change the FishTap layer in the culling mask.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// 场景级管理者
/// </summary>
public class LevelManager : SingletonBehaviour<LevelManager>
{
    /// <summary>
    /// The values are mirrored onto FightUI.UIStatus values of the same names in SetLevelStatus.
    /// </summary>
    public enum LevelStatus
    {
        None,
        Start,      //开始界面
        Waiting,    //战斗界面
        Finish,     //战斗结束
    }
    
    //战斗状态
    protected LevelStatus levelStatus;

    protected GameObject mainCamera;
    protected Camera cameraComponent;
    protected TweenTransform tween;
    protected BlurOptimized blur;
    /// <summary>
    /// If this object is active when the level enters Start, it is deactivated.
    /// </summary>
    protected GameObject shootingScript;

    /// <summary>
    /// Marker objects whose transforms serve as the camera tween targets.
    /// </summary>
    protected GameObject zoomIn;
    protected GameObject zoomOut;
    protected GameObject zoomLook;

    /// <summary>
    /// Anchors looked up in InitLevel: playerPos1 is handed to the local player, and floatPos1 sets
    /// the fish spawn point.
    /// </summary>
    protected GameObject playerPos1;
    protected GameObject floatPos1;
    protected GameObject getupPos1;

    /// <summary>
    /// Set by CreatePlayer alongside GameObjSys.LocalPlayer.
    /// </summary>
    public ActorLocalPlayer localPlayer;
    public ActorFish fish;
    /// <summary>
    /// Parent object whose first three children are the paths for Small, Middle and Big fish.
    /// </summary>
    protected Transform path;
    /// <summary>
    /// Fish config IDs that GameObjSys.CreateFish chooses from uniformly; an empty list means no
    /// fish is spawned.
    /// </summary>
    [SerializeField]
    public List<int> randomFish = new List<int>();
    public GameObject PlayerPos1
    {
        get
        {
            return playerPos1;
        }
        set
        {
            playerPos1 = value;
        }
    }
    public GameObject FloatPos1
    {
        get
        {
            return floatPos1;
        }
        set
        {
            floatPos1 = value;
        }
    }
    public GameObject GetupPos1
    {
        get
        {
            return getupPos1;
        }
        set
        {
            getupPos1 = value;
        }
    }
    private void Start()
    {
        
          // Precondition: an object named "Main Camera" must exist, because its components are
          // read below without a null check.
          mainCamera = GameObject.Find("Main Camera");

        zoomIn = GameObject.Find("CameraZoomIn");
        zoomOut = GameObject.Find("CameraZoomOut");
        zoomLook = GameObject.Find("CameraLook");

        // "Path" is optional; if it is missing, path stays null.
        GameObject p = GameObject.Find("Path");
        if (p != null)
        {
            path = p.transform;
        }
        blur = mainCamera.GetComponent<BlurOptimized>();
        tween = mainCamera.GetComponent<TweenTransform>();
        cameraComponent = mainCamera.GetComponent<Camera>();
        shootingScript = GameObject.Find("ShootingScript");
        // The level starts the pools and the effects, and drives the effects in Update.
        SingletonBehaviour<ResMgr>.GetInstance().Initialize();
        Singleton<EffectManager>.Instance.Initialize();

        // levelStatus starts as None, so this call passes the equality guard and runs the full
        // Start branch.
        SetLevelStatus(LevelStatus.Start);
    }
    
    //根据类型取得不同的路径
    public Transform GetPathByType(FishType type)
    {
        // The result is null when the matching child doesn't exist. Example: Middle with a single
        // child gives childCount 1, which fails the > 1 check.
        Transform t = null;

        switch (type)
        {
            case FishType.Small:
                if (path.transform.childCount > 0)
                {
                    t = path.transform.GetChild(0);
                }
                break;
            case FishType.Middle:
                if (path.transform.childCount > 1)
                {
                    t = path.transform.GetChild(1);
                }
                break;
            case FishType.Big:
                if (path.transform.childCount > 2)
                {
                    t = path.transform.GetChild(2);
                }
                break;
        }

        return t;
    }

    /// <summary>
    /// 进入场景初始化
    /// </summary>
    public void InitLevel()
    {
        //渲染遮罩初始化
        playerPos1 = GameObject.Find("PlayerPos1");
        // The anchors are looked up by name on every InitLevel; any that are missing become null.
        floatPos1 = GameObject.Find("FloatingPos1");
        getupPos1 = GameObject.Find("GetupPos1");
        Camera.main.cullingMask =ActorPhoto.AddMask(Camera.main.cullingMask, LayerMask.NameToLayer("FishTap"));
        
        // 创建演示玩家
        CreatePlayer();
    }
    /// <summary>
    /// 生成玩家
    /// </summary>
    public void CreatePlayer()
    {
        // CreateLocalPlayer returns null on failure, so the anchor is only assigned to a created
        // player.
        localPlayer = GameObjSys.instance.CreateLocalPlayer();
        if (localPlayer != null)
        {
            localPlayer.playerPos1 = playerPos1;
        }
    }

    // 主循环刷新
    private void Update()
    {
        float deltaTime = Time.deltaTime;

        // GameObjSys is a plain class, so its removal queue and actor updates advance only through
        // this call.
        GameObjSys.instance.Update(deltaTime);
        Singleton<EffectManager>.Instance.Update(deltaTime);
    }
    /// <summary>
    /// 镜头拉近
    /// </summary>
    public void ZoomIn()
    {
        tween.from = mainCamera.transform;
        tween.to = zoomIn.transform;
        // The zoom-in tween runs 3 seconds, the look tween 2 and the zoom-out tween 3;
        // ResetToBeginning before enabling restarts the tween from its start.
        tween.duration = 3f;
        tween.ResetToBeginning();
        tween.enabled = true;
        if (cameraComponent != null)
        {
            cameraComponent.cullingMask = ActorPhoto.RemoveMask(cameraComponent.cullingMask, LayerMask.NameToLayer("FishTap"));//去除mask显示FishTap
        }
    }
    /// <summary>
    /// 镜头解除-看鱼
    /// </summary>
    public void ZoomLook()
    {
        tween.from = mainCamera.transform;
        tween.to = zoomLook.transform;
        tween.duration = 2f;
        tween.ResetToBeginning();
        tween.enabled = true;
    }
    /// <summary>
    /// 镜头拉远
    /// </summary>
    public void ZoomOut()
    {
        tween.from = mainCamera.transform;
        tween.to = zoomOut.transform;
        tween.duration = 3f;
        tween.ResetToBeginning();
        tween.enabled = true;

        if (cameraComponent != null)
        {
            cameraComponent.cullingMask = ActorPhoto.AddMask(cameraComponent.cullingMask, LayerMask.NameToLayer("FishTap"));//加回FishTap层
        }
    }

    /// <summary>
    /// 逐渐吃掉主角的饵料
    /// </summary>
    public void StartEatingRod()
    {
        StartCoroutine(StartEatingRodCorutine());
    }
    /// <summary>
    /// Waits one second, then asks the float's FSM to enter FloatingBeEat, if the local player and
    /// its float still exist by then.
    /// </summary>
    protected IEnumerator StartEatingRodCorutine()
    {
        yield return new WaitForSeconds(1f);
        if (GameObjSys.instance.LocalPlayer != null && GameObjSys.instance.LocalPlayer.tap.floating != null)
        {
            GameObjSys.instance.LocalPlayer.tap.floating.fsm.TryChangeToState(State.FloatingBeEat);
        }
        yield return null;
    }
    /// <summary>
    /// 创建一条鱼实体
    /// </summary>
    public void CreateFish()
    {
        // 鱼下沉到水底
        Vector3 pos = floatPos1.transform.position + new Vector3(0, -0.5f, 0);
        // Relies on floatPos1 having been set by InitLevel. fish is null when no fish could be
        // created.
        fish = GameObjSys.instance.CreateFish(pos);
    }
    /// <summary>
    /// 设置本关卡状态
    /// </summary>
    /// <param name="status"></param>
    public void SetLevelStatus(LevelStatus status)
    {
        // A repeated status is ignored. Example: calling Start while already in Start doesn't
        // reset the level.
        if (levelStatus == status)
            return;
        levelStatus = status;
        if (status == LevelStatus.Start)
        {
            SingletonBehaviour<FightUI>.GetInstance().SetUIStatus(FightUI.UIStatus.Start);
            // Old actors are queued and the map is cleared before InitLevel creates the new local
            // player. The next Update therefore destroys only the old actors and keeps the new
            // player.
            GameObjSys.instance.DestroyAllSceneActor();
            ZoomOut();
            InitLevel();
            if (shootingScript != null && shootingScript.activeInHierarchy)
            {
                shootingScript.SetActive(false);
            }
        }
        else if (status == LevelStatus.Waiting)
        {
            // The fish is spawned before the UI switches to Waiting.
            CreateFish();
           SingletonBehaviour<FightUI>.GetInstance().SetUIStatus(FightUI.UIStatus.Waiting);
        }
        else if (status == LevelStatus.Finish)
        {
            
           SingletonBehaviour<FightUI>.GetInstance().SetUIStatus(FightUI.UIStatus.Finish);
        }
    }
}

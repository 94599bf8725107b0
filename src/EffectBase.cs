/*
 * Runs one visual effect from a config entry through its whole life. Play looks up the FxData by
 * configID, turns its millisecond delay and lifetime into seconds, resolves a bind point on the
 * user or target actor, builds an empty logic GameObject that is placed or parented according to
 * fxType, and then starts loading the visual resource, which is parented under that object once it
 * arrives. EffectManager calls UpdateEffect every frame: after the delay the resource is
 * activated, and after delay plus lifetime the effect ends. End only asks the manager to queue
 * removal; the manager later calls Destroy, which releases the resource and clears every field
 * through Reset.
 */
using LuaInterface;
using UnityEngine;

public class EffectBase
{
    protected string resEffectPath = "Effects/";//加载特效的路径不放在配置表里

    /// <summary>
    /// Key of this effect in EffectManager's map. End looks the effect up by this value, so it must
    /// be set before Play.
    /// </summary>
    protected ulong effectID;
    public ulong EffectID
    {
        get { return effectID; }
        set { effectID = value; }
    }

    //配置Id
    protected int configID;
    public int ConfigID
    {
        get { return configID; }
        set { configID = value; }
    }

    //配置信息
    protected FxData config;
    public FxData Config
    {
        get { return config; }
        set { config = value; }
    }
    //谁发出的特效
    protected uint selfID;
    public uint SelfID
    {
        get { return selfID; }
        set { selfID = value; }
    }
    //这个特效作用于谁
    protected uint targetID;
    public uint TargetID
    {
        get { return targetID; }
        set { targetID = value; }
    }
    //绑定坐标
    protected Vector3 point = Vector3.zero;
    public Vector3 Point
    {
        get { return point; }
        set { point = value; }
    }

    //是否已经开始
    protected bool started;
    //两个点
    protected Transform selfPoint;
    protected Transform targetPoint;
    //是否可以更新
    protected bool canUpdate;
    //已经经过的时间
    protected float elapsedTime;
    //延时时间
    protected float delayTime;
    //生命周期
    protected float lifeTime;

    //特效逻辑对象
    public GameObject effectObj;
    //特效资源对象，
    protected GameObject effectRes;

    /// <summary>
    /// Actors looked up from selfID and targetID by the Search methods; BindPointRelease reads
    /// their forward for facing.
    /// </summary>
    protected ActorParent self;
    protected ActorParent target;

    /// <summary>
    /// Set only by OnSpawnComplete. OnLifeTimeEnd reads it to tell whether an async load is still
    /// pending, and PlayEffect reads it to tell whether there is a resource to show.
    /// </summary>
    protected bool isloadCompleted;

    protected Callback<GameObject, string> resourcesLoadCallback;

    //开始播放这个特效
    public void Play()
    {
        //找到特效的配置
        config = SingletonBehaviour<ConfigSetup>.GetInstance().GetFxData(configID);
        // Any failed step calls End and returns, so the manager queues this effect for removal.
        // The order matters because PrepareEffect fills selfPoint and targetPoint, which
        // ExecuteEffect reads, and LoadEffect parents the resource under the effectObj that
        // ExecuteEffect creates.
        if (config == null)
        {
            Debugger.LogError("特效配置ID:" + configID + "查找不到。");
            End();
            return;
        }
        //初始化延时和生命周期
        if (!InitLifeTime())
        {
            End();
            return;
        }

        //特效对象的初始化
        if (!PrepareEffect(config))
        {
            End();
            return;
        }

        //特效内容的执行
        if (!ExecuteEffect(config))
        {
            End();
            return;
        }

        LoadEffect();
    }

    //初始化延时和生命周期
    protected bool InitLifeTime()
    {
        // Config times are in milliseconds and the sign of the delay is dropped: 500 and -500 both
        // give 0.5 seconds, so delayTime is never negative.
        delayTime = Mathf.Abs(config.delayTime) / 1000.0f;
        // A lifetime of 0 is treated as invalid and fails Play.
        if (config.lifeTime == 0)
        {
            Debugger.LogError("特效ID为: " + config.configID + " 的生命周期为0.");
            return false;
        }

        // Positive milliseconds become seconds, so 2000 gives 2.0. Any negative value becomes -1,
        // which UpdateEffect never expires by time because it only ends effects whose lifeTime is
        // above 0.
        if (config.lifeTime > 0)
        {
            lifeTime = config.lifeTime / 1000.0f;
        }
        else
        {
            lifeTime = -1;
        }
        return true;
    }

    //特效对象的初始化
    protected bool PrepareEffect(FxData effect)
    {
        // The bind-point lookup runs for all three listed types. When self is 0 and a point name
        // is set, the user actor is used; when self is 1 and a target point name is set, the
        // target actor is used. Any other self value, or an empty name, skips the lookup and still
        // returns true.
        switch (effect.fxType)
        {
            case (int)FxType.BindPointRelease:
            case (int)FxType.BindPoint:
            case (int)FxType.PointRelease:
                if (config.self == 0 && !string.IsNullOrEmpty(config.point))
                {
                    SearchSelfPoint();
                    if (self == null || selfPoint == null)
                    {
                        Debugger.LogError("特效配置ID:" + configID + "的Self Point绑定点查找不到。");
                        return false;
                    }
                }
                else if (config.self == 1 && !string.IsNullOrEmpty(config.targetPoint))
                {
                    SearchTargetPoint();
                    if (target == null || targetPoint == null)
                    {
                        Debugger.LogError("特效配置ID:" + configID + "的Target Point绑定点查找不到。");
                        return false;
                    }
                }
                break;
            default:
                break;
        }
        return true;
    }

    public void LoadEffect()
    {
        string location = string.Empty;
        // In Resources mode the config path is relative to the Effects folder, so a resPath of
        // Hit01 becomes Effects/Hit01. Other modes pass resPath through unchanged.
        if (SingletonBehaviour<ResMgr>.GetInstance().effectLoadType == ResLoadType.FromResources)
        {
            location = resEffectPath + config.resPath;
        }
        else
        {
            location = config.resPath;
        }

        // An empty location is only logged; SpawnEffect is still called with it.
        if (string.IsNullOrEmpty(location))
        {
            Debugger.LogError("特效ID:" + config.configID + "的加载路径为空字符串。");
        }

        SpawnEffect(location);
    }

    //获得绑定点
    protected void SearchSelfPoint()
    {
        // self is assigned even when no scene actor has selfID, and selfPoint is searched for by
        // child name under that actor's transform.
        self = GameObjSys.instance.GetSceneActor(selfID);
        if (self != null && !string.IsNullOrEmpty(config.point))
        {
            selfPoint = GameUtils.GetChild(self.transform, config.point);
        }
    }

    //获得绑定点
    protected void SearchTargetPoint()
    {
        target = GameObjSys.instance.GetSceneActor(targetID);
        if (target != null && !string.IsNullOrEmpty(config.targetPoint))
        {
            targetPoint = GameUtils.GetChild(target.transform, config.targetPoint);
        }
    }

    public void OnActionEnd(string action)
    {

    }

    //执行特效
    protected bool ExecuteEffect(FxData effect)
    {
        // ret stays false for an unknown fxType, so Play ends the effect, but started is still set
        // to true below.
        bool ret = false;
        // The logic object is named after the config ID, and the placement methods below move or
        // parent it; the visual resource is attached under it later.
        effectObj = new GameObject();
        effectObj.name = effect.configID.ToString();
        if (effectObj == null)
        {
            Debugger.LogError("创建特效逻辑对象为空。");
            return false;
        }

        switch (effect.fxType)
        {
            case (int)FxType.BindPoint:
                ret = BindPoint(effectObj.transform, selfPoint, targetPoint, effect);
                break;
            case (int)FxType.BindPointRelease:
                ret = BindPointRelease(effectObj.transform, selfPoint, targetPoint, effect);
                break;
            case (int)FxType.PointRelease:
                ret = PointRelease(effectObj.transform, point, effect);
                break;
            default:
                Debugger.LogError("特效类型不匹配.");
                break;
        }
        started = true;
        return ret;
    }

    //把释放特效绑定到目标的点上
    protected bool BindPointRelease(Transform obj, Transform selfPoint, Transform targetPoint, FxData effect)
    {
        // When self is 0, selfPoint is required; when self is positive, targetPoint is required. A
        // missing one ends the effect.
        if ((effect.self == 0 && selfPoint == null) || (effect.self > 0 && targetPoint == null))
        {
            End();
            return false;
        }

        if (effectObj == null)
        {
            return false;
        }
        // The logic object is only positioned, not parented, so it stays where it was released if
        // the actor later moves.
        if (effect.self == 0)
        {
            obj.transform.position = selfPoint.transform.position;
            effectObj.transform.up = Vector3.up;
            // Each branch faces the effect along the forward of the actor whose point it sits on.
            effectObj.transform.forward = self.transform.forward;
        }
        else
        {
            obj.transform.position = targetPoint.transform.position;
            effectObj.transform.up = Vector3.up;
            effectObj.transform.forward = target.transform.forward;
        }

        return true;
    }

    protected bool PointRelease(Transform obj, Vector3 point, FxData effect)
    {
        if (obj == null)
        {
            return false;
        }
        // Released at the world position passed to PlayEffect, with identity rotation and no
        // parent.
        obj.position = point;
        obj.rotation = Quaternion.identity;
        return true;
    }

    protected bool BindPoint(Transform obj, Transform selfPoint, Transform targetPoint, FxData effect)
    {
        if ((effect.self == 0 && selfPoint == null) || (effect.self > 0 && targetPoint == null))
        {
            End();
            return false;
        }

        // Unlike BindPointRelease, the object becomes a child of the bind point and moves with it.
        if (effect.self == 0)
        {
            BindToPoint(selfPoint, obj.transform);
        }
        else
        {
            BindToPoint(targetPoint, obj.transform);
        }
        return true;
    }

    protected bool BindToPoint(Transform parent, Transform child)
    {
        if (parent == null)
        {
            End();
            return false;
        }
        // Rotation is copied before parenting, so the child starts aligned with the bind point.
        child.rotation = parent.rotation;
        child.parent = parent;
        return true;
    }
    public void SpawnEffect(string location)
    {
        // ResMgr is first asked for a ready instance; when one comes back, loading completes
        // synchronously inside Play.
        GameObject spawnGo = SingletonBehaviour<ResMgr>.GetInstance().SpawnEffect(location);
        if (spawnGo != null)
        {
            OnSpawnComplete(spawnGo);
        }
        else
        {
            // Only Resources mode falls back to an async load. In other modes a null spawn leaves
            // the effect without a resource, while its timers still run and end it.
            if (SingletonBehaviour<ResMgr>.GetInstance().effectLoadType == ResLoadType.FromResources)
            {
                // The callback is kept in a field, read when the load finishes, so OnLifeTimeEnd can
                // replace it if the load has not finished when the lifetime runs out.
                resourcesLoadCallback = OnResourceLoadcomplete;
                SingletonBehaviour<ResMgr>.GetInstance().LoadAsync<GameObject>(location, (res, loc) => resourcesLoadCallback(res, loc));
            }
        }
    }

    public void OnResourceLoadcomplete(GameObject res, string location)
    {
        if (res == null)
        {
            Debugger.LogError(location + "特效加载回调对象为空，特效加载失败。");
            End();
            return;
        }
        // The loaded asset is renamed to its location before ResMgr spawns an instance from it.
        res.name = location;

        GameObject go = SingletonBehaviour<ResMgr>.GetInstance().SpawnEffectSimple(res);
        if (go == null)
        {
            Debugger.LogError("特效重生失败。");
            End();
            return;
        }

        OnSpawnComplete(go);
    }

    public void OnSpawnComplete(GameObject obj)
    {
        // PlayEffect and OnLifeTimeEnd both check this flag. The resource goes under effectObj,
        // which ExecuteEffect has already placed or bound.
        isloadCompleted = true;
        effectRes = obj;
        GameUtils.SetParent(effectRes, effectObj, true);
    }
    //每帧更新，判断时间是否到了
    public void UpdateEffect(float dt)
    {
        // No time is counted until ExecuteEffect has set started.
        if (!started)
        {
            return;
        }
        elapsedTime += dt;
        // Delay and lifetime both count from start. With a delay of 0.5 and a lifetime of 2, the
        // resource is activated on the first frame where elapsed reaches 0.5, and the effect ends
        // on the first frame where elapsed exceeds 2.5. canUpdate is set before the lifetime
        // check, so both can happen in one frame.
        if (!canUpdate && delayTime >= 0)
        {
            if (elapsedTime >= delayTime)
            {
                OnDelayTimeEnd();
            }
        }
        if (canUpdate && lifeTime > 0)
        {
            if (elapsedTime > (delayTime + lifeTime))
            {
                OnLifeTimeEnd();
            }
        }
    }
    //生命周期结束
    protected void OnLifeTimeEnd()
    {
        // While an async load is still pending, the shared callback is pointed at
        // ResMgr.OnLoadComplete, so the late resource goes to ResMgr instead of into this effect.
        if (!isloadCompleted)
        {
            resourcesLoadCallback = SingletonBehaviour<ResMgr>.GetInstance().OnLoadComplete;
        }
        End();
    }
    //延时时间到了
    protected void OnDelayTimeEnd()
    {
        canUpdate = true;
        PlayEffect();
    }
    public void PlayEffect()
    {
        // Activation happens only here, at delay end, and only if the resource has already loaded.
        if (isloadCompleted && effectRes != null)
        {
            effectRes.SetActive(true);
        }
    }
    public void Destroy()
    {
        if (effectRes != null)
        {
            // The resource is put back on the Default layer and detached from effectObj before
            // ResMgr takes it, so that DestroyImmediate on effectObj does not take it along.
            effectRes.layer = LayerMask.NameToLayer("Default");
            effectRes.transform.parent = null;
            SingletonBehaviour<ResMgr>.GetInstance().ReleaseEffect(effectRes);
        }

        if (effectObj != null)
        {
            effectObj.transform.parent = null;
            GameObject.DestroyImmediate(effectObj);
        }
        // Reset zeroes effectID and configID, so a later End with this instance finds nothing in
        // the manager's map.
        Reset();
    }

    //重置
    protected void Reset()
    {
        effectID = 0;
        config = null;
        selfID = 0;
        targetID = 0;
        point = Vector3.zero;
        started = false;
        selfPoint = null;
        targetPoint = null;
        canUpdate = false;
        elapsedTime = 0;
        delayTime = 0;
        lifeTime = 0;
        effectObj = null;
        effectRes = null;
        self = null;
        target = null;
        isloadCompleted = false;
        configID = 0;
    }
    //结束
    public void End()
    {
        // Removal is deferred: the manager queues this effect and calls Destroy at the start of
        // its next Update. That lets End be called from inside UpdateEffect or Play without
        // changing the list being iterated.
        Singleton<EffectManager>.Instance.RemoveEffect(effectID);
    }
}

/*
 * Manages two PoolManager spawn pools, Effect and Common, plus asynchronous loading from
 * Resources. Initialize must run first: it creates a scene-persistent PoolManager object and
 * parents both pools under it. Spawn methods take instances out of a pool and detach them to the
 * scene root, and Release methods reparent them under the pool before despawning. OnLoadComplete
 * fits as a LoadAsync callback that warms the effect pool.
 */
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using PathologicalGames;
using UnityEngine;

public class ResMgr : SingletonBehaviour<ResMgr>

{
    /// <summary>
    /// 特效加载方式
    /// </summary>
    public ResLoadType effectLoadType;
    /// <summary>
    /// 特效对象池
    /// </summary>
    protected SpawnPool effectPool = null;
    /// <summary>
    /// 一般对象对象池
    /// </summary>
    protected SpawnPool commonPool = null;
    /// <summary>
    /// PoolManager对象
    /// </summary>
    protected GameObject poolManager = null;
    /// <summary>
    /// 缓存资源
    /// </summary>
    protected Dictionary<string, UnityEngine.Object> resCache = new Dictionary<string, Object>();

    public SpawnPool EffectPool
    {
        get { return effectPool; }
        set { effectPool = value; }
    }

    public SpawnPool CommonPoool
    {
        get { return commonPool; }
        set { commonPool = value; }
    }

    public override void Initialize()
    {
        poolManager = new GameObject("PoolManager");
        poolManager.transform.localPosition = Vector3.zero;
        poolManager.transform.localRotation = Quaternion.identity;
        poolManager.transform.localScale = Vector3.one;
        // Keeps the pools and their pooled instances alive across scene loads.
        DontDestroyOnLoad(poolManager);
        effectPool = PoolManager.Pools.Create("Effect");
        commonPool = PoolManager.Pools.Create("Common");
        effectPool.gameObject.transform.parent = poolManager.transform;
        effectPool.transform.localPosition = Vector3.zero;
        effectPool.transform.localRotation = Quaternion.identity;
        effectPool.transform.localScale = Vector3.one;
        commonPool.gameObject.transform.parent = poolManager.transform;
        commonPool.transform.localPosition = Vector3.zero;
        commonPool.transform.localRotation = Quaternion.identity;
        commonPool.transform.localScale = Vector3.one;
    }

    public override void UnInitialize()
    {
        // The pools are children of poolManager, so destroying it removes them and every instance
        // parked under them.
        Destroy(poolManager);
        commonPool = null;
        effectPool = null;
    }

    #region 异步加载
    public void LoadAsync<T>(string location,Callback<T, string> callback) where T : UnityEngine.Object
    {
        // The callback fires on a later frame, not within this call.
        StartCoroutine(LoadAsyncCacheCoroutine<T>(location, callback));
    }

    public IEnumerator LoadAsyncCacheCoroutine<T>(string location, Callback<T, string> callback)
    where T : UnityEngine.Object
    {
        UnityEngine.Object resObj = null;
        ResourceRequest request = null;
        // A location already in resCache is served from there without touching Resources, and
        // request stays null, which selects the cached branch below.
        if (!resCache.TryGetValue(location, out resObj))
        {
            request = Resources.LoadAsync<T>(location);
            yield return request;
        }
        if (callback != null)
        {
            T obj = null;
            if (request != null)
            {
                obj = request.asset as T;
            }
            else
            {
                obj = resObj as T;
            }
            // The callback is still invoked with null after a failed load or a type mismatch, so
            // callers must check the object.
            if (obj == null)
            {
                Debugger.LogError("加载" + location + "失败。");
            }
            callback(obj, location);
        }
        yield return null;
    }
    #endregion
    public void OnLoadComplete(GameObject res, string location)
    {
        if (res == null)
        {
            Debugger.LogError(location + "特效加载回调对象为空，特效加载失败。");
            return;
        }

        // Naming the prefab after its location lets SpawnEffect(location) later find it by that
        // key in the pool's prefab table.
        res.name = location;
        GameObject obj = ResMgr.GetInstance().SpawnEffectSimple(res);
        // Spawning once and releasing right away leaves one ready instance in the effect pool.
        ResMgr.GetInstance().ReleaseEffect(obj);
    }

    /// <summary>
    /// 从池中生成对象
    /// </summary>
    public GameObject SpawnGameObj(SpawnPool pool, string location)
    {
        if (pool == null)
        {
            Debugger.Log("对象池为空。");
            return null;
        }
        Transform t = null;
        // Returns null for a location that was never spawned into this pool. It does not load
        // anything.
        bool hasPrefab = pool.prefabs.TryGetValue(location, out t);
        if (!hasPrefab)
        {
            return null;
        }
        else
        {
            // The entry exists but its prefab has been destroyed, so the stale entry is dropped
            // and the caller gets null.
            if (t == null)
            {
                pool.prefabs.Remove(location);
                return null;
            }
            Transform obj = pool.Spawn(t.transform);
            if (obj != null)
            {
                // Detaches the instance from the pool's transform. ReleaseGameObj reparents it
                // before despawning.
                obj.parent = null;
                return obj.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// 释放对象到池中
    /// </summary>
    public void ReleaseGameObj(SpawnPool pool, GameObject gameObjectInstance)
    {
        if (pool == null)
        {
            Debugger.Log("对象池为空。");
            return;
        }
        // gameObjectInstance must not be null here. The two public release methods filter that
        // case out first.
        gameObjectInstance.transform.parent = pool.transform;
        pool.Despawn(gameObjectInstance.transform);
    }

    /// <summary>
    /// 从池中生成一般对象
    /// </summary>
    public GameObject SpawnCommon(string loaction)
    {
        return SpawnGameObj(commonPool, loaction);
    }

    public GameObject SpawnCommonSimple(GameObject obj)
    {
        // Unlike SpawnGameObj, this uses commonPool directly with no null check, so it must not be
        // called before Initialize or after UnInitialize.
        Transform t = commonPool.Spawn(obj.transform);
        if (t == null)
            return null;
        t.parent = null;
        // Copies the source name so the instance keeps it.
        t.name = obj.name;
        return t.gameObject;
    }

    /// <summary>
    /// 从特效池中生成特效对象
    /// </summary>
    public GameObject SpawnEffect(string location)
    {
        return SpawnGameObj(effectPool, location);
    }

    /// <summary>
    /// 简单方式从特效池中生成对象
    /// </summary>
    public GameObject SpawnEffectSimple(GameObject obj)
    {
        // The instance keeps whatever name the pool gives it, unlike SpawnCommonSimple.
        Transform t = effectPool.Spawn(obj.transform);
        if (t == null)
            return null;
        t.parent = null;
        return t.gameObject;
    }
    /// <summary>
    /// 释放一般对象到池中
    /// </summary>
    public void ReleaseCommonObj(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        ReleaseGameObj(commonPool, obj);
    }

    /// <summary>
    /// 释放特效对象到池中
    /// </summary>
    public void ReleaseEffect(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        ReleaseGameObj(effectPool, obj);
    }
}

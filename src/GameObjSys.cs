/*
 * Lazily created singleton that keeps the scene's actors both in an ID-keyed dictionary and in a
 * list. Each Create method registers its SceneElementVo with SceneModel, then calls the actor's
 * Create, and adds the actor to the map and list only if that succeeds. The parameterless
 * overloads mint a new ID from a static counter. Removal is deferred: RemoveActor and
 * DestroyAllSceneActor only queue actors in removelst. Update, driven each frame by LevelManager,
 * first drains that queue (unlinking and destroying each actor) and then updates every non-null
 * actor in the list.
 */
using UnityEngine;
using System.Collections.Generic;

// 游戏中对象管理
public class GameObjSys
{
    private static GameObjSys ms_instance;      // GameObjSys 静态实例
    protected ActorLocalPlayer localPlayer;        // 本地玩家化身
    protected Dictionary<uint, ActorParent> mapAllActors = new Dictionary<uint, ActorParent>();        // 场景内化身 ID -> Actor
    protected List<ActorParent> actorslst = new List<ActorParent>();        // 场景内玩家集合
    protected List<ActorParent> removelst = new List<ActorParent>(); // 过Update阶段安全删除化身
    /// <summary>
    /// The ID counter is pre-incremented and shared by every parameterless creator, so the first
    /// generated ID is 65537, then 65538, and so on.
    /// </summary>
    private static uint uniqueActorId = 65536;
    private static uint uniqueShowActorId = 65536;

    //
    // 游戏对象管理系统类接口
    //

    // 单态对象实例
    public static GameObjSys instance
    {
        get
        {
            if (ms_instance == null)
            {
                ms_instance = new GameObjSys();
            }
            return (ms_instance);
        }
    }

    // 初始化
    public void Initialize()
    {

    }

    // 释放管理的所有内容。
    public void UnInitialize()
    {
        
    }

    public ActorLocalPlayer LocalPlayer
    {
        get
        {
            return localPlayer;
        }
    }

    // 得到一个场景内化身
    public List<ActorParent> GetAllSceneActor()
    {
        return actorslst;
    }
    public ActorParent GetSceneActor(uint id)
    {
        return DictionaryExtensions.GetValueOrDefault<uint, ActorParent>(mapAllActors, id);
    }
    // 创建本地玩家化身
    public ActorLocalPlayer CreateLocalPlayer(SceneElementVo vo)
    {
        // The field is replaced before Create runs, so a failed call also clears any earlier local
        // player reference.
        localPlayer = new ActorLocalPlayer();
        localPlayer.id = vo.id;

        // The vo is registered before Create is attempted; AddVo replaces any vo already stored
        // under the same ID.
        Singleton<SceneModel>.Instance.AddVo(vo.id, vo);

        if (false == localPlayer.Create(vo))
        {
            localPlayer.Destroy();
            localPlayer = null;

            return null;
        }

        // If the ID is already mapped, the map keeps the earlier actor, but the list below still
        // receives this one.
        if (!mapAllActors.ContainsKey(localPlayer.id))
        {
            mapAllActors.Add(localPlayer.id, localPlayer);
        }
        actorslst.Add(localPlayer);

        return localPlayer;
    }
    public ActorLocalPlayer CreateLocalPlayer()
    {
        SceneElementVo vo = new SceneElementVo();
        // Example: the first call on a fresh run produces ID 65537 and places the player at the
        // origin.
        vo.id = ++uniqueActorId;
        vo.pos = Vector3.zero;
        vo.resPath = "FishRod2";

        return CreateLocalPlayer(vo);
    }

    public ActorFishingFloat CreateFishingFloat(SceneElementVo vo)
    {
        // Follows the same registration pattern as CreateLocalPlayer but never touches
        // localPlayer.
        ActorFishingFloat fishingFloat = new ActorFishingFloat();
        fishingFloat.id = vo.id;

        Singleton<SceneModel>.Instance.AddVo(vo.id, vo);

        if (false == fishingFloat.Create(vo))
        {
            fishingFloat.Destroy();
            fishingFloat = null;

            return null;
        }

        if (!mapAllActors.ContainsKey(fishingFloat.id))
            mapAllActors.Add(fishingFloat.id, fishingFloat);
        actorslst.Add(fishingFloat);

        return fishingFloat;
    }
    public ActorFishingFloat CreateFishingFloat(Vector3 pos)
    {
        SceneElementVo vo = new SceneElementVo();
        vo.id = ++uniqueActorId;
        vo.pos = pos;
        vo.resPath = "KFishRod";
        return CreateFishingFloat(vo);
    }
    //创建鱼
    public ActorFish CreateFish(SceneElementVo vo)
    {
        ActorFish fish = new ActorFish();
        fish.id = vo.id;

        Singleton<SceneModel>.Instance.AddVo(vo.id, vo);

        if (false == fish.Create(vo))
        {
            fish.Destroy();
            fish = null;

            return null;
        }

        if (!mapAllActors.ContainsKey(fish.id))
            mapAllActors.Add(fish.id, fish);
        actorslst.Add(fish);

        return fish;
    }
    /// <summary>
    /// 随机鱼
    /// </summary>
    public ActorFish CreateFish(Vector3 pos)
    {
        SceneElementVo vo = new SceneElementVo();
        // The ID is consumed before the checks below, so a call that returns null still advances
        // the counter.
        vo.id = ++uniqueActorId;
        vo.pos = pos;
        // The candidates are config IDs from LevelManager; a null or empty list means no fish is
        // created.
        List<int> fishIds = SingletonBehaviour<LevelManager>.GetInstance().randomFish;
        if (fishIds == null)
            return null;

        if (fishIds.Count == 0)
            return null;
        // With exactly one candidate, the random draw is skipped.
        if (fishIds.Count == 1)
        {
            int configFishId = fishIds[0];
            FishData fishData = SingletonBehaviour<ConfigSetup>.GetInstance().GetFishData(configFishId);
            if (fishData == null)
                return null;
            vo.configID = fishData.configID;
            vo.resPath = fishData.fishRes;
            return CreateFish(vo);
        }
        // The int overload of Random.Range excludes its maximum, so with 3 candidates the index is
        // 0, 1 or 2, each equally likely.
        int randomNumber = UnityEngine.Random.Range(0, fishIds.Count);

        int configId = fishIds[randomNumber];
        // A config ID that yields no FishData aborts creation and returns null.
        FishData data = SingletonBehaviour<ConfigSetup>.GetInstance().GetFishData(configId);
        if (data == null)
            return null;
        vo.resPath = data.fishRes;
        vo.configID = data.configID;

        return CreateFish(vo);


    }

    // 创建远程玩家
    public ActorPlayer CreatePlayer(SceneElementVo vo)
    {
        ActorPlayer ply = new ActorPlayer();
        ply.id = vo.id;

        Singleton<SceneModel>.Instance.AddVo(vo.id, vo);

        if (false == ply.Create(vo))
        {
            ply.Destroy();
            ply = null;

            return null;
        }

        if (!mapAllActors.ContainsKey(ply.id))
            mapAllActors.Add(ply.id, ply);
        actorslst.Add(ply);

        return ply;
    }

    public ActorPlayer CreatePlayer()
    {
        // No resPath is set, so the vo keeps its empty-string default.
        SceneElementVo vo = new SceneElementVo();
        vo.id = ++uniqueActorId;
        vo.pos = Vector3.zero;
        return CreatePlayer(vo);
    }

    // 创建演示鱼
    public ActorShowFish CreateShowFish(SceneElementVo vo)
    {
        ActorShowFish ply = new ActorShowFish();
        ply.id = vo.id;

        Singleton<SceneModel>.Instance.AddVo(vo.id, vo);

        if (false == ply.Create(vo))
        {
            ply.Destroy();
            ply = null;

            return null;
        }

        if (!mapAllActors.ContainsKey(ply.id))
            mapAllActors.Add(ply.id, ply);
        actorslst.Add(ply);

        return ply;
    }

    public ActorShowFish CreateShowFish()
    {
        // As with CreatePlayer, resPath stays at its empty default.
        SceneElementVo vo = new SceneElementVo();
        vo.id = ++uniqueActorId;
        vo.pos = Vector3.zero;
        return CreateShowFish(vo);
    }
    // 主循环
    public void Update(float deltaTime)
    {
        // The loop walks backwards so that RemoveAt(i) doesn't shift entries that haven't been
        // visited yet.
        for (int i = removelst.Count - 1; i >= 0; --i)
        {
            ActorParent ply = removelst[i];
                
            if (ply != null)
            {
                removelst.RemoveAt(i);
                actorslst.Remove(ply);
                mapAllActors.Remove(ply.id);
                // The actor is destroyed only after being unlinked from the list and the map.
                ply.Destroy();
            }
        }
                    
        // The count is read once, so actors added during this loop first update next frame.
        // RemoveActor only queues, so calls to it here don't shrink the list mid-loop.
        for (int i = 0, icnt = actorslst.Count; i < icnt; i++)
        {
            ActorParent actor = actorslst[i];
            if (actor != null)
            {
                actor.Update(deltaTime);
            }
        }
    }

    /// <summary>
    /// Unlike the Create methods, a duplicate ID is rejected outright: nothing is added to either
    /// collection, and no vo is registered.
    /// </summary>
    public void AddActor(ActorParent actor)
    {
        if (mapAllActors.ContainsKey(actor.id))
        {
            return;
        }    
        
            actorslst.Add(actor);
            mapAllActors.Add(actor.id, actor);   
    }

    // 延时删除化身(角色与怪物)
    public void RemoveActor(ActorParent actor)
    {
        // Queueing is all that happens here; unlinking and Destroy run at the start of the next
        // Update.
        if (actor == null)
        {
            return;
        }
        
        removelst.Add(actor);
    }
    /// <summary>
    /// An ID not present in the map is ignored.
    /// </summary>
    public void RemoveActor(uint id)
    {
        ActorParent actor = null;
        mapAllActors.TryGetValue(id, out actor);
        if (actor == null)
        {
            return;
        }

        removelst.Add(actor);
    }


    /// <summary>
    /// Returns the same live list as GetAllSceneActor, not a copy, so changes made by callers
    /// affect the manager.
    /// </summary>
    public List<ActorParent> GetAllPlayer()
    {
        
        return actorslst;
    }


    public void DestroyAllSceneActor()
    {
        if (mapAllActors == null)
        {
            return;
        }
        // Actors are queued rather than destroyed, so they stay in actorslst until the next Update
        // drains the queue. The map, though, is cleared at once, so GetSceneActor stops finding
        // them right away.
        for (int i = 0; i < actorslst.Count; ++i)
        {
            ActorParent actor = actorslst[i];
            if (actor != null)
            {
                removelst.Add(actor);
            }
        }
        mapAllActors.Clear();
        // The local player reference is dropped now, even though that actor is destroyed only on
        // the next Update.
        localPlayer = null;
    }
}

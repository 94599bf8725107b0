/*
 * Singleton that owns every live EffectBase, keyed by an ID from its own IDGenerater and also kept
 * in a list for per-frame ticking. PlayEffect registers a new effect in both before calling Play.
 * Update first destroys everything queued by RemoveEffect and then ticks the rest. Because effects
 * end themselves through RemoveEffect, removal goes through removeLst, so neither collection
 * changes while effects run. Initialize must run before PlayEffect; after UnInitialize the
 * collections are null, and Update, PlayEffect and both RemoveEffect overloads return early.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectManager : Singleton<EffectManager>
{
    /// <summary>
    /// Lookup by effect ID used by RemoveEffect; effectLst holds the same effects in start order
    /// for Update.
    /// </summary>
    public Dictionary<ulong, EffectBase> effectMap;

    protected List<EffectBase> effectLst;

    //ID生成器
    protected IDGenerater effectIDGenerator;

    public List<EffectBase> removeLst;

    protected string effectPath = "Prefabs/EffectBase";

    public override void Initialize()
    {
        base.Initialize();
        effectMap = new Dictionary<ulong, EffectBase>();
        effectIDGenerator = new IDGenerater();
        effectIDGenerator.Initialize();
        removeLst = new List<EffectBase>();
        effectLst = new List<EffectBase>();
        InitEffect();
    }

    protected void InitEffect()
    {

    }

    public override void UnInitialize()
    {
        base.UnInitialize();
        if (effectMap != null)
        {
            effectMap.Clear();
            effectMap = null;
        }
        if (effectIDGenerator != null)
        {
            effectIDGenerator.UnInitialize();
            effectIDGenerator = null;
        }
        if (removeLst != null)
        {
            removeLst.Clear();
            removeLst = null;
        }
        if (effectLst != null)
        {
            effectLst.Clear();
            effectLst = null;
        }
    }
    /// <summary>
    /// 更新
    /// </summary>
    public void Update(float deltaTime)
    {
        if (removeLst != null)
        {
            // Destroy happens here, one frame after End, and before the tick loop so that
            // destroyed effects are not updated again.
            for (int i = removeLst.Count - 1; i >= 0; i--)
            {
                EffectBase effect = removeLst[i];
                if (effect != null)
                {
                    // EffectID is read before Destroy, whose Reset sets it to 0.
                    if (effectMap != null)
                    {
                        effectMap.Remove(effect.EffectID);
                    }
                    effect.Destroy();
                    if (effectLst != null)
                    {
                        effectLst.Remove(effect);
                    }
                }
            }
            removeLst.Clear();
        }
        if (effectLst != null)
        {
            // Backward by index. Effects may queue removal during their update, but they do not
            // change effectLst inside this loop.
            for (int i = effectLst.Count - 1; i >= 0; i--)
            {
                EffectBase effect = effectLst[i];
                if (effect != null)
                {
                    effect.UpdateEffect(deltaTime);
                }
            }
        }
    }
    /// <summary>
    /// 播放特效
    /// </summary>
    /// <param name="configID">特效配置</param>
    /// <param name="userID">特效释放者</param>
    /// <param name="targetID">特效目标</param>
    /// <param name="pos">特效位置</param>
    public EffectBase PlayEffect(int configID, uint userID, uint targetID, Vector3 pos)
    {
        if (effectIDGenerator == null)
        {
            return null;
        }
        // IDs start at 1 after Initialize, so 0 never names a live effect. A repeated ID is
        // rejected by returning null.
        ulong effectID = effectIDGenerator.GenerateID();
        if (effectMap.ContainsKey(effectID))
        {
            return null;
        }
        EffectBase effect = new EffectBase();
        effect.EffectID = effectID;
        effect.SelfID = userID;
        effect.TargetID = targetID;
        effect.ConfigID = configID;
        effect.Point = pos;
        // Registering before Play matters: a Play that fails calls End, which finds this effect by
        // ID in effectMap to queue it. The failed effect is still returned.
        effectMap.Add(effect.EffectID, effect);
        effectLst.Add(effect);
        effect.Play();

        return effect;
    }
    /// <summary>
    /// 删除特效
    /// </summary>
    public void RemoveEffect(EffectBase effect)
    {
        if (effect == null)
        {
            return;
        }
        if (effectMap == null)
        {
            return;
        }
        EffectBase baseEffect = null;
        // The instance stored in the map is queued, not the argument. An unknown ID, such as 0
        // after Reset, is ignored.
        effectMap.TryGetValue(effect.EffectID, out baseEffect);
        if (baseEffect != null)
        {
            removeLst.Add(baseEffect);
        }
    }
    /// <summary>
    /// 删除特效
    /// </summary>
    public void RemoveEffect(ulong id)
    {
        if (effectMap == null)
        {
            return;
        }
        EffectBase baseEffect = null;
        effectMap.TryGetValue(id, out baseEffect);
        if (baseEffect != null)
        {
            removeLst.Add(baseEffect);
        }
    }
    /// <summary>
    /// Wrappers over GameObject's older active flag and recursive setter; target must not be null.
    /// </summary>
    public void SetActive(GameObject target, bool bActive)
    {
        target.active = bActive;

    }

    public void SetActiveRecursively(GameObject target, bool bActive)
    {
        target.SetActiveRecursively(bActive);
    }

    public bool IsActive(GameObject target)
    {
        return target.active;
    }
}

/*
 * Singleton registry mapping actor IDs to their SceneElementVo, filled by GameObjSys before each
 * actor is created. AddVo overwrites an existing entry instead of throwing on a duplicate key.
 * GetVo returns null for unknown IDs, and RemoveVo ignores them. CurrentSceneType is fixed at
 * None.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 管理场景内所有元素
/// </summary>
///由gameobjectsystem电动，分开管理

public class SceneModel:Singleton<SceneModel>
{
    public SceneType CurrentSceneType 
    { 
        get
        {
            return SceneType.None;
        }
    }
    private Dictionary<uint,SceneElementVo> voDic;
    public int configID = 0;
    public SceneModel()
    {
        voDic = new Dictionary<uint, SceneElementVo>();
    }


    public void AddVo(uint id,SceneElementVo vo)
    {
        if (voDic.ContainsKey(id))
        {
            SceneElementVo prev = new SceneElementVo();
            voDic.TryGetValue(id, out prev);
            voDic[id] = vo;
            return;
        }
        voDic.Add(id, vo);
    }

    public void RemoveVo(uint id)
    {
        voDic.Remove(id);
    }

    public SceneElementVo GetVo(uint id)
    {
        SceneElementVo vo = null;
        voDic.TryGetValue(id, out vo);
        return vo;
    }
}

/*
 * Per-actor spawn data (config ID, ID, name, position, resource path) that GameObjSys registers
 * with SceneModel.
 */
using UnityEngine;

public class SceneElementVo : EventDispatcher
{
    public int configID = 0;
    // 化身(角色、怪物)ID
    public uint id = 0;

    // 化身名称
    public string name = string.Empty;

    // 位置
    public Vector3 pos = Vector3.zero;

    // 化身场景表现资源路径
    public string resPath = string.Empty;

    public SceneElementVo()
    {
       
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's scene-wide services: the pool of display objects.
/// </summary>
public class SceneManager : Singleton<SceneManager>
{
    public readonly DisplayObjectContainerPool DisplayObjectContainerPool = new DisplayObjectContainerPool();
}

/// <summary>
/// Display objects kept by key for reuse; a spawned one that has played comes back with Despawn.
/// </summary>
public class DisplayObjectContainerPool
{
    private Dictionary<string, List<DisplayObjectContainer>> free = new Dictionary<string, List<DisplayObjectContainer>>();

    public DisplayObjectContainer Spawn(string key, GameObject parent, bool active)
    {
        List<DisplayObjectContainer> list;
        if (!free.TryGetValue(key, out list))
        {
            list = free[key] = new List<DisplayObjectContainer>();
        }
        // Objects of an unloaded scene are gone from the pool.
        list.RemoveAll(c => c == null);
        DisplayObjectContainer container;
        if (list.Count > 0)
        {
            container = list[list.Count - 1];
            list.RemoveAt(list.Count - 1);
        }
        else
        {
            container = new GameObject(key).AddComponent<DisplayObjectContainer>();
            container.poolKey = key;
        }
        container.transform.SetParent(parent.transform, false);
        container.gameObject.SetActive(active);
        return container;
    }

    public void Despawn(DisplayObjectContainer container)
    {
        container.gameObject.SetActive(false);
        free[container.poolKey].Add(container);
    }
}

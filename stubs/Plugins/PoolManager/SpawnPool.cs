// Stand-in for PathologicalGames' SpawnPool: spawns instances of prefabs under the pool, takes despawned ones back for reuse.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        /// <summary>The prefabs spawned so far, by name.</summary>
        public Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
        readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
        readonly List<Transform> despawned = new List<Transform>();

        /// <summary>An active instance of the prefab under the pool: a despawned one again, else a new one.</summary>
        public Transform Spawn(Transform prefab)
        {
            if (!prefabs.ContainsKey(prefab.name))
            {
                prefabs.Add(prefab.name, prefab);
            }
            Transform inst = despawned.Find(t => t != null && prefabOf[t] == prefab);
            if (inst != null)
            {
                despawned.Remove(inst);
            }
            else
            {
                inst = Instantiate(prefab.gameObject, transform).transform;
                prefabOf[inst] = prefab;
            }
            inst.gameObject.SetActive(true);
            return inst;
        }

        public void Despawn(Transform instance)
        {
            instance.gameObject.SetActive(false);
            despawned.Add(instance);
        }
    }
}

// Stand-in for PathologicalGames' PoolManager: makes the named spawn pools.
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPools Pools = new SpawnPools();
    }

    public class SpawnPools
    {
        /// <summary>A new pool on its own object, named after the pool.</summary>
        public SpawnPool Create(string poolName)
        {
            SpawnPool pool = new GameObject(poolName + "Pool").AddComponent<SpawnPool>();
            pool.poolName = poolName;
            return pool;
        }
    }
}

// Stand-in for UnityEngine.NavMesh: no navigation mesh is baked here, so a sample finds no point.
namespace UnityEngine
{
    public struct NavMeshHit
    {
        public bool hit { get; internal set; }
        public Vector3 position { get; internal set; }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = default(NavMeshHit);
            return false;
        }
    }
}

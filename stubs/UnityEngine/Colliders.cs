// Stand-in for UnityEngine's collider shapes (BoxCollider, CapsuleCollider, SphereCollider, PhysicMaterial) and Collision: they keep the state they are given; there is no physics world.
namespace UnityEngine
{
    public class PhysicMaterial : Object
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
    }

    public class Collision
    {
    }
}

// Stand-in for UnityEngine's physics parts (Physics, Ray, RaycastHit, Collider, Rigidbody, SpringJoint, CharacterController, LayerMask): they keep the state they are given; there is no physics world.
namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public class Collider : Component
    {
        public bool isTrigger { get; set; }
        public PhysicMaterial material { get; set; }
    }

    public class Rigidbody : Component
    {
    }

    public class SpringJoint : Component
    {
        public Rigidbody connectedBody { get; set; }
    }

    /// <summary>Moves its object by the motion it is given; with no colliders nothing stops it.</summary>
    public class CharacterController : Collider
    {
        public float slopeLimit { get; set; } = 45f;
        public float stepOffset { get; set; } = 0.3f;
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;

        public void Move(Vector3 motion)
        {
            transform.position += motion;
        }
    }

    public static class Physics
    {
        /// <summary>No physics world is simulated, so a ray hits nothing.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            return false;
        }
    }

    public struct LayerMask
    {
        // Unity's built-in layers, then the project's own from 8 on, as its project settings name them.
        static readonly string[] _layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "Equip", "FishTap" };

        /// <summary>The index of a named layer; -1 for a name that no layer has.</summary>
        public static int NameToLayer(string layerName)
        {
            return string.IsNullOrEmpty(layerName) ? -1 : System.Array.IndexOf(_layers, layerName);
        }
    }
}

// Stand-in for UnityEngine.Camera and Light: they keep the state they are given and draw nothing.
namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    public class Camera : Behaviour
    {
        public delegate void CameraCallback(Camera cam);

        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; }
        public float fieldOfView { get; set; } = 60f;
        public float depth { get; set; }
        public float aspect { get; set; } = (float)Screen.width / Screen.height;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public RenderTexture targetTexture { get; set; }

        /// <summary>World to the camera's view: the camera's placement undone, looking down -z.</summary>
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                Quaternion inv = Quaternion.Inverse(transform.rotation);
                return Matrix4x4.Scale(new Vector3(1, 1, -1)) * Matrix4x4.TRS(inv * -transform.position, inv, Vector3.one);
            }
        }

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineLoop.Objects())
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.isActiveAndEnabled && go.CompareTag("MainCamera"))
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        /// <summary>The ray from the camera through a screen point (pixels), by the camera's field of view.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float h = Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float x = (position.x / Screen.width * 2f - 1f) * h * aspect;
            float y = (position.y / Screen.height * 2f - 1f) * h;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
        }
    }

    public enum LightType
    {
        Spot = 0,
        Directional = 1,
        Point = 2
    }

    public class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public float range { get; set; } = 10f;
        public float intensity { get; set; } = 1f;
        public float bounceIntensity { get; set; } = 1f;
        public Color color { get; set; } = Color.white;
    }
}

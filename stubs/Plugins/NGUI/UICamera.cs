// Stand-in for NGUI's UICamera: the UI camera and the touch being handled (whose object is under it), which the host or a test sets.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public GameObject current;
    }

    public static MouseOrTouch currentTouch;

    public static Camera currentCamera;

    /// <summary>The Camera beside the first active UICamera; null when there is none.</summary>
    public static Camera mainCamera
    {
        get
        {
            UICamera ui = FindObjectOfType<UICamera>();
            return ui != null ? ui.GetComponent<Camera>() : null;
        }
    }
}

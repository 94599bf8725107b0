// Stand-in for EasyTouch: the touch component of the Touch prefab, its settings and its touch events (raised by whoever reads the touches).
using System.Collections.Generic;
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
    public delegate void GestureHandler(Gesture gesture);

    public static EasyTouch instance;

    /// <summary>
    /// These events are never raised by this class, unlike EasyTouch, which raises them from its
    /// own reading of the touches.
    /// </summary>
    public static event GestureHandler On_SimpleTap;
    public static event GestureHandler On_TouchDown;
    public static event GestureHandler On_TouchUp;

    public bool enable = true;
    public bool enable2FingersGesture = true;
    public bool enablePinch = true;
    public bool enableTwist = true;
    public bool enabledNGuiMode;
    public List<Camera> nGUICameras = new List<Camera>();
    public int nGUILayers;
    public bool showSecondFinger = true;
    public Texture secondFingerTexture;

    void Awake()
    {
        instance = this;
    }

    public static void SetEnabled(bool enable)
    {
        instance.enable = enable;
    }

    public static void SetEnable2FingersGesture(bool enable)
    {
        instance.enable2FingersGesture = enable;
    }

    public static void SetEnablePinch(bool enable)
    {
        instance.enablePinch = enable;
    }

    public static void SetEnableTwist(bool enable)
    {
        instance.enableTwist = enable;
    }
}

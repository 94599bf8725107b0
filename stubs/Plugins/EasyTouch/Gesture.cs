// Stand-in for EasyTouch's Gesture: the touch that an EasyTouch event reports.
using UnityEngine;

public class Gesture
{
    public Vector2 position;
}

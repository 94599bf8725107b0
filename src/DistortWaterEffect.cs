using UnityEngine;

/// <summary>
/// The water distortion image effect on the fish camera; VBattle and VCamera switch it on and off.
/// </summary>
public class DistortWaterEffect : MonoBehaviour
{
}

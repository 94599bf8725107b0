// Stand-in for UnityStandardAssets.ImageEffects.BlurOptimized: a camera image effect that draws nothing here.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : MonoBehaviour
    {
    }
}

// Stand-in for UnityStandardAssets.ImageEffects.Blur: a camera image effect that draws nothing here.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Blur : MonoBehaviour
    {
    }
}

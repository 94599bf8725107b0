// Stand-in for UnityEngine.AnimationCurve: a curve asset that is handed from one tween to another; its keys are not kept.
namespace UnityEngine
{
    public class AnimationCurve
    {
    }
}

// Stand-in for NGUI's TweenTransform: moves and turns its object from one transform to another.
using UnityEngine;

public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;

    protected override void OnUpdate(float factor)
    {
        if (from == null || to == null)
        {
            return;
        }
        transform.position = Vector3.Lerp(from.position, to.position, factor);
        transform.rotation = Quaternion.Slerp(from.rotation, to.rotation, factor);
    }
}

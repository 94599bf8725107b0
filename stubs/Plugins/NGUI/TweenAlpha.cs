// Stand-in for NGUI's TweenAlpha: fades an alpha value from one level to another; nothing is drawn, the value is kept.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public float value { get; private set; }

    protected override void OnUpdate(float factor)
    {
        value = Mathf.Lerp(from, to, factor);
    }
}

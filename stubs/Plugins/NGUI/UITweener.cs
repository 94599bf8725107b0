// Stand-in for NGUI's UITweener: while enabled, waits its delay, then runs a factor from 0 to 1 over duration, disables itself and calls its onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    /// <summary>The tween whose onFinished is being called.</summary>
    public static UITweener current;

    public float delay;
    public float duration = 1f;
    public AnimationCurve animationCurve = new AnimationCurve();
    public bool ignoreTimeScale = true;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float factor;
    float waited;

    public void ResetToBeginning()
    {
        factor = 0f;
        waited = 0f;
    }

    public void Play()
    {
        enabled = true;
    }

    public void AddOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Add(onFinished, del);
    }

    public void RemoveOnFinished(EventDelegate del)
    {
        onFinished.Remove(del);
    }

    void Update()
    {
        float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (waited < delay)
        {
            waited += dt;
            return;
        }
        factor = duration > 0f ? Mathf.Clamp01(factor + dt / duration) : 1f;
        OnUpdate(factor);
        if (factor >= 1f)
        {
            enabled = false;
            current = this;
            EventDelegate.Execute(onFinished);
            current = null;
        }
    }

    protected abstract void OnUpdate(float factor);
}

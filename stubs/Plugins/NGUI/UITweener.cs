// Stand-in for NGUI's UITweener: while enabled, runs a factor from 0 to 1 over duration, then disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    float factor;

    public void ResetToBeginning()
    {
        factor = 0f;
    }

    void Update()
    {
        factor = duration > 0f ? Mathf.Clamp01(factor + Time.deltaTime / duration) : 1f;
        OnUpdate(factor);
        if (factor >= 1f)
        {
            enabled = false;
        }
    }

    protected abstract void OnUpdate(float factor);
}

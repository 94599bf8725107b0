using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// A tween on one UI element. OpenFlash scales the element open over the given time and then hands
/// the flash effect's display data to FlashCallback, whose owner shows the effect.
/// </summary>
public class UITweenerElement
{
    public const string FLASH = "Flash";

    private GameObject element;
    private Action<object> flashCallback;

    public UITweenerElement(GameObject element, Action<object> FlashCallback = null)
    {
        this.element = element;
        flashCallback = FlashCallback;
    }

    public void OpenFlash(float time)
    {
        CacheDisplayObjectData data = new CacheDisplayObjectData { type = FLASH, isFrameTween = false, time = time };
        Transform t = element.transform;
        t.localScale = Vector3.zero;
        DOTween.To(() => t.localScale.x, v => t.localScale = Vector3.one * v, 1f, time).OnComplete(() =>
        {
            if (flashCallback != null)
            {
                flashCallback(data);
            }
        });
    }
}

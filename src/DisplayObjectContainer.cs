using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A display object that holds one effect: LoadInfo puts the effect's asset (from Resources; missing
/// art leaves it empty) under it, Play shows it for Time seconds, then it goes back to the pool.
/// </summary>
public class DisplayObjectContainer : MonoBehaviour
{
    public float Time;
    // The effect keeps its own size under a scaled parent.
    public bool ignoreParentScale;
    public string poolKey;
    private GameObject content;

    public void LoadInfo(string path, float scale, bool isAsync, Action onLoaded, bool isLoop, bool isUI, bool isCache, object param)
    {
        if (content != null)
        {
            Destroy(content);
        }
        GameObject res = Resources.Load(path) as GameObject;
        if (res != null)
        {
            content = Instantiate(res, transform);
            content.transform.localScale = Vector3.one * scale;
        }
        if (onLoaded != null)
        {
            onLoaded();
        }
    }

    public void Play(bool loop, Action onComplete)
    {
        StartCoroutine(DoPlay(loop, onComplete));
    }

    private IEnumerator DoPlay(bool loop, Action onComplete)
    {
        do
        {
            yield return new WaitForSeconds(Time);
        }
        while (loop);
        if (onComplete != null)
        {
            onComplete();
        }
        SceneManager.Instance.DisplayObjectContainerPool.Despawn(this);
    }
}

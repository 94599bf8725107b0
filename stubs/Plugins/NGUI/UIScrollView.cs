// Stand-in for NGUI's UIScrollView: a scrolled area that tells when it moves on by momentum and can go back to where it started.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public OnDragNotification onMomentumMove;
    Vector3 _start;

    void Awake()
    {
        _start = transform.localPosition;
    }

    public void ResetPosition()
    {
        transform.localPosition = _start;
    }
}

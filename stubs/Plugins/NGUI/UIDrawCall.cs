// Stand-in for NGUI's UIDrawCall: only its clipping kinds, which a panel reports; nothing is drawn.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping
    {
        None
    }
}

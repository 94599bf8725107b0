// Stand-in for NGUI's UIPanel: a panel with its depth (its drawing order among panels) and clipping; nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
}

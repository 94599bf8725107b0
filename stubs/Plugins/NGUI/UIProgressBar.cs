// Stand-in for NGUI's UIProgressBar: a bar's fill value from 0 to 1; nothing is drawn.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public float value;
}

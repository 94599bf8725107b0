// Stand-in for NGUI's UIRoot: marks the root object of the UI, under which windows are placed.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
}

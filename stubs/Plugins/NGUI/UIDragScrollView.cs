// Stand-in for NGUI's UIDragScrollView: marks an item whose drags scroll its scroll view.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
}

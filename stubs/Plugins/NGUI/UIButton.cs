// Stand-in for NGUI's UIButton: the click handlers that NGUI's UICamera calls for a touch on the button.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
}

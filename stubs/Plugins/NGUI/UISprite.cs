// Stand-in for NGUI's UISprite: a widget showing a sprite of an atlas in a tint colour; nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public UIAtlas atlas;
    public Color color = Color.white;
}

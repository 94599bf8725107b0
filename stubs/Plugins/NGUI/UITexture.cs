// Stand-in for NGUI's UITexture: a widget of a given size that shows a texture; nothing is drawn.
using UnityEngine;

public class UITexture : MonoBehaviour
{
    public int width = 100;
    public int height = 100;
    public Texture mainTexture;
}

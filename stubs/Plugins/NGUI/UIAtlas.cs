// Stand-in for NGUI's UIAtlas: the material whose texture holds the atlas's sprites.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public Material spriteMaterial;
}

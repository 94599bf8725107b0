using UnityEngine;

/// <summary>
/// Settings of a render-to-texture camera: texture size, lens, placement and background.
/// </summary>
public class CameraParams
{
    public int width;
    public int height;
    public float fov;
    public float aspect;
    public Vector3 pos;
    public Vector3 localPos;
    public Vector3 euler;
    public Color backColor;
}

using UnityEngine;

/// <summary>
/// Puts the renderers under this object (an effect inside a window) into the render queue just
/// above the UI panel they sit in, so they draw over that panel and under the panels above it.
/// </summary>
public class RenderQuquneSet : MonoBehaviour
{
    // NGUI draws panels from the transparent queue on, one queue per panel depth.
    public const int UI_QUEUE = 3000;

    public int addQueue = 1;

    public void setQueue()
    {
        UIPanel panel = null;
        for (Transform t = transform; t != null && panel == null; t = t.parent)
        {
            panel = t.GetComponent<UIPanel>();
        }
        int queue = UI_QUEUE + (panel != null ? panel.depth : 0) + addQueue;
        Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; i++)
        {
            if (renderers[i].sharedMaterial != null)
            {
                renderers[i].sharedMaterial.renderQueue = queue;
            }
        }
    }
}

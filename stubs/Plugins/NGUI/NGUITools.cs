// Stand-in for NGUI's NGUITools: adding a copy of a prefab under a parent, layers and activity of a hierarchy.
using UnityEngine;

public static class NGUITools
{
    /// <summary>A copy of the prefab placed at the parent's origin, on the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        Transform t = go.transform;
        t.SetParent(parent.transform, false);
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
        return go;
    }

    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            SetLayer(go.transform.GetChild(i).gameObject, layer);
        }
    }

    public static void SetActive(GameObject go, bool state)
    {
        go.SetActive(state);
    }
}

using UnityEngine;

/// <summary>
/// Distance, direction and step helpers for movement; ignoreV drops the height (y) from the sum.
/// </summary>
public static class GameUtils
{
    public static float GetDistance(Vector3 from, Vector3 to, bool ignoreV)
    {
        return ignoreV ? TransformUtil.distanceXZ(from, to) : Vector3.Distance(from, to);
    }

    /// <summary>
    /// Unit vector from one point to the other; zero when they meet.
    /// </summary>
    public static Vector3 GetDirection(Vector3 from, Vector3 to, bool ignoreV)
    {
        Vector3 dir = to - from;
        if (ignoreV)
        {
            dir.y = 0;
        }
        return dir.normalized;
    }

    /// <summary>
    /// Where pos is after moving along dir at speed for dt; ignoreV keeps the height of pos.
    /// </summary>
    public static Vector3 GetDeltaPos(Vector3 pos, Vector3 dir, float speed, float dt, bool ignoreV)
    {
        Vector3 delta = dir * speed * dt;
        if (ignoreV)
        {
            delta.y = 0;
        }
        return pos + delta;
    }

    /// <summary>
    /// Finds a descendant by name, depth first; null when there is none.
    /// </summary>
    public static Transform GetChild(Transform parent, string name)
    {
        return parent == null ? null : TransformUtil.GetTransform(parent, name);
    }

    /// <summary>
    /// Parents child under parent; resetLocal puts it on the parent's position, rotation and scale.
    /// </summary>
    public static void SetParent(GameObject child, GameObject parent, bool resetLocal)
    {
        child.transform.parent = parent != null ? parent.transform : null;
        if (resetLocal)
        {
            child.transform.localPosition = Vector3.zero;
            child.transform.localRotation = Quaternion.identity;
            child.transform.localScale = Vector3.one;
        }
    }
}

/*
 * Turns an actor toward a stored target orientation. The SetOrientation overloads only record the
 * target, ForceLookAt snaps to a flattened direction at once, and UpdateRotation eases toward the
 * target.
 */
using UnityEngine;

public static class DefaultConstantsValue
{
    public static readonly float moveSpeed = 3f;
    public static readonly float rotateSpeed = 15;
}

public class ActionRotate : MonoBehaviour
{
    public ActorParent owner;


    protected Quaternion m_orientation = Quaternion.identity;

    public void SetOrientation(Quaternion orientation)
    {
        m_orientation = orientation;
    }

    public void SetOrientation(float degree)
    {
        m_orientation = Quaternion.Euler(0, degree, 0);
    }

    /// <summary>
    /// A zero vector leaves the previous target unchanged instead of building a rotation from it.
    /// </summary>
    public void SetOrientation(Vector3 lookAt)
    {
        if (lookAt == Vector3.zero)
            return;
        m_orientation = Quaternion.LookRotation(lookAt);
    }

    public void LookAt(Vector3 lookAt)
    {
        ForceLookAt(lookAt);
    }

    public void ForceLookAt(Vector3 lookAt)
    {
        lookAt.y = 0;

        m_orientation = Quaternion.LookRotation(lookAt);
        transform.rotation = m_orientation;
    }

    public void UpdateMoveRotation(float deltaTime)
    {
        if (!owner.move.IsMoving)
            return;

        UpdateRotation(deltaTime);
    }

    public void UpdateRotation(float deltaTime)
    {
        // The lerp factor is deltaTime*15, so at 60 frames per second each call covers about a
        // quarter of the remaining turn.
        transform.rotation = Quaternion.Lerp(transform.rotation, m_orientation, deltaTime * DefaultConstantsValue.rotateSpeed);
    }
}

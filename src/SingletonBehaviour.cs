using UnityEngine;

/// <summary>
/// The instance is set in Awake, so GetInstance returns null until the component has woken; the
/// last awakened instance wins.
/// </summary>
public class SingletonBehaviour<S> : MonoBehaviour where S : MonoBehaviour
{
    public static S mSingleton;

    private void Awake()
    {
        OnAwake();
    }

    /// <summary>
    /// Overrides must call the base version, or the singleton reference is never set.
    /// </summary>
    protected virtual void OnAwake()
    {
        mSingleton = this as S;
    }

    public static S GetInstance()
    {
        return mSingleton;
    }

    public virtual void Initialize()
    {
    }

    public virtual void UnInitialize()
    {
    }
}

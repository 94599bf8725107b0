/*
 * Effect component linked to its actor; PlayEffect has an empty body.
 */
using UnityEngine;

public class ActorEffect : MonoBehaviour
{
    public ActorParent owner;

    public ActorEffect()
    {

    }

    public void PlayEffect(int configID)
    {

    }
}

/*
 * Forwards animation events to the owner actor's OnMsgCode, and throws when owner is unset.
 */
using UnityEngine;
using System;

public class AnimationEventScriptBase : MonoBehaviour
{
    public ActorParent owner;
    public void TriggerAnimationEvent(AnimationEvent animationEvent)
    {
        if (owner == null)
        {
            throw new Exception("AnimationEventScript has no owner");
        }

        owner.OnMsgCode(animationEvent);
    }
}

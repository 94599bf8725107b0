/*
 * Player actor that drives the prefab's own Animator, forwards its animation events to OnMsgCode,
 * and starts idle, at playerPos1 when that is set.
 */
using UnityEngine;

public class ActorPlayer : ActorParent
{
    public GameObject playerPos1;
	public ActorPlayer()
    {
	
	}

	public override void InitComponent(GameObject obj)
	{
        animator = resObj.GetComponentInChildren<Animator>();

        fsm = this.obj.AddComponent<BehaviourFSM>();
        if (fsm != null)
        {
            fsm.owner = this;
        }

        fsm.Initialize();

        // Added to resObj with this actor as owner, so its TriggerAnimationEvent calls reach
        // OnMsgCode.
        AnimationEventScriptBase animationScript = resObj.AddComponent<AnimationEventScriptBase>();
        animationScript.owner = this;

        OnInitComplete(this);
	}

    protected override void OnInitComplete(ActorParent actor)
    {
        base.OnInitComplete(actor);

        if (playerPos1 != null && obj != null)
        {
            obj.transform.position = playerPos1.transform.position;
            obj.transform.rotation = playerPos1.transform.rotation;
        }

        fsm.ChangeToIdleState();
    }
}

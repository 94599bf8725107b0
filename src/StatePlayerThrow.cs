/*
 * Throw state: restores animator speed to 1 after PlayerIdle froze it, and runs a 1.233-second
 * timer, after which OnUpdateEnd switches to PlayerWaiting.
 */
using UnityEngine;

public class StatePlayerThrow : StateBase
{
    public StatePlayerThrow(BehaviourFSM fsm) : base(fsm) { }

    public override void Enter(params object[] args)
    {
        base.Enter(args);
        m_stateTime = 0;
        m_stateTimeCD = 1.233f;
        owner.animator.speed = 1;
        owner.animator.SetInteger("State", (int)AniStateType.PlayerIdle);
    }

    public override void Update(float deltaTime)
    {
        // Only the timer is advanced here; base.Update is not called.
        UpdateFrame(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
    }

    protected override void  OnUpdateEnd()
    {
        base.OnUpdateEnd();
        fsm.ChangeToState(State.PlayerWaiting, null);
    }
}

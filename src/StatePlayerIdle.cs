/*
 * Player idle state: sets the animator's State to PlayerIdle and freezes it at speed 0, so the
 * pose holds until another state restores the speed.
 */
using UnityEngine;

public class StatePlayerIdle : StateBase
{ 
    public StatePlayerIdle(BehaviourFSM fsm) : base(fsm) { }

    public override void Enter(params object[] args)
    {
        base.Enter(args);
        owner.animator.SetInteger("State", (int)AniStateType.PlayerIdle);
        owner.animator.speed = 0;
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
    }
}

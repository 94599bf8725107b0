/*
 * Idle state of a floating object: entry plays the Idle clip on layer 0 directly instead of going
 * through the State parameter.
 */
using UnityEngine;

public class StateFloatingIdle : StateBase
{
    public StateFloatingIdle(BehaviourFSM fsm) : base(fsm) { }

    public override void Enter(params object[] args)
    {
        base.Enter(args);
        owner.animator.Play("Idle", 0);
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
    }

    /// <summary>
    /// Accepts every transition, whatever the target state and arguments.
    /// </summary>
    public override bool IfCanChangeToState(State state, params object[] args)
    {
        return true;
    }

    public override void Exit()
    {
        base.Exit();
    }

}

/*
 * Float state that sets the animator parameter and ticks the base timer. It sets no duration of
 * its own, so it uses whatever values are left from construction or a previous run (a 2-second
 * limit by default). It ends without a follow-up transition.
 */
using UnityEngine;

/// <summary>
/// 浮漂上浮状态
/// </summary>
public class StateFloatingBorn : StateBase
{
    public StateFloatingBorn(BehaviourFSM fsm) : base(fsm)
    {
    }

    /// <summary>
    /// 状态进入
    /// </summary>
    public override void Enter(params object[] args)
    {
        base.Enter(args);
        owner.animator.SetInteger("State",42);
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        UpdateFrame(deltaTime);
    }

    protected override void OnUpdateEnd()
    {
        base.OnUpdateEnd();
    }

    public override bool IfCanChangeToState(State state, params object[] args)
    {
        return true;
    }
    public override void Exit()
    {
        base.Exit();

    }
}

/*
 * Float state that sets the animator parameter and runs a 4-second timer. When the timer ends,
 * OnUpdateEnd moves the float to FloatingWait, and no transition is vetoed.
 */
using UnityEngine;

/// <summary>
/// 抛浮漂状态
/// </summary>
public class StateFloatingBeThrow : StateBase
{
    public StateFloatingBeThrow(BehaviourFSM fsm) : base(fsm)
    {
    }


    public override void Enter(params object[] args)
    {
        base.Enter(args);
        owner.animator.SetInteger("State", 40);
        m_stateTime = 0;
        m_stateTimeCD = 4f;

    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        UpdateFrame(deltaTime);

    }

    protected override void OnUpdateEnd()
    {
        base.OnUpdateEnd();
        fsm.ChangeToState(State.FloatingWait);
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

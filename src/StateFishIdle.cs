/*
 * Fish idle state that ticks the base timer each Update and accepts every transition; OnUpdateEnd
 * adds nothing.
 */
using UnityEngine;

/// <summary>
/// 鱼待机状态
/// </summary>
public class StateFishIdle : StateBase
{
    public StateFishIdle(BehaviourFSM fsm) : base(fsm)
    {
    }
    public override void Enter(params object[] args)
    {
        base.Enter(args);
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        // After the timer ends, this tick stays idle until the state is entered again.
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

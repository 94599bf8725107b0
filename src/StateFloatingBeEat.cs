/*
 * Float state that plays its animation and runs a 3-second timer. If no other transition happens
 * first, OnUpdateEnd sends the float to FloatingFail. With frames of about 0.0167 s, that takes
 * roughly 180 ticks.
 */
using UnityEngine;

/// <summary>
/// 浮漂被吃饵状态
/// </summary>
public class StateFloatingBeEat : StateBase
{
    public StateFloatingBeEat(BehaviourFSM fsm) : base(fsm)
    {
    }

    /// <summary>
    /// 状态进入
    /// </summary>
    public override void Enter(params object[] args)
    {
        base.Enter(args);
        owner.animator.SetInteger("State",44);
        m_stateTime = 0;
        m_stateTimeCD = 3f;
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        UpdateFrame(deltaTime);
    }

    protected override void OnUpdateEnd()
    {
        base.OnUpdateEnd();
        //钓鱼失败
        fsm.ChangeToState(State.FloatingFail);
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

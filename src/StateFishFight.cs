/*
 * Fish fight state that only forwards Enter, Update, OnUpdateEnd and Exit to StateBase; because it
 * never calls UpdateFrame, its timer doesn't run.
 */
using UnityEngine;

/// <summary>
/// 鱼搏斗状态
/// </summary>
public class StateFishFight : StateBase
{
    protected FishType type;
    public StateFishFight(BehaviourFSM fsm) : base(fsm)
    {
    }
    public override void Enter(params object[] args)
    {
        base.Enter(args);
    }

    protected override void OnUpdateEnd()
    {
        base.OnUpdateEnd();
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

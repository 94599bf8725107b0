/// <summary>
/// Fail state of a floating object: entry sets the animator's State parameter to Deac and a
/// 1.5-second timer; Update feeds deltaTime to UpdateFrame, and OnUpdateEnd sets FightUI to its
/// Fail status.
/// </summary>
public class StateFloatingFail : StateBase
{
    public StateFloatingFail(BehaviourFSM fsm) : base(fsm) { }

    public override void Enter(params object[] args)
    {
        base.Enter(args);
        owner.animator.SetInteger("State", (int)AniStateType.Deac);
        m_stateTime = 0;
        m_stateTimeCD = 1.5f;
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        UpdateFrame(deltaTime);
    }

    protected override void OnUpdateEnd()
    {
        base.OnUpdateEnd();
        SingletonBehaviour<FightUI>.GetInstance().SetUIStatus(FightUI.UIStatus.Fail);
    }


    public override void Exit()
    {
        base.Exit();
    }

}

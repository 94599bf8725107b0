/*
 * Waiting state of a floating object: entry sets the animator's State to DieFloating, starts a
 * 5-second timer and asks LevelManager to zoom in.
 */
using UnityEngine;

public class StateFloatingWait : StateBase
{
    public StateFloatingWait(BehaviourFSM fsm) : base(fsm) { }

    public override void Enter(params object[] args)
    {
        base.Enter(args);
        owner.animator.SetInteger("State", (int)AniStateType.DieFloating);
        m_stateTime = 0;
        m_stateTimeCD = 5f;
        SingletonBehaviour<LevelManager>.GetInstance().ZoomIn();
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        UpdateFrame(deltaTime);
    }

    /// <summary>
    /// Runs when the timer set in Enter ends, handing control to LevelManager's StartEatingRod.
    /// </summary>
    protected override void OnUpdateEnd()
    {
        base.OnUpdateEnd();
        SingletonBehaviour<LevelManager>.GetInstance().StartEatingRod();
        
    }

    public override void Exit()
    {
        base.Exit();
    }

}

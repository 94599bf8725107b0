/*
 * Waiting state after a throw: holds the last frame of Throw, freezes the animator and sets
 * LevelManager's status to Waiting.
 */
using UnityEngine;

public class StatePlayerWait : StateBase
{
    public StatePlayerWait(BehaviourFSM fsm) : base(fsm) { }

    public override void Enter(params object[] args)
    {
        base.Enter(args);
        // A normalized time of 1 jumps to the end of the clip.
        owner.animator.Play("Throw", 0, 1);
        owner.animator.speed = 0;
        SingletonBehaviour<LevelManager>.GetInstance().SetLevelStatus(LevelManager.LevelStatus.Waiting);
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        // Restores normal playback speed.
        owner.animator.speed = 1;
    }
}

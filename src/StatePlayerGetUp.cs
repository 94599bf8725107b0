/*
 * Player get-up state that picks the get-up animation for the fish type passed as the first Enter
 * argument; the timer is set to zero.
 */
using UnityEngine;

public class StatePlayerGetUp : StateBase
{
    protected FishType type;
    public StatePlayerGetUp(BehaviourFSM fsm) : base(fsm) { }

    public override void Enter(params object[] args)
    {
        base.Enter(args);
        m_stateTime = 0;
        m_stateTimeCD = 0;
        // StatePlayerFight passes null when it had no fish type; the small get-up animation is
        // used then.
        if (args == null)
        {
            owner.animator.SetInteger("State", (int)AniStateType.FightGetUpSmall);
            return;
        }
        // The first argument is the fish type.
        if (args.Length>0&& args[0] != null)
            type = (FishType)args[0];
        // With an empty array or a null first argument, the previous type is kept, which Exit
        // resets to Small.
        if (type == FishType.Small)
            owner.animator.SetInteger("State", (int)AniStateType.FightGetUpSmall);
        else if (type == FishType.Middle)
            owner.animator.SetInteger("State", (int)AniStateType.FightGetUpMiddle);
        else if (type == FishType.Big)
            owner.animator.SetInteger("State", (int)AniStateType.FightGetUpBig);
    }
    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        type = FishType.Small;
    }
}

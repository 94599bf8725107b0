/*
 * Player fight state chosen by the fish type passed as the first Enter argument. Small fish skip
 * the fight and go straight to getting up. Middle and Big set a fight animation and a timer, after
 * which OnUpdateEnd moves to PlayerGetup carrying the same type.
 */
using System;

public class StatePlayerFight : StateBase
{
    protected FishType type;
    public StatePlayerFight(BehaviourFSM fsm) : base(fsm) { }

    public override void Enter(params object[] args)
    {
        base.Enter(args);
        m_stateTime = 0;
        // A missing or null first argument sends the player straight to getting up.
        if (args.Length > 0 && args[0] != null)
            type = (FishType)args[0];
        else
        {
            // Passing null makes StatePlayerGetUp play the small get-up animation.
            owner.fsm.ChangeToState(State.PlayerGetup, null);
            return;
        }
        if (type == FishType.Small)
            owner.fsm.ChangeToState(State.PlayerGetup, new System.Object[] { type });
        else if (type == FishType.Middle)
        {
            // Middle fights last 1.799 s and Big ones 2.833 s before the player gets up.
            m_stateTimeCD = 1.799f;
            owner.animator.SetInteger("State", (int)AniStateType.FightMiddle);
        }
        else if (type == FishType.Big)
        {
            m_stateTimeCD = 2.833f;
            owner.animator.SetInteger("State", (int)AniStateType.FightBig);

        }
       
    }
    protected override void OnUpdateEnd()
    {
        base.OnUpdateEnd();
        owner.fsm.ChangeToState(State.PlayerGetup, new System.Object[] { type });
    }


    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        UpdateFrame(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
        // Reset to Small so a stale type does not carry into the next entry.
        type = FishType.Small;
    }
}

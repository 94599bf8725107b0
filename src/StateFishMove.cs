/*
 * Fish state that moves the owner straight to a destination supplied as Enter arguments: a Vector3
 * target, a float speed and a bool that ignores vertical distance. It plays the swim animation and
 * tilts the model 90 degrees on X. Update steers and steps the mover until arrival and then
 * switches to FishBeGetup. If an argument is missing or the move can't start, Enter falls back to
 * FishIdle.
 */
using UnityEngine;

/// <summary>
/// 移动状态
/// </summary>
public class StateFishMove : StateBase
{
    protected float moveSpeed;
    protected bool ignoreV;
    protected Vector3 dest=Vector3.zero;
    public StateFishMove(BehaviourFSM fsm) : base(fsm)
    {
    }

    public override void Enter(params object[] args)
    {
        base.Enter(args);
        owner.animator.SetInteger("State", 21);

        owner.resObj.transform.localEulerAngles = new Vector3(90, 0, 0);
        if (!OnMove(args))
        {
            owner.fsm.ChangeToState(State.FishIdle);
        }
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        UpdateFrame(deltaTime);
        if (owner.move != null)
        {
            if (owner.move.IsMoving)
            {
                if (owner.move.IsArrived())
                {
                    fsm.ChangeToState(State.FishBeGetup);
                }
                else
                {
                    owner.rotate.UpdateMoveRotation(deltaTime);
                    owner.move.UpdateTargetMove();
                }
            }
        }
    }

    

    protected override void OnUpdateEnd()
    {
    }

    protected bool OnMove(params object[] args)
    {
        if (args == null)
            return false;
        if (args.Length > 0 && args[0] != null)
        {
            dest = (Vector3)args[0];
        }
        else
            return false;

        if (args.Length > 1 && args[1] != null)
        {
            // Unboxing requires the exact boxed type: a boxed int or double here throws
            // InvalidCastException.
            moveSpeed = (float)args[1];
        }
        else
            return false;
        if (args.Length > 2 && args[2] != null)
        {
            ignoreV = (bool)args[2];
        }
        else
        {
            return false;
        }
        float dis = 0;
        if (ignoreV)
            dis = GameUtils.GetDistance(owner.transform.position, dest, true);
        else
            dis = GameUtils.GetDistance(owner.transform.position, dest, false);
        // Timer length is distance divided by speed. Example: 6 units at speed 3 gives 2 seconds.
        // A speed of 0 gives Infinity, or NaN for zero distance.
        float spanTime = dis / moveSpeed;
        m_stateTime = 0;
        m_stateTimeCD = spanTime;
        if (!owner.move.StartTargetMove(dest, true, moveSpeed, ignoreV))
        {
            return false;
        }
        return true;
    }

    public override bool IfCanChangeToState(State state, params object[] args)
    {
        // A new FishMove request while already moving retargets in place and returns false, so
        // Enter doesn't run again.
        if (state == State.FishMove)
        {
            OnMove(args);
            return false;
        }
        return true;
    }

    public override void Exit()
    {
        base.Exit();
        moveSpeed = 0;
        dest = Vector3.zero;
        ignoreV = false;
        // Fields are reset and the mover is stopped, so a later entry starts from a clean state.
        owner.move.StopMove();
    }
}

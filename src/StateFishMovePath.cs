/*
 * Fish state that follows a list of waypoints. Enter copies the path from args[0] into its own
 * list, reads the speed and the ignore-vertical flag from args[1] and args[2], and starts a move
 * to the first point. Update turns and steps toward the current point. Each arrival pops the next
 * waypoint and restarts the move, and after the last one the fish switches to FishBeGetup. Missing
 * arguments make Enter return early without starting a move.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 限定路径移动状态
/// </summary>
public class StateFishMovePath : StateBase
{
    protected float moveSpeed;
    protected bool ignoreV;
    protected Vector3 dest = Vector3.zero;
    protected List<Vector3> pathLst = new List<Vector3>();


    public StateFishMovePath(BehaviourFSM fsm) : base(fsm)
    {
    }

    public override void Enter(params object[] args)
    {
        base.Enter(args);
        owner.animator.SetInteger("State", 21);

        owner.resObj.transform.localEulerAngles = new Vector3(90, 0, 0);
        if (args == null)
            return;
        if (args.Length > 0 && args[0] != null)
        {
            List<Vector3> path = (List<Vector3>)args[0];
            if (path != null)
            {
                pathLst.Clear();
                // The path is copied, so the RemoveAt calls below consume this list and not the
                // caller's.
                pathLst.AddRange(path.ToArray());
            }
        }
        else
            return;

        if (args.Length > 1 && args[1] != null)
        {
            moveSpeed = (float)args[1];
        }
        else
            return;
        if (args.Length > 2 && args[2] != null)
        {
            ignoreV = (bool)args[2];
        }
        else
        {
            return;
        }
        // With an empty path, dest keeps its current value, which is Vector3.zero after
        // construction or Exit.
        if (pathLst.Count > 0)
        {
            dest = pathLst[0];
        }

        float dis = 0;
        if (ignoreV)
            dis = GameUtils.GetDistance(owner.transform.position, dest, true);
        else
            dis = GameUtils.GetDistance(owner.transform.position, dest, false);
        // The timer covers only the first leg. Example: 4 units to the first point at speed 2
        // gives 2 seconds.
        float spanTime = dis / moveSpeed;
        m_stateTime = 0;
        m_stateTimeCD = spanTime;

        if (!owner.move.StartTargetMove(dest, true, moveSpeed, ignoreV))
        {
            return;
        }
        // The first waypoint is popped only after the move has started; if the move fails, the
        // point stays and the height reset below is skipped.
        if (pathLst.Count > 0)
            pathLst.RemoveAt(0);
        // Sets the object's height to 0 while keeping its x and z.
        owner.obj.transform.position = new Vector3(owner.obj.transform.position.x, 0, owner.obj.transform.position.z);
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
                    if (pathLst.Count > 0)
                    {
                        // Example: for the path [A, B, C], Enter targets A and leaves [B, C].
                        // Arriving at A targets B and leaves [C], and arriving at C with an empty
                        // list switches to FishBeGetup.
                        Vector3 nextPos = pathLst[0];
                        owner.move.StartTargetMove(nextPos, true, moveSpeed, ignoreV);
                        pathLst.RemoveAt(0);
                    }
                    else//到达位置
                    {
                        owner.fsm.ChangeToState(State.FishBeGetup);
                    }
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

    public override bool IfCanChangeToState(State state, params object[] args)
    {
        return true;
    }

    public override void Exit()
    {
        base.Exit();

        moveSpeed = 0;
        ignoreV = false;
        dest = Vector3.zero;
        pathLst.Clear();

        owner.move.StopMove();
    }
}

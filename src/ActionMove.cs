/*
 * Moves an actor's GameObject toward a target point through its CharacterController. StartMove or
 * StartTargetMove records the target, the speed and whether height is ignored, and can turn the
 * owner's ActionRotate toward the path. Each UpdateTargetMove call then advances one frame's step,
 * IsArrived reports when the position is within 0.05 of the target, and StopMove clears the state.
 * The per-frame step and the arrival check both read the target and the ignoreVertical flag, so
 * StartMove has to set them before any update.
 */
using UnityEngine;

public class ActionMove : MonoBehaviour
{
    public ActorParent owner;
    protected bool isMoving = false;
    private float movingSpeed = 0;
    protected Vector3 targetPos = Vector3.zero;
    protected bool useMoveDir = true;
    protected bool ignoreVertical = false;				//移动是否忽略y轴
    protected Vector3 moveDir = Vector3.zero;

    public bool IsMoving
    {
        get { return isMoving; }
        set { isMoving = value; }
    }

    public float MovingSpeed
    {
        get { return movingSpeed; }
        set { movingSpeed = value; }
    }

    public Vector3 MoveDir
    {
        get { return moveDir; }
        set { moveDir = value; }
    }

    public bool IgnoreVertical
    {
        get { return ignoreVertical; }
        set { ignoreVertical = value; }
    }

  
    /// <summary>
    /// Refuses to start when the actor already stands within 0.1 of endPos, measured from its
    /// current position rather than from startPos. A moveSpeed of 0 selects
    /// DefaultConstantsValue.moveSpeed, which is 3. With useMoveDirection set, owner.rotate must
    /// exist, because it receives the start-to-end direction as its target orientation.
    /// </summary>
    public bool StartMove(Vector3 startPos, Vector3 endPos, bool useMoveDirection = true, float moveSpeed = 0.0f , bool ignoreV = false )
    {
        Vector3 dir = Vector3.zero;
        if (ignoreV)
        {
            if (IsClosed(this.transform.position, endPos, 0.1f , true))
                return false;

            dir = GameUtils.GetDirection(startPos, endPos, true);
        }
        else
        {
            if (IsClosed(this.transform.position, endPos, 0.1f, false))
                return false;
            dir = GameUtils.GetDirection(startPos, endPos, ignoreV);
        }

        if (moveSpeed != 0.0f)
            this.movingSpeed = moveSpeed;
        else
            this.movingSpeed = DefaultConstantsValue.moveSpeed;

        isMoving = true;
        this.targetPos = endPos;
        this.useMoveDir = useMoveDirection;
        this.ignoreVertical = ignoreV;

        if (this.useMoveDir)
            this.owner.rotate.SetOrientation(dir);

        return true;
    }

    public bool StartTargetMove(Vector3 endPos, bool useMoveDir = true, float moveSpeed = 0.0f, bool ignoreV = false)
    {
        if (!this.StartMove(this.transform.position, endPos, useMoveDir, moveSpeed, ignoreV))
            return false;

        return true;
    }

    /// <summary>
    /// Restores every field to its initial value, so IsArrived returns true until the next
    /// StartMove.
    /// </summary>
    public void StopMove()
    {
        ignoreVertical = false;
        isMoving = false;
        this.useMoveDir = true;
        this.moveDir = Vector3.zero;
        this.targetPos = Vector3.zero;
        this.movingSpeed = 0;
    }

    /// <summary>
    /// Reports arrival when not moving at all, or when within 0.05 of the target. This is a tighter
    /// tolerance than the 0.1 that StartMove uses to refuse a start.
    /// </summary>
    public bool IsArrived()
    {
        if (!isMoving)
            return true;

        if (ignoreVertical)
        {
            if (IsClosed(this.transform.position, targetPos, 0.05f, true))
                return true;
        }
        else
        {
            if (IsClosed(this.transform.position, targetPos, 0.05f, false))
                return true;
        }
        return false;
    }

    /// <summary>
    /// With ignoreY set, both points are flattened to y = 0 first. For example, start (0,5,0) and
    /// end (0.05,0,0) give a distance of 0.05, which passes the default 0.1 limit even though the
    /// points differ by 5 in height.
    /// </summary>
    public static bool IsClosed(Vector3 start, Vector3 end, float closedDistance = 0.1f , bool ignoreY = true)
    {
        Vector3 startCmp = start;
        if (ignoreY)
            startCmp.y = 0.0f;

        Vector3 endCmp = end;
        if (ignoreY)
            endCmp.y = 0.0f;

        float dis = Vector3.Distance(startCmp, endCmp);

        return dis <= closedDistance;
    }

    public bool UpdateTargetMove()
    {
        float dt = Time.deltaTime;

        return UpdateMovePos(dt);
    }

    /// <summary>
    /// Chooses a step size. If pendingDis, the distance to expectDeltaPos, is at least the distance
    /// to the target, the direction is scaled by the remaining distance so the last step does not
    /// pass the target; otherwise it is scaled by speed*dt. owner.characterController must exist,
    /// and ActorFish.InitComponent adds one. The method returns true in every case, so arrival has
    /// to be read from IsArrived.
    /// </summary>
    public bool UpdateMovePos(float dt)
    {
        Vector3 moveDir = GameUtils.GetDirection(this.transform.position, this.targetPos, this.ignoreVertical);
        Vector3 expectDeltaPos = GameUtils.GetDeltaPos(this.owner.transform.position, moveDir, movingSpeed, dt, this.ignoreVertical);

        float pendingDis = 0.0f;
        float arrivedDis = 0.0f;
        if(this.ignoreVertical)
        {
            moveDir = GameUtils.GetDirection(this.transform.position, this.targetPos, true);
            pendingDis = GameUtils.GetDistance(this.transform.position, expectDeltaPos, true);
            arrivedDis = GameUtils.GetDistance(this.transform.position, this.targetPos, true);
        }
        else
        {
            moveDir = GameUtils.GetDirection(this.transform.position, this.targetPos, false);
            pendingDis = GameUtils.GetDistance(this.transform.position, expectDeltaPos, false);
            arrivedDis = GameUtils.GetDistance(this.transform.position, this.targetPos, false);
        }

        if (pendingDis >= arrivedDis)
            moveDir = moveDir * arrivedDis;
        else
            moveDir = moveDir * movingSpeed * dt;

        owner.characterController.Move(moveDir);

        return true;
    }
}

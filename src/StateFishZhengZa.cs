/*
 * Fish state that sets the animator's State parameter and resets the model's local rotation to
 * zero, undoing the 90-degree X tilt applied by the move states. It doesn't tick the timer.
 */
using UnityEngine;

/// <summary>
/// 鱼挣扎状态
/// </summary>
public class StateFishZhengZa : StateBase
{

    public StateFishZhengZa(BehaviourFSM fsm) : base(fsm)
    {
    }

    public override void Enter(params object[] args)
    {
        base.Enter(args);
        owner.animator.SetInteger("State", 21);

        owner.resObj.transform.localEulerAngles = new Vector3(0, 0, 0);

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

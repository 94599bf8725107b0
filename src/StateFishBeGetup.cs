/*
 * Fish state that lifts the fish 1.5 units straight up at speed 5 and switches the camera to the
 * look view. On arrival it moves the fish to FishZhengZa and the level to Finish.
 */
using UnityEngine;

/// <summary>
/// 鱼被拉起状态
/// </summary>
public class StateFishBeGetup : StateBase
{
    public StateFishBeGetup(BehaviourFSM fsm) : base(fsm)
    {
    }
    public override void Enter(params object[] args)
    {
        base.Enter(args);
        owner.animator.SetInteger("State", 22);

        m_stateTime = 0;
        // The 0.6 s timer only runs out; OnUpdateEnd adds nothing, so it is arrival that ends this
        // state.
        m_stateTimeCD = 0.6f;
        //将鱼拉出来
        Vector3 dest = owner.transform.position+ Vector3.up * 1.5f;
        float moveSpeed = 5f;
        // If the move can't start, the culling-mask and camera changes below are skipped.
        if (!owner.move.StartTargetMove(dest, true, moveSpeed))
        {
            return;
        }
        
        //遮罩系统设置隐藏
        Camera.main.cullingMask = ActorPhoto.RemoveMask(Camera.main.cullingMask, LayerMask.NameToLayer("FishTap"));//去除mask显示FishTap

        //镜头切换到看鱼的场景
        SingletonBehaviour<LevelManager>.GetInstance().ZoomLook();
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
                    //到终点，切换鱼挣扎状态
                    fsm.ChangeToState(State.FishZhengZa);
                    //切换到钓鱼结束状态
                    SingletonBehaviour<LevelManager>.GetInstance().SetLevelStatus(LevelManager.LevelStatus.Finish);

                }
                else
                {
                    owner.move.UpdateTargetMove();
                }
                    
            }
        }
    }

    protected override void OnUpdateEnd()
    {
        base.OnUpdateEnd();
    }

    public override void Exit()
    {
        base.Exit();
        // Exit stops the mover, so leaving early also halts the lift.
        owner.move.StopMove();
    }
}

/*
 * Base class for the FSM states. Each state captures its BehaviourFSM and that FSM's owner at
 * construction, and Enter and Exit forward the state's m_stateType to the FSM's OnStateEnter and
 * OnStateExit. Subclasses that call UpdateFrame get a timed run: m_stateTime grows by dt until it
 * reaches m_stateTimeCD. Along the way, OnUpdateFrame fires on every tick and OnFrameChange fires
 * whenever a new 33 ms frame index is reached; OnUpdateEnd then fires once. GameEvent is a small
 * message holder that Reset clears.
 */
using UnityEngine;

/// <summary>
/// 游戏事件
/// </summary>

public class GameEvent
{
    public int msgID;
    public object[] args;

    public void Reset()
    {
        msgID = 0;
        args = null;
    }
}

/// <summary>
/// 状态基类
/// </summary>
public class StateBase
{
    protected BehaviourFSM fsm { get; set; }

    /// <summary>
    /// Copied from fsm.owner once in the constructor; later changes to the FSM's owner are not
    /// picked up.
    /// </summary>
    protected ActorParent owner { get; set; }
    //内部时间
    protected float m_stateTime;
    //内部时间限制
    protected float m_stateTimeCD = 2f;
    protected int m_frame = -1;
    protected float enterTime;
    protected float leaveTime;
    protected int enterTimeFrame = -1;
    protected int leaveTimeFrame = -1;

    protected bool isLocal;

    protected bool canUpdate = true;

    public State m_stateType = State.PlayerIdle;

    public StateBase(BehaviourFSM fsm)
    {
        this.fsm = fsm;
        this.owner = fsm.owner;
    }
   
    protected bool IsOverEnterTime()
    {
        if (m_stateTime >= enterTime)
            return true;
        return false;
    }

    protected bool IsOverLeaveTime()
    {
        if (m_stateTime >= leaveTime)
            return true;
        return false;
    }

    #region IState接口实现


    /// <summary>
    /// 状态管理器切换事件
    /// </summary>
    /// <param name="state"></param>
    public virtual void OnStateEnter(State state)
    {
        if (fsm != null)
        {
            fsm.OnStateEnter(state);
        }
    }
    /// <summary>
    /// 状态管理器切换事件
    /// </summary>
    /// <param name="state"></param>
    public virtual void OnStateExit(State state)
    {
        if (fsm != null)
        {
            fsm.OnStateExit(state);
        }
    }
    /// <summary>
    /// 默认动作
    /// </summary>
    public virtual string GetDefaultAction()
    {
        return string.Empty;
    }

    /// <summary>
    /// 状态进入
    /// </summary>
    public virtual void Enter(params object[] args)
    {
        // Enter doesn't reset m_stateTime or m_stateTimeCD; states that time themselves set both
        // after calling base.Enter.
        canUpdate = true;
        m_frame = -1;
        enterTime = 0;
        leaveTime = 0;
        enterTimeFrame = -1;
        leaveTimeFrame = -1;
        OnStateEnter(m_stateType);
    }
    /// <summary>
    /// 动画事件
    /// </summary>
    /// <param name="msg"></param>
    public virtual void OnAnimationEvent(AnimationEvent msg)
    {
    }
    /// <summary>
    /// 状态退出
    /// </summary>
    public virtual void Exit()
    {
        OnStateExit(m_stateType);
    }
    /// <summary>
    /// 状态执行
    /// </summary>
    /// <param name="deltaTime"></param>
    public virtual void Update(float deltaTime)
    {

    }

    #endregion

    protected void UpdateFrame(float dt)
    {
        if (canUpdate == false)
            return;
        // The limit is checked before time is added, so the last tick can overshoot it;
        // OnUpdateEnd then fires on the following call. Example: with a limit of 2, time 1.99 and
        // dt 0.02, time becomes 2.01, and the end fires next call.
        if (m_stateTime < m_stateTimeCD)
        {
            m_stateTime += dt;

            int ms = (int)(m_stateTime * 1000);

            OnUpdateFrame(ms, m_stateTime, dt);
            // Example: at 0.1 s, ms is 100 and the frame index is 100 / 33 = 3.
            int frame = ((int)(m_stateTime * 1000) / 33);

            if (m_frame != frame)
            {
                m_frame = frame;
                OnFrameChange(m_frame);
            }
        }
        else
        {
            // Once the timer ends, UpdateFrame does nothing until Enter sets canUpdate back to
            // true.
            canUpdate = false;
            OnUpdateEnd();
        }
    }

    protected virtual void OnUpdateFrame(int ms, float second, float dt)
    {

    }

    protected virtual void OnUpdateEnd()
    {

    }

    protected virtual void OnFrameChange(int frame)
    {


    }

    /// <summary>
    /// By default every transition is accepted; subclasses override this to veto transitions or
    /// react to them.
    /// </summary>
    public virtual bool IfCanChangeToState(State state, params object[] args)
    {
        return true;
    }
}

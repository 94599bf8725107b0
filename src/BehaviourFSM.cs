/*
 * Drives a per-actor state machine. Initialize fills a table indexed by the State enum with one
 * StateBase object per player, fish and float state. Each Unity Update then forwards the frame
 * time to the active state's Update. Every transition exits the current state, records it as
 * preState, switches activeState and enters the new state with the given args. TryChangeToState
 * first asks the current state whether the move is allowed, while ChangeToState and
 * ChangeToIdleState skip that check. Initialize must run before any transition, because the table
 * is null until then.
 */
using UnityEngine;


public class BehaviourFSM : MonoBehaviour {
	/// <summary>
	/// State left by the latest transition; None after Initialize and after the first transition.
	/// </summary>
	public State preState;
	public State activeState;										//当前状态
	private StateBase[] states = null;								//状态集合
	public ActorParent owner;
	public void Initialize()
    {
		// The table is sized by State.End. Any State below End that is not assigned here keeps a
		// null slot, and changing to it would throw a NullReferenceException.
		states = new StateBase[(int)State.End];
		states[(int)State.PlayerIdle] = new StatePlayerIdle(this);
		states[(int)State.PlayerWaiting] = new StatePlayerWait(this);
		states[(int)State.PlayerThrow] = new StatePlayerThrow(this);
		states[(int)State.PlayerFighting] = new StatePlayerFight(this);
		states[(int)State.PlayerGetup] = new StatePlayerGetUp(this);
		states[(int)State.FishIdle] = new StateFishIdle(this);
		states[(int)State.FishMove] = new StateFishMove(this);
		states[(int)State.FishBeGetup] = new StateFishBeGetup(this);
		states[(int)State.FishZhengZa] = new StateFishZhengZa(this);
		states[(int)State.FishMovePath] = new StateFishMovePath(this);
		states[(int)State.FloatingIdle] = new StateFloatingIdle(this);
		states[(int)State.FloatingBeThrow] = new StateFloatingBeThrow(this);
		states[(int)State.FloatingWait] = new StateFloatingWait(this);
		states[(int)State.FloatingBeEat] = new StateFloatingBeEat(this);
		states[(int)State.FloatingFail] = new StateFloatingFail(this);

		preState = State.None;
		activeState = State.None;
    }
	public void UnInitialize()
    {
		if (states != null)
        {
			for (int i = 0; i < (int)State.End; i++)
            {
				states[i] = null;
            }
			states = null;
        }
    }
	public string GetAction(string action)
	{
		if (string.IsNullOrEmpty(action))
		{
			return string.Empty;
		}
		string name = string.Empty;
		return name;
	}

	public virtual void OnStateEnter( State state )
    {
    }

	public virtual void OnStateExit(State state)
    {
    }

	void Update()
    {
		float dt = Time.deltaTime;
		OnUpdate(dt);
    }

	protected void OnUpdate(float dt)
	{
		// Nothing is updated before the first transition, since activeState starts as None.
		if (states != null && activeState != State.None)
		{
			states[(int)activeState].Update(dt);
		}
	}

    /// <summary>
    /// 尝试改变状态
    /// </summary>
    /// <param name="state">目标状态，由上层逻辑确定</param>
    /// <param name="args">附加参数列表</param>
    /// <returns>状态改变是否成功</returns>
    public bool TryChangeToState( State state, params object[] args )
	{
		if (activeState != State.None)
        {
			// With no active state there is nothing to veto, so the first transition always goes
			// through.
			if (!states[(int)activeState].IfCanChangeToState(state, args))
            {
				return false;
            }
		}
		if (activeState != State.None)
        {
			states[(int)activeState].Exit();
		}
		// For example, going from FloatingIdle to FloatingWait leaves preState = FloatingIdle and
		// activeState = FloatingWait, and Enter receives args unchanged.
		preState = activeState;
		activeState = state;
		states[(int)activeState].Enter(args);
		return true;
	}

    /// <summary>
    /// 直接改变状态，无视条件
    /// </summary>
    /// <param name="state">目标状态，由上层逻辑确定</param>
    /// <param name="args">附加参数列表</param>
    public void ChangeToState( State state, params object[] args)
    {
		// Same exit, record and enter order as TryChangeToState, without asking the current state.
		// OnGetupClick and OnStartBtnPress use this path.
		if (activeState != State.None)
        {
			states[(int)activeState].Exit();
		}
		preState = activeState;
		activeState = state;
		states[(int)activeState].Enter(args);
	}

	public void ChangeToIdleState()
    {
		if (activeState != State.None)
		{
			states[(int)activeState].Exit();
		}
		preState = activeState;
		// Always targets PlayerIdle, whichever actor owns this machine, and passes null args.
		activeState = State.PlayerIdle;
		states[(int)activeState].Enter(null);
	}

	/// <summary>
	/// 获取上一个状态
	/// </summary>
	/// <returns>上一个状态的值</returns>
	public State GetPreState()
    {
		return preState;
    }

    /// <summary>
    /// 获取当前状态
    /// </summary>
    /// <returns>当前状态的值</returns>
    public State GetActiveState()
    {
        return activeState;
    }

	/// <summary>
	/// 获取当前的StateBase
	/// </summary>
	public StateBase GetActiveStateBase()
    {
		// Indexes the table directly, so it needs Initialize to have run and is not guarded
		// against State.None as OnUpdate is.
		return states[(int)activeState];
    }

    /// <summary>
    /// 返回当前是否处于某一状态
    /// </summary>
    /// <param name="state">当前状态</param>
    public bool IsInState( State state )
	{
		if (activeState != state)
		{
			return false;
		}
		return true;
	}
}

/*
 * Runs the fishing match screen as a singleton. OnAwake finds widgets by fixed child paths, hooks
 * their clicks and presses, hides the watch window, and starts input a tenth of a second later.
 * SetUIStatus switches between start, waiting, get-up, fail and finish layouts by toggling widget
 * visibility and sliding the ranking panel. Holding the start button for at least threshold
 * seconds and releasing it over the button sends the local player into PlayerThrow. The get-up
 * button only acts while the float is in FloatingBeEat: it resets the float, hands the line tail
 * to the fish, moves the fish along a path and moves the player into a get-up or fighting state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FightUI : SingletonBehaviour<FightUI>
{
	/// <summary>
	/// None is the initial value, so the first SetUIStatus call with any other status always
	/// applies.
	/// </summary>
	public enum UIStatus
    {
		None,
		Start,
		Waiting,
		GetUp,
		Fail,
		Finish,
    }
	public Transform watchWindow;
	public UITexture watchRTT;
	protected Transform startBtn;
	protected Transform getupBtn;
	protected Transform photoBack;
	protected Transform ticket;
	protected Transform money;
	protected Transform settings;

	protected UIStatus uiStatus;

	// 点击状态
	protected bool isPressed;
	/// <summary>
	/// Time.timeSinceLevelLoad at the moment of pressing, reset to 0 on release.
	/// </summary>
	protected float pressTime;
	/// <summary>
	/// Minimum hold in seconds before a release counts as a throw.
	/// </summary>
	protected float threshold = 0.25f;

	// 排行榜
	protected TweenPosition ranking;
	/// <summary>
	/// Local positions the ranking tween moves between; they differ only by 100 units on Y.
	/// </summary>
	protected Vector3 upPosition = new Vector3(-80f,0,0);
	protected Vector3 downPosition = new Vector3(-80f,-100f, 0);
	
	// 比赛结果
	protected Transform restartBtn;
	protected Transform fail;

	public void OnReStartBtnClick( GameObject go )
	{
		SingletonBehaviour<LevelManager>.GetInstance().SetLevelStatus( LevelManager.LevelStatus.Start );
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		// Each widget is looked up by its path under this object. A missing path leaves the field
		// null, and SetUIStatus checks every field for null before use.
		restartBtn = gameObject.transform.Find("TopRight/Ranking/Button");
		if (restartBtn != null)
		{
			UIEventListener listener = UIEventListener.Get(restartBtn.gameObject);
			listener.onClick = OnReStartBtnClick;
		}

		startBtn = gameObject.transform.Find("Center/StartBtn");
		if (startBtn != null)
		{
			UIEventListener listener = UIEventListener.Get(startBtn.gameObject);
			listener.onPress = OnStartBtnPress;
		}
		fail = gameObject.transform.Find("Center/Fail");
		Transform failBack = gameObject.transform.Find("Center/Fail/Background");
		if (failBack != null)
		{
			UIEventListener listener = UIEventListener.Get(failBack.gameObject);
			listener.onClick = OnFailBackClick;	
		}
		getupBtn = gameObject.transform.Find("Center/GetupBtn");
		if (getupBtn != null)
		{
			UIEventListener listener = UIEventListener.Get(getupBtn.gameObject);
			listener.onClick = OnGetupClick;
		}
		photoBack = gameObject.transform.Find("TopLeft/PhotoBack");
		ticket = gameObject.transform.Find("TopCenter/Ticket");
		money = gameObject.transform.Find("TopCenter/Money");
		settings = gameObject.transform.Find("TopRight/Settings");
		if (settings != null)
		{
			UIEventListener listener = UIEventListener.Get(settings.gameObject);
			listener.onClick = OnSettingsClick;
		}
		Transform watchRTTT = gameObject.transform.Find("Left/WatchWindow/WatchRTT");
		if (watchRTTT != null)
		{
			watchRTT = watchRTTT.GetComponent<UITexture>();
		}
		watchWindow = gameObject.transform.Find("Left/WatchWindow");
		if (watchWindow != null)
		{
			// The watch window starts hidden; the Start status also hides it.
			watchWindow.gameObject.SetActive(false);
		}
		Transform transRanking = gameObject.transform.Find("TopRight/Ranking");
		if (transRanking != null)
		{
			ranking = transRanking.GetComponent<TweenPosition>();
			// The tween is disabled so the panel does not move until SetRankingDown or
			// SetRankingUp enables it.
			ranking.enabled = false;
		}
		StartCoroutine(InitInput());
	}

	public void OnFailBackClick( GameObject go )
    {
		// Dismissing the fail panel moves to Finish, which hides that panel and shows the restart
		// button.
		SingletonBehaviour<FightUI>.GetInstance().SetUIStatus(UIStatus.Finish);
    }

	protected IEnumerator InitInput()
	{
		// Input is initialized 0.1 seconds after Awake, and OnDestroy uninitializes it.
		yield return new WaitForSeconds(0.1f);
		Singleton<InputSys>.Instance.Initialize();
		yield return null;
	}

	void OnDestroy()
	{
		Singleton<InputSys>.Instance.UnInitialize();
	}

	public void SetRankingDown()
    {
		if (ranking != null)
		{
			ranking.from = upPosition;
			ranking.to = downPosition;
			ranking.enabled = true;
			// ResetToBeginning restarts the tween from the new from value, so a repeated call
			// replays the same slide.
			ranking.ResetToBeginning();
		}
    }

	public void SetRankingUp()
	{
		if (ranking != null)
		{
			ranking.from = downPosition;
			ranking.to = upPosition;
			ranking.enabled = true;
			ranking.ResetToBeginning();
		}
		
	}

	public void SetUIStatus( UIStatus status )
    {
		// Repeating the current status does nothing, so a layout is never re-applied.
		if (uiStatus == status)
        {
			return;
        }
		if (status == UIStatus.Start)
		{
			// Start shows the lobby widgets and hides the match ones. Each toggle checks
			// activeInHierarchy first, so widgets already in the right state are left alone.
			if (startBtn != null && !startBtn.gameObject.activeInHierarchy)
			{
				startBtn.gameObject.SetActive(true);
			}
			if (photoBack != null && !photoBack.gameObject.activeInHierarchy)
			{
				photoBack.gameObject.SetActive(true);
			}
			if (ticket != null && !ticket.gameObject.activeInHierarchy)
			{
				ticket.gameObject.SetActive(true);
			}
			if (money != null && !money.gameObject.activeInHierarchy)
			{
				money.gameObject.SetActive(true);
			}
			if (settings != null && !settings.gameObject.activeInHierarchy)
			{
				settings.gameObject.SetActive(true);
			}

			if (restartBtn != null && restartBtn.gameObject.activeInHierarchy)
			{
				restartBtn.gameObject.SetActive(false);
			}
			if (watchWindow != null && watchWindow.gameObject.activeInHierarchy)
			{
				watchWindow.gameObject.SetActive(false);
			}
			if (getupBtn != null && getupBtn.gameObject.activeInHierarchy)
			{
				getupBtn.gameObject.SetActive(false);
			}
			if (fail != null && fail.gameObject.activeInHierarchy)
			{
				fail.gameObject.SetActive(false);
			}
			SetRankingDown();
			uiStatus = status;
		}
		else if (status == UIStatus.Waiting)
		{
			// Waiting mostly reverses Start: lobby widgets hide, the get-up button appears, and
			// the ranking slides back up.
			if (startBtn != null && startBtn.gameObject.activeInHierarchy)
			{
				startBtn.gameObject.SetActive(false);
			}
			if (getupBtn != null && !getupBtn.gameObject.activeInHierarchy)
			{
				getupBtn.gameObject.SetActive(true);
			}
			if (photoBack != null && photoBack.gameObject.activeInHierarchy)
			{
				photoBack.gameObject.SetActive(false);
			}
			if (ticket != null && ticket.gameObject.activeInHierarchy)
			{
				ticket.gameObject.SetActive(false);
			}
			if (money != null && money.gameObject.activeInHierarchy)
			{
				money.gameObject.SetActive(false);
			}
			if (settings != null && settings.gameObject.activeInHierarchy)
			{
				settings.gameObject.SetActive(false);
			}
			if (fail != null && fail.gameObject.activeInHierarchy)
			{
				fail.gameObject.SetActive(false);
			}
			SetRankingUp();
			uiStatus = status;
		}
		else if (status == UIStatus.GetUp)
        {
			if (getupBtn != null && getupBtn.gameObject.activeInHierarchy)
			{
				getupBtn.gameObject.SetActive(false);
			}
			uiStatus = status;
		}
		else if (status == UIStatus.Fail)
        {
			if (getupBtn != null && getupBtn.gameObject.activeInHierarchy)
			{
				getupBtn.gameObject.SetActive(false);
			}
			// Fail swaps the get-up button for the fail panel; tapping the panel's background then
			// leads to Finish.
			if (fail != null && !fail.gameObject.activeInHierarchy)
			{
				fail.gameObject.SetActive(true);
			}
			uiStatus = status;
		}
		else if (status == UIStatus.Finish)
		{
			if (restartBtn != null && !restartBtn.gameObject.activeInHierarchy)
			{
				// The restart button sets the level back to Start through LevelManager.
				restartBtn.gameObject.SetActive(true);
			}
			if (fail != null && fail.gameObject.activeInHierarchy)
			{
				fail.gameObject.SetActive(false);
			}
			uiStatus = status;
		}
	}

    public void CreateFloat()
    {
		CreateFloat( watchRTT );
    }

	protected void CreateFloat( UITexture uiTex )
	{
	}

	void Update()
	{
	}

    public void OnSettingsClick(GameObject go)
    {
    }

    public void OnGetupClick(GameObject go)
    {
		// Acts only while the local player's float is in FloatingBeEat; presses at any other time
		// do nothing.
		if (GameObjSys.instance.LocalPlayer != null && GameObjSys.instance.LocalPlayer.tap != null 
			&& GameObjSys.instance.LocalPlayer.tap.floating != null 
			&& GameObjSys.instance.LocalPlayer.tap.floating.currentState == State.FloatingBeEat)
		{
			SingletonBehaviour<LevelManager>.GetInstance().ZoomOut();
			// The float returns to idle and is hidden. The line's tail joint is then reparented to
			// the fish with a zeroed local transform, so it sits at the fish's origin.
			GameObjSys.instance.LocalPlayer.tap.floating.fsm.ChangeToState( State.FloatingIdle, null );
			GameObjSys.instance.LocalPlayer.tap.floating.obj.SetActive(false);
			GameObjSys.instance.LocalPlayer.tap.fishTap.tailJoint.transform.parent = SingletonBehaviour<LevelManager>.GetInstance().fish.obj.transform;
			GameObjSys.instance.LocalPlayer.tap.fishTap.tailJoint.transform.localPosition = Vector3.zero;
			GameObjSys.instance.LocalPlayer.tap.fishTap.tailJoint.transform.localEulerAngles = Vector3.zero;
			GameObjSys.instance.LocalPlayer.tap.fishTap.tailJoint.transform.localScale = Vector3.one;
			FishData fd = SingletonBehaviour<ConfigSetup>.GetInstance().GetFishData(SingletonBehaviour<LevelManager>.GetInstance().fish.vo.configID);
			if (fd != null)
			{
				// The path is chosen by fish type. Child 0 is skipped, children 1 onward are taken
				// in order as world positions, and GetupPos1 is appended last. For example, a path
				// with 4 children gives children 1, 2 and 3, then GetupPos1.
				Transform aGetUpPath = SingletonBehaviour<LevelManager>.GetInstance().GetPathByType(fd.fishType);
				if (aGetUpPath != null)
				{
					List<Vector3> posList = new List<Vector3>();
					int pCount = aGetUpPath.childCount;
					if (pCount > 1)
					{
						for (int i = 1; i < pCount; i++)
						{
							Transform _trans = aGetUpPath.GetChild(i);
							if (_trans != null)
							{
								posList.Add(_trans.position);
							}
						}
					}
					if (SingletonBehaviour<LevelManager>.GetInstance().GetupPos1 != null)
					{
						posList.Add(SingletonBehaviour<LevelManager>.GetInstance().GetupPos1.transform.position);
					}
					// The extra arguments 2f and true are handed to the FishMovePath state, which
					// defines their meaning.
					SingletonBehaviour<LevelManager>.GetInstance().fish.fsm.ChangeToState(State.FishMovePath, posList, 2f, true);
				}
				// Small fish go straight to PlayerGetup, while middle and big fish enter
				// PlayerFighting, each with the fish type as the state argument.
				if (fd.fishType == FishType.Small)
				{
					GameObjSys.instance.LocalPlayer.fsm.ChangeToState(State.PlayerGetup, FishType.Small);
				}
				else if (fd.fishType == FishType.Middle)
				{
					GameObjSys.instance.LocalPlayer.fsm.ChangeToState(State.PlayerFighting, FishType.Middle);
				}
				else if (fd.fishType == FishType.Big)
				{
					GameObjSys.instance.LocalPlayer.fsm.ChangeToState(State.PlayerFighting, FishType.Big);
				}
				// Reached only when fish data was found. Without it, nothing after the float and
				// tail reset happens and the UI keeps its status.
				SetUIStatus(UIStatus.GetUp);
			}
			
		}
		else
		{

		}
		
    }

	public void OnStartBtnPress( GameObject gameObject, bool isPressed )
	{
		string btnName = gameObject.name;
		// The name check ignores press events from any object other than StartBtn.
		if (btnName == "StartBtn" )
		{
			if (isPressed)
			{
				print("press");
				pressTime = Time.timeSinceLevelLoad;
			}
			else
			{
				// On release, a touch that ended off the button is ignored. Example: pressed at
				// 3.0 s and released at 3.4 s gives 0.4 >= 0.25, so the player throws, while a
				// release at 3.1 s does not.
				if (gameObject == UICamera.currentTouch.current)
				{
					print("unpress");
					float duration = Time.timeSinceLevelLoad - pressTime;
					if (duration >= threshold)
					{
						if (SingletonBehaviour<LevelManager>.GetInstance().localPlayer != null)
						{
							SingletonBehaviour<LevelManager>.GetInstance().localPlayer.fsm.ChangeToState(State.PlayerThrow, null);
						}
					}
				}
				else
				{
					print("leave");
				}

				pressTime = 0;
			}
			
		} 
	}

	public void OnStartBtnClick()
    {
    }
	
}

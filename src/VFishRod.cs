/*
 * Drives the fishing-rod view for one catch. Update polls the rod Animator's base-layer state
 * every frame and, guarded by one-shot bool flags, fires camera triggers, particle effects,
 * sounds, object cleanup and the result screen as states such as Throw, Fishing.Pull, Fishing.Show
 * or a failure state are reached. Coroutines started on Main.Indance load asset bundles to spawn
 * the in-water object and then the float, add animation events to their clips and call back into
 * GoLook and OnGetFish. InitData must run before each catch, because it clears every flag and
 * spawned object and resolves the child objects and Animator that Update reads.
 */
using UnityEngine;
using System.Collections;
using device;
using BELMEZA;
using DG.Tweening;

public class VFishRod : LSingleton<VFishRod>
{
	/// <summary>
	/// Trigger names for the rod Animator; ResetTrigger clears all of them, while LookId_Paremt
	/// names an integer parameter instead.
	/// </summary>
	public static readonly string Start_Trigger = "Start";
	public static readonly string Observe_Trigger = "Observe";
	public static readonly string LookId_Paremt = "LookId";
	public static readonly string Pull_Trigger = "Pull";
	public static readonly string Lost_Trigger = "Lost";
	public static readonly string Win_Trigger = "Win";
	public static readonly string Fail_Trigger = "Fail";
	public static readonly string Init_Trigger = "Init";
	public static readonly string Exit_Trigger = "Exit";
	public static readonly string BiteHookFail_Trgger = "BiteHookFail";
	public static readonly string PullFishFail_Trigger = "PullFishFail";
	public static readonly string HookFishFail_Trigger = "HookFishFail";
	public static readonly string RobTrigger = "Rob";
	public static readonly string NotRobTrigger = "NotRob";
	public static readonly string LookSucc_Trigger = "LookSucc";
	private int index;
	private GameObject FishfloatObj;
	private GameObject FishRodAniObj;
	private GameObject WaterWaveEffert;
	private GameObject EnterWaterEffert;
	public GameObject InWater = null;
	private bool isInWater = false;
	public Animator _Animator;
	private AnimatorStateInfo stateInfo;
	public bool isStartWaiting = false;
	private bool isZoomInCamera = false;
	private bool isShineEffect = false;
	private bool isShowResult = false;
	private bool isEnterWater = false;
	private bool isPlayCheer = false;
	private bool isFishFloatAniStartPlay = false;
	public int m_iFishRodPeramt = 0;

	/// <summary>
	/// Static, so shared by every instance; InitData zeroes them. SetEnterWater reads robNum as a
	/// frame count at 30 frames per second, and 0 means no Rob event is added.
	/// </summary>
	public static int fishId = 0;
	public static int fishRod = 0;
	public static int robNum = 0;
	private bool IsLookFinish = false;
	private bool isTrigger;

	/// <summary>
	/// Makes the camera Win or Fail trigger go out once per catch, whichever of Pull, Lost or the
	/// failure states passes its time threshold first.
	/// </summary>
	private bool isSetCameraWinFail = false;

	/// <summary>
	/// Rod position saved just before the Show state lowers it by 2; while it is still
	/// Vector3.zero, InitData has nothing to restore.
	/// </summary>
	private Vector3 FishRodAniStartPos = Vector3.zero;

	private bool isClipChanged;

	/// <summary>
	/// Scene object found by name in InitData; it is hidden once the in-water object spawns, and
	/// the effects follow it until FishFloatObjPiao is set.
	/// </summary>
	private GameObject FishFloatObjTemp;

	/// <summary>
	/// Float instance made by SetAnimationLookState; while it exists, Update watches its clip to
	/// decide whether the fish was lost.
	/// </summary>
	public GameObject FishFloatObj;

	/// <summary>
	/// Bone inside FishFloatObj that the ripple effect follows in Update.
	/// </summary>
	private GameObject FishFloatObjPiao;

	/// <summary>
	/// Children are looked up under VBattle's FishRodObj only on first use, so VBattle must already
	/// be set up when this first runs.
	/// </summary>
	public void InitData()
	{
	    isClipChanged = false;
		isStartWaiting = false;
		isZoomInCamera = false;
		isShowResult = false;
		IsLookFinish = false;
		isEnterWater = false;
		isPlayCheer = false;
		isFishFloatAniStartPlay = false;
		isTrigger = false;
		isSetCameraWinFail = false;
		isInWater = false;
		fishId = 0;
		fishRod = 0;
		robNum = 0;
		m_iFishRodPeramt = 0;
		if (FishFloatObj != null)
		{
			UnityEngine.Object.Destroy(FishFloatObj);
			FishFloatObj = null;
		}

		FishFloatObjPiao = null;

		if (InWater != null)
		{
			UnityEngine.Object.Destroy(InWater);
			InWater = null;
		}

		if (FishRodAniObj == null)
		{
			FishRodAniObj = LSingleton<VBattle>.Instance.FishRodObj.transform.FindChild("Model").gameObject;
		}

		if(WaterWaveEffert == null)
		{
			WaterWaveEffert = LSingleton<VBattle>.Instance.FishRodObj.transform.FindChild("shuibo/ripple").gameObject;
		}

		if(EnterWaterEffert == null)
		{
			EnterWaterEffert = LSingleton<VBattle>.Instance.FishRodObj.transform.FindChild("rushui/shuibo").gameObject;
		}
        // With both particle systems stopped, the isStopped check in Update's Throw branch can
        // restart the ripple on the next cast.
        WaterWaveEffert.GetComponent<ParticleSystem>().Stop();
		EnterWaterEffert.GetComponent<ParticleSystem>().Stop();

		// Undoes the 2-unit drop applied in the Show state of the previous catch.
		if(FishRodAniStartPos != Vector3.zero)
		{
			LSingleton<VBattle>.Instance.FishRodObj.transform.localPosition = FishRodAniStartPos;
		}

		if (_Animator == null)
		{
			_Animator = FishRodAniObj.GetComponent<Animator>();
		}

		// LookId and stale triggers are cleared before the jump to Idle at time 0; Update(0)
		// applies that jump at once, so the Init trigger set next starts from Idle and not from
		// the last catch's state.
		_Animator.SetInteger(LookId_Paremt, 0);
		ResetTrigger();
		_Animator.Play("Idle", -1, 0);
		_Animator.Update(0);
        SetAnimationState(Init_Trigger);

		if(FishFloatObjTemp == null)
		{
			FishFloatObjTemp = GameObject.Find("yupiao001");
		}
		FishFloatObjTemp.SetActive(true);
    }

	public void ResetTrigger()
	{
		_Animator.ResetTrigger(BiteHookFail_Trgger);
		_Animator.ResetTrigger(Exit_Trigger);
		_Animator.ResetTrigger(Fail_Trigger);
		_Animator.ResetTrigger(HookFishFail_Trigger);
		_Animator.ResetTrigger(Init_Trigger);
		_Animator.ResetTrigger(LookSucc_Trigger);
		_Animator.ResetTrigger(Lost_Trigger);
		_Animator.ResetTrigger(Observe_Trigger);
		_Animator.ResetTrigger(PullFishFail_Trigger);
		_Animator.ResetTrigger(Start_Trigger);
		_Animator.ResetTrigger(Win_Trigger);
		_Animator.ResetTrigger(Pull_Trigger);
		_Animator.ResetTrigger(RobTrigger);
		_Animator.ResetTrigger(NotRobTrigger);
	}

    public void Update()
    {
		// The ripple follows the float on the horizontal plane at a fixed height of 0.01.
		if(FishFloatObjPiao != null)
		{
		    WaterWaveEffert.transform.position = new Vector3(FishFloatObjPiao.transform.position.x,0.01f,FishFloatObjPiao.transform.position.z);
		}
		else
		{
			WaterWaveEffert.transform.position = new Vector3(FishFloatObjTemp.transform.position.x,0.01f,FishFloatObjTemp.transform.position.z);
		}
        

		// Every check below compares layer 0's full path hash; normalizedTime 0.9 means 90%
		// through the current loop of that state's clip.
		stateInfo = _Animator.GetCurrentAnimatorStateInfo(0);
        if (stateInfo.fullPathHash == Animator.StringToHash("Base Layer.Idle"))
        {
			isShineEffect = false;
        }

		// At 90% of Throw the camera zooms in once, the splash plays once at the float and the
		// ripple starts.
		if (stateInfo.fullPathHash == Animator.StringToHash("Base Layer.Throw")
			&&!isZoomInCamera&&stateInfo.normalizedTime >= 0.9f)
		{
			LSingleton<VCamera>.Instance.SetAnimationState(VCamera.ZoomIn_Trigger);
			isZoomInCamera = true;

			if(!isEnterWater)
			{
				isEnterWater = true;
				EnterWaterEffert.transform.position = new Vector3(FishFloatObjTemp.transform.position.x,0,FishFloatObjTemp.transform.position.z);
				EnterWaterEffert.GetComponent<ParticleSystem>().Play();
			}

		    if(WaterWaveEffert.GetComponent<ParticleSystem>().isStopped)
		    {
		    	WaterWaveEffert.GetComponent<ParticleSystem>().Play();
			}
		}

		// At 70% of Throw, ahead of the zoom, the in-water asset starts loading; isInWater keeps
		// it to one load per catch.
		if (stateInfo.fullPathHash == Animator.StringToHash("Base Layer.Throw")
			&&!isInWater&&stateInfo.normalizedTime >= 0.7f)
		{
            Main.Indance.StartCoroutine(SetEnterWater());
			isInWater = true;

			LUACallCS.audioCtrl.PlayOneShotSound(BattleMsgForLua.getSoundRes(8));
		}

		if (stateInfo.fullPathHash == Animator.StringToHash("Base Layer.Ready"))
		{
		}

		// GoLook also sets isStartWaiting, so after a Rob this branch does not start a second
		// look.
		if (stateInfo.fullPathHash == Animator.StringToHash("Base Layer.Waiting")&&!isStartWaiting)
		{
			Main.Indance.StartCoroutine(DoWaittingFish());
			isStartWaiting = true;
		}

        // The first frame with a float only sets isFishFloatAniStartPlay, so the clip's time is
        // read from the next frame on. If the float clip reaches 99% before the player has pulled
        // (IsHasPushRod) and before IsLookFinish is set, the catch counts as lost: the camera and
        // rod get Lost triggers and the battle result is set to Lost.
        if(FishFloatObj != null)
        {
		     GameObject FishFloatAniObj = FishFloatObj.transform.FindChild("Model").gameObject;
		     Animation ani = FishFloatAniObj.GetComponent<Animation>();
             if(isFishFloatAniStartPlay)
             {
                 if(ani["Take 001"].normalizedTime >= 0.99f&&!LSingleton<UIBattle>.Instance.IsHasPushRod&&!IsLookFinish)
                 {
					 Debug.Log("TTTTTTTTTTTTTTTTT");
					 LSingleton<VCamera>.Instance.SetAnimationState(VCamera.ZoomOut_Trigger);
					 LSingleton<VCamera>.Instance.SetAnimationState(VCamera.Lost_Trigger);
                     LSingleton<VFishRod>.Instance.SetAnimationState(Lost_Trigger);
                     BattleMsgForLua.hookFish(false);
					 LSingleton<EBattle>.Instance._BattleResult = EBattle.BattleResult.Lost;
					 IsLookFinish = true;
                 }
             }
             else
             {
                 isFishFloatAniStartPlay = true;
             }
        }

		// Spawned objects are destroyed on every frame spent in Pull. At 80% the camera trigger
		// follows the stored battle result, and only a win plays a sound.
		if(stateInfo.fullPathHash == Animator.StringToHash("Base Layer.Fishing.Pull"))
		{
			if(FishFloatObj != null)
		    {
				UnityEngine.Object.Destroy(FishFloatObj);
				FishFloatObj = null;
			}

			if (InWater != null)
		    {
				UnityEngine.Object.Destroy(InWater);
				InWater = null;
		    }

			if(!isSetCameraWinFail &&stateInfo.normalizedTime >= 0.8f)
			{
				isSetCameraWinFail = true;
				if(LSingleton<EBattle>.Instance._BattleResult == EBattle.BattleResult.Win)
				{
					LSingleton<VCamera>.Instance.SetAnimationState(VCamera.Win_Trigger);
					LUACallCS.audioCtrl.PlayOneShotSound(BattleMsgForLua.getSoundRes(15));
				}
				else
				{
				    LSingleton<VCamera>.Instance.SetAnimationState(VCamera.Fail_Trigger);

				}

			}
		}

        if (stateInfo.fullPathHash == Animator.StringToHash("Base Layer.Fishing.Show"))
        {
			// Forces normal playback speed while the catch is shown.
			if(_Animator.speed != 1)
			{
				_Animator.speed = 1;
			}

			if(!isPlayCheer)
			{
				isPlayCheer = true;
				LUACallCS.audioCtrl.PlayOneShotSound(BattleMsgForLua.getSoundRes(7));
			}

			if(WaterWaveEffert.GetComponent<ParticleSystem>().isPlaying)
			{
	           WaterWaveEffert.GetComponent<ParticleSystem>().Stop();
			}

			// isShineEffect is cleared only when the rod is back in Idle, so this block runs once
			// per catch.
			if(!isShineEffect)
			{
				LSingleton<UIBattle>.Instance.PlayZoomIn();
                isShineEffect = true;
				// The position is saved before the rod drops 2 units, so InitData can put it back.
				FishRodAniStartPos =  LSingleton<VBattle>.Instance.FishRodObj.transform.localPosition;
				Vector3 pos = LSingleton<VBattle>.Instance.FishRodObj.transform.localPosition;
				pos.y = pos.y - 2;
				LSingleton<VBattle>.Instance.FishRodObj.transform.localPosition = pos;

				// The integer form of Random.Range leaves out its upper bound, so random is 1, 2
				// or 3.
				int random = UnityEngine.Random.Range(1,4);
			    switch(random)
			    {
				   case 1:
				       LSingleton<VFish>.Instance.SetAnimationState(VFish.Show1_Trigger);
				       break;
				   case 2:
				       LSingleton<VFish>.Instance.SetAnimationState(VFish.Show2_Trigger);
				       break;
				   case 3:
				       LSingleton<VFish>.Instance.SetAnimationState(VFish.Show3_Trigger);
				       break;
				   default:
				       LSingleton<VFish>.Instance.SetAnimationState(VFish.Show1_Trigger);
				       break;
			    }

				Main.Indance.StartCoroutine(RandomFishShow());

		        Camera FishCamera = LSingleton<VBattle>.Instance.FishCamera.GetComponent<Camera>();
			    Camera MainCamera = LSingleton<VBattle>.Instance.MainCamera.GetComponent<Camera>();
			    // Adds 8192 (layer 13's bit) to the fish camera's mask and subtracts it from the
			    // main camera's. Because this is arithmetic and not a bit operation, the bit has
			    // to be clear on the fish camera and set on the main camera beforehand.
			    FishCamera.cullingMask += (int)Mathf.Pow(2f,13f);
			    MainCamera.cullingMask -= (int)Mathf.Pow(2f,13f);
			}

			if(!isShowResult)
			{
               LSingleton<UIBattle>.Instance.ShowBattleResult();
			   isShowResult = true;
			}

        }

		// On any failure path, spawned objects are destroyed and the ripple is stopped on every
		// frame spent in that state.
		if(stateInfo.fullPathHash == Animator.StringToHash("Base Layer.Fishing.Lost")||
		   stateInfo.fullPathHash == Animator.StringToHash("Base Layer.Fishing.PullFishFail")||
		   stateInfo.fullPathHash == Animator.StringToHash("Base Layer.Fishing.HookFishFail")||
		   stateInfo.fullPathHash == Animator.StringToHash("Base Layer.Fishing.BiteHookFall"))
		{
			if(FishFloatObj != null)
		    {
				UnityEngine.Object.Destroy(FishFloatObj);
				FishFloatObj = null;
			}

			if (InWater != null)
		    {
				UnityEngine.Object.Destroy(InWater);
				InWater = null;
		    }

			if(WaterWaveEffert.GetComponent<ParticleSystem>().isPlaying)
			{
	           WaterWaveEffert.GetComponent<ParticleSystem>().Stop();
			}
		}

		// Each failure state has its own time threshold; because the flags are shared, only the
		// first to pass sends the camera trigger and shows the result.
		if(stateInfo.fullPathHash == Animator.StringToHash("Base Layer.Fishing.Lost")&&
		   stateInfo.normalizedTime >= 0.71f)
		{
			if(!isSetCameraWinFail)
			{
				isSetCameraWinFail = true;
				if(LSingleton<EBattle>.Instance._BattleResult == EBattle.BattleResult.Win)
				{
					LSingleton<VCamera>.Instance.SetAnimationState(VCamera.Win_Trigger);
				}
				else
				{
					LSingleton<VCamera>.Instance.SetAnimationState(VCamera.Fail_Trigger);
				}
			}

			if(!isShowResult)
			{
			
			   LSingleton<UIBattle>.Instance.ShowBattleResult();
			   isShowResult = true;
			}
        }

		if(stateInfo.fullPathHash == Animator.StringToHash("Base Layer.Fishing.PullFishFail")&&
		   stateInfo.normalizedTime >= 0.84f)
		{
			if(!isSetCameraWinFail)
			{
				isSetCameraWinFail = true;
				if(LSingleton<EBattle>.Instance._BattleResult == EBattle.BattleResult.Win)
				{
					LSingleton<VCamera>.Instance.SetAnimationState(VCamera.Win_Trigger);
				}
				else
				{
				    LSingleton<VCamera>.Instance.SetAnimationState(VCamera.Fail_Trigger);
				}

			}

			if(!isShowResult)
			{
			
			    LSingleton<UIBattle>.Instance.ShowBattleResult();
			    isShowResult = true;
            }
        }

		if(stateInfo.fullPathHash == Animator.StringToHash("Base Layer.Fishing.HookFishFail")&&
		   stateInfo.normalizedTime >= 0.9f)
		{
			if(!isSetCameraWinFail)
			{
				isSetCameraWinFail = true;
				if(LSingleton<EBattle>.Instance._BattleResult == EBattle.BattleResult.Win)
				{
					LSingleton<VCamera>.Instance.SetAnimationState(VCamera.Win_Trigger);
				}
				else
				{
				    LSingleton<VCamera>.Instance.SetAnimationState(VCamera.Fail_Trigger);
				}
			}

			if(!isShowResult)
			{
			
			    LSingleton<UIBattle>.Instance.ShowBattleResult();
			    isShowResult = true;
            }
		}

		if(stateInfo.fullPathHash == Animator.StringToHash("Base Layer.Fishing.BiteHookFall")&&
		   stateInfo.normalizedTime >= 0.89f)
		{
			if(!isSetCameraWinFail)
			{
				isSetCameraWinFail = true;
	            if(LSingleton<EBattle>.Instance._BattleResult == EBattle.BattleResult.Win)
				{
					LSingleton<VCamera>.Instance.SetAnimationState(VCamera.Win_Trigger);
				}
				else
				{
				    LSingleton<VCamera>.Instance.SetAnimationState(VCamera.Fail_Trigger);
				}
			}

			if(!isShowResult)
			{
			
			    LSingleton<UIBattle>.Instance.ShowBattleResult();
			    isShowResult = true;
            }
		}
	}

    public void SetAnimationState(string triggerStr)
    {
		_Animator.SetTrigger(triggerStr);
    }

	/// <summary>
	/// Needs InWater to exist, since the float is placed at its position. Unload(false) frees the
	/// bundle and keeps the instantiated object.
	/// </summary>
	private IEnumerator SetAnimationLookState(int Id)
	{
		_Animator.SetTrigger(Observe_Trigger);
		_Animator.SetInteger(LookId_Paremt,1);
		Debug.Log("第 "+Id+" 个漂············");
		AssetBundleCreateRequest bundle =  AssetBundle.LoadFromFileAsync(BELMEZA.ResManager.getResPath()+ "/source" + "/look" + Id + ".unity3d");
        yield return bundle;


		GameObject obj = bundle.assetBundle.LoadAsset("look"+Id) as GameObject;

		FishFloatObj = UnityEngine.Object.Instantiate(obj) as GameObject;

		bundle.assetBundle.Unload(false);
		Debug.Log("eeeeeeeeeeeeeeeeeee");
        BattleMsgForLua.startShowFloat(Id);

		FishFloatObj.transform.rotation = Quaternion.identity;
		FishFloatObjPiao = FishFloatObj.transform.FindChild("Model/Bone001").gameObject;
		FishFloatObj.transform.position = InWater.transform.position;
		Debug.Log(InWater.transform.position);
		Debug.Log(FishFloatObj.transform.position);

		// The area string must hold two comma-separated numbers, or Split and float.Parse throw.
		// They are frames at 30 per second, so "45,90" puts events at 1.5 s and 3 s with
		// parameters 1 and 2; AnimationEvent2 passes each one to OnGetFish.
		string rightArea1 = BattleMsgForLua.getFishArea1(Id);
		string[] area = rightArea1.Split(',');
		Debug.Log(area[0]+ "|"+area[1]);
		float beginFrames = float.Parse(area[0]);
		float endFrames = float.Parse(area[1]);
		float speedFrames = 30f;

		GameObject FishFloatAniObj = FishFloatObj.transform.FindChild("Model").gameObject;
		Animation ani = FishFloatAniObj.GetComponent<Animation>();

		AnimationClip aniClip = ani.GetClip("Take 001");

		AnimationEvent aeventbeigin = new AnimationEvent();
		aeventbeigin.functionName = "EventCalledFunction";
		aeventbeigin.time = beginFrames / speedFrames;
		aeventbeigin.intParameter = 1;
		// The events are added to the clip returned by GetClip.
		aniClip.AddEvent(aeventbeigin);

		AnimationEvent aeventend = new AnimationEvent();
		aeventend.functionName = "EventCalledFunction";
		aeventend.time = endFrames / speedFrames;
		aeventend.intParameter = 2;
		aniClip.AddEvent(aeventend);

		AnimationEvent2.Get (FishFloatAniObj).eventFunction = this.OnGetFish;

		// The in-water object is hidden only after the float has taken its position.
		InWater.SetActive(false);
	}
		

    /// <summary>
    /// Loads and places the in-water object at a fixed world position and hides the scene float.
    /// isClipChanged lets the rod clips be swapped for the battle's fish type only once per catch.
    /// </summary>
    private IEnumerator SetEnterWater()
	{
		Debug.Log("sssssssssssssssssssssssss");
		AssetBundleCreateRequest bundle =  AssetBundle.LoadFromFileAsync(BELMEZA.ResManager.getResPath()+ "/source" + "/enterwater" + ".unity3d");
		yield return bundle;
		GameObject obj = bundle.assetBundle.LoadAsset("enterWater") as GameObject;
		InWater = UnityEngine.Object.Instantiate(obj) as GameObject;
		bundle.assetBundle.Unload(false);
		Debug.Log("eeeeeeeeeeeeeeeeeee");
		InWater.transform.position = new Vector3 (-0.4f, 0f, -13.48f);
		GameObject model = InWater.transform.FindChild ("Model").gameObject;
		Animation ani = model.GetComponent<Animation> ();
		AnimationClip clip = ani.GetClip ("Take 001");

		FishFloatObjTemp.SetActive(false);
	    if(!isClipChanged)
	    {
		    ClipChange.ChangeClip(_Animator,LSingleton<EBattle>.Instance.FishType);
		    isClipChanged = true;
	    }

		// With robNum 0 the NotRob trigger fires at once. Otherwise an event on the in-water clip
		// at robNum/30 seconds (45 gives 1.5 s) calls GoLook.
		if (robNum == 0) {
			LSingleton<VFishRod>.Instance.SetAnimationState(NotRobTrigger);
		} else {
			AnimationEvent aEvent = new AnimationEvent ();
			aEvent.functionName = "EventCalledFun";
			aEvent.time = robNum / 30f;
			clip.AddEvent (aEvent);
			AnimationEvent2.Get(model).eventFun = this.GoLook;
		}

		yield return null;
	}

	/// <summary>
	/// Starts the look right away, skipping DoWaittingFish's delay; setting isStartWaiting stops
	/// Update from starting a second look from Waiting.
	/// </summary>
	private void GoLook()
	{
		LSingleton<VFishRod> .Instance.SetAnimationState (RobTrigger);
		Main.Indance.StartCoroutine(DoLookFish());
		isStartWaiting = true;
	}

	/// <summary>
	/// After 4 seconds the look starts only if the rod is still in Waiting and not mid-transition.
	/// stateInfo is the value Update stored on its last frame.
	/// </summary>
	private IEnumerator DoWaittingFish()
	{
		LSingleton<UIBattle>.Instance.ShowPullUpButton();
		yield return new WaitForSeconds(4f);
		if (stateInfo.fullPathHash == Animator.StringToHash ("Base Layer.Waiting") && !_Animator.IsInTransition (0)) {

			fishId = LSingleton<EBattle> .Instance.FirstFishId;
			fishRod = LSingleton<EBattle> .Instance.FishRod;
			Main.Indance.StartCoroutine (SetAnimationLookState (fishRod));
		}
	}

	/// <summary>
	/// Same fish lookup as DoWaittingFish, with no delay and no state check.
	/// </summary>
	private IEnumerator DoLookFish()
	{
		LSingleton<UIBattle>.Instance.ShowPullUpButton();

			fishId = LSingleton<EBattle> .Instance.FirstFishId;
			fishRod = LSingleton<EBattle> .Instance.FishRod;

			Main.Indance.StartCoroutine (SetAnimationLookState (fishRod));
		yield return 0;
	}

	/// <summary>
	/// True when the hash matches any of Look1 to Look23 on the base layer.
	/// </summary>
	private bool IsLookState(int hash)
	{
		for (int i = 0; i < 23; i++) 
		{
			if(hash == Animator.StringToHash("Base Layer.Look"+ (i+1)))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Receives the event parameter added in SetAnimationLookState: 1 at the begin frame, 2 at the
	/// end frame.
	/// </summary>
	private void OnGetFish(int paremt)
	{
        Debug.Log("OnGetFish  paremt = " + paremt);
		m_iFishRodPeramt = paremt;
	}

    /// <summary>
    /// Every 1.5 seconds it resets the fish's show state, and it ends once the rod leaves
    /// Fishing.Show or VFish has no Animator.
    /// </summary>
    private IEnumerator RandomFishShow()
    {
		while(true)
		{
		    yield return new WaitForSeconds(1.5f);
		    if(stateInfo.fullPathHash == Animator.StringToHash("Base Layer.Fishing.Show")&&LSingleton<VFish>.Instance._Animator != null)
		    {
			    LSingleton<VFish>.Instance.ResetShowState();
		    }
		    else
		    {
			    break;
		    }
	    }
    }
}

/*
 * Sets up the fishing float actor. It names its object, widens the loaded model and adds a child
 * "point" transform at the object's origin. It then puts its state machine into FloatingIdle.
 * InitComponent creates and fills the BehaviourFSM and must run before OnInitComplete, which calls
 * fsm.ChangeToState. An optional effect prefab under "Effects/" can be loaded asynchronously and
 * placed at the float's position. Destroy removes that effect after the base teardown.
 */
using UnityEngine;
using System.Collections;

public class ActorFishingFloat : ActorParent
{
	protected GameObject effectBorn;
	/// <summary>
	/// Attachment transform created in OnInitComplete; FishTapComponent.ReleaseFloating parents the
	/// line's tail joint to it.
	/// </summary>
	public Transform point;

    protected override bool LoadRes(string path)
    {
		// obj is renamed before the base loader runs, so it must already exist when LoadRes is
		// called.
		obj.name = "FishFloat";
		return base.LoadRes(path);
    }

	protected override void OnInitComplete(ActorParent actor)
	{
		base.OnInitComplete(actor);
		// Scales the model three times on X and Z and leaves Y unchanged.
		resObj.transform.localScale = new Vector3(3f, 1f, 3f);
		GameObject point = new GameObject("point");
		point.transform.parent = obj.transform;
		point.transform.localPosition = Vector3.zero;
		point.transform.localScale = Vector3.one;
		point.transform.localEulerAngles = Vector3.zero;
		this.point = point.transform;
		fsm.ChangeToState(State.FloatingIdle, null);
		
	}


	public override void InitComponent(GameObject obj)
	{
		animator = resObj.GetComponentInChildren<Animator>();
		// The state machine is a component on the actor's object, and Initialize builds the state
		// table that ChangeToState in OnInitComplete indexes.
		fsm = this.obj.AddComponent<BehaviourFSM>();
		if (fsm != null) fsm.owner = this;
		fsm.Initialize();

		OnInitComplete(this);
	}
	public override void Destroy() {
        Singleton<ActorPhoto>.Instance.ClearActorRTT( id, SingletonBehaviour<FightUI>.GetInstance().watchRTT);
        base.Destroy();
		if (effectBorn != null)
		{
			UnityEngine.Object.Destroy(effectBorn);
		}
    }
	protected void LoadEffectResource(string path)
    {
		string parentPath = "Effects/";
		string comPath = parentPath + path;
		ResMgr resMgr = SingletonBehaviour<ResMgr>.GetInstance();
		resMgr.StartCoroutine(LoadEffectAsyncCoroutine(comPath));
	}


	public IEnumerator LoadEffectAsyncCoroutine(string location)
	{
		ResourceRequest request = Resources.LoadAsync(location);
		yield return request;
		// request.asset is null when nothing was loaded, and OnLoadEffectResComplete then does
		// nothing.
		if (request.isDone)
		{
			OnLoadEffectResComplete(request.asset);
		}
		yield return null;
	}

	protected virtual void OnLoadEffectResComplete(UnityEngine.Object obj)
    {
		if (obj != null)
		{
			// effectBorn stays null if the asset is not a GameObject, because the as cast yields
			// null.
			this.effectBorn = UnityEngine.Object.Instantiate(obj) as GameObject;
			if (this.effectBorn != null)
			{
				// The effect is not parented, so it keeps this world position and identity
				// rotation if the float later moves.
				this.effectBorn.transform.position = this.obj.transform.position;
				this.effectBorn.transform.rotation = Quaternion.identity;

			}
		}
    }
}

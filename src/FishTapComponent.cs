/*
 * Gives an actor its fishing line and float. Initialize starts an async load of "FishTap" under
 * "Prefabe/", run on the ResMgr object. Once loaded, the line is instantiated and, with its head
 * joint, parented to the owner's "Head" child. A float is then created through GameObjSys and
 * parented there too. ReleaseFloating later detaches the float into the world and ties the line's
 * tail joint to the float's point. Destroying this component destroys the line object and removes
 * the float actor.
 */
using UnityEngine;
using System.Collections;

public class FishTapComponent : MonoBehaviour
{
	public ActorParent owner;
	public FishTap fishTap;
	public ActorFishingFloat floating;
	public void Initialize()
	{
		LoadComponent("FishTap");
	}

	void OnDestroy()
	{
		UnInitialize();
	}

	public void UnInitialize()
	{
		if (fishTap != null)
		{
			Destroy(fishTap.gameObject);
		}
		GameObjSys.instance.RemoveActor(floating);
	}


	protected void LoadComponent( string path )
    {
		string parentPath = "Prefabe/";
		string comPath = parentPath + path;
		ResMgr resMgr = SingletonBehaviour<ResMgr>.GetInstance();
		// The coroutine runs on ResMgr, so it keeps going even if this component's object is
		// deactivated.
		resMgr.StartCoroutine(LoadCoroutine(comPath));
    }


	public IEnumerator LoadCoroutine(string location)
    {
		ResourceRequest request = Resources.LoadAsync(location);
		yield return request;
		// If the asset fails to load, OnLoadComplete returns early and fishTap and floating stay
		// null. Nothing is created for a component destroyed while the asset loaded.
		if (request.isDone && this != null)
		{
			OnLoadComplete(request.asset);
		}
		yield return null;
	}

	protected void OnLoadComplete( UnityEngine.Object obj )
    {
		GameObject go = null;
		if (obj == null)
        {
			return;
        }
		go = Instantiate(obj) as GameObject;
		if (go == null)
        {
			return;
        }
		fishTap = go.GetComponent<FishTap>();
		// Without an owner, the line object is created but left unparented and no float is made.
		if (owner != null)
        {
			Transform head = GameUtils.GetChild(owner.obj.transform, "Head");
			if (head != null)
			{
				fishTap.transform.parent = head;
				fishTap.transform.localPosition = Vector3.zero;
				fishTap.transform.localScale = Vector3.one;
				fishTap.transform.localEulerAngles = Vector3.zero;
				fishTap.headJoint.transform.parent = head;
				fishTap.headJoint.transform.localPosition = Vector3.zero;
				fishTap.headJoint.transform.localScale = Vector3.one;
				fishTap.headJoint.transform.localEulerAngles = Vector3.zero;
			}

			floating = GameObjSys.instance.CreateFishingFloat(Vector3.zero);

			if (floating != null)
			{
				// If Head was not found, head is null and the float is placed at the scene root
				// instead.
				floating.obj.transform.parent = head;
				floating.transform.localPosition = Vector3.zero;
				floating.transform.localScale = Vector3.one;
				floating.transform.localEulerAngles = Vector3.zero;
			}
			
		}

	}

	public void ReleaseFloating()
    {
		// Requires OnLoadComplete to have produced both fishTap and floating, and the float's
		// point from its OnInitComplete. The rotation reset gives the float a world-aligned
		// rotation after unparenting.
		floating.transform.parent = null;
		floating.transform.rotation = Quaternion.identity;
		fishTap.tailJoint.transform.parent = floating.point.transform;
    }
}

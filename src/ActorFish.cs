/*
 * Builds a fish actor once ActorParent has loaded and instantiated its prefab. InitComponent adds
 * movement, rotation, effect, Animator, state machine and CharacterController components to the
 * actor's root object. It copies the Animator and controller settings from the prefab and then
 * removes the prefab's own copies. After the state machine is initialized, OnInitComplete puts the
 * fish into its FishZhengZa state, and an effect asset is then loaded asynchronously through a
 * coroutine run on ResMgr.
 */
using UnityEngine;
using System.Collections;
using System;

public class ActorFish : ActorParent
{
    public ActorFish()
    {

    }
    protected override bool LoadRes(string path)
    {
        obj.name = "Fish";
        return base.LoadRes(path);
    }

    protected override void OnInitComplete( ActorParent actor )
    {
        base.OnInitComplete(actor);
        fsm.ChangeToState(State.FishZhengZa, null);
    }

    public override void InitComponent(GameObject obj)
    {
        // Each component gets this actor as its owner, and ActionMove reaches ActionRotate and the
        // CharacterController through it.
        move = this.obj.AddComponent<ActionMove>();
        move.owner = this;

        rotate = this.obj.AddComponent<ActionRotate>();
        rotate.owner = this;

        effect = this.obj.AddComponent<ActorEffect>();
        effect.owner = this;

        animator = this.obj.AddComponent<Animator>();

        Animator origonAnimator = resObj.GetComponentInChildren<Animator>();

        if (origonAnimator != null)
        {
            this.animator.runtimeAnimatorController = origonAnimator.runtimeAnimatorController;
            this.animator.avatar = origonAnimator.avatar;
            this.animator.applyRootMotion = origonAnimator.applyRootMotion;
            this.animator.updateMode = origonAnimator.updateMode;
            this.animator.cullingMode = origonAnimator.cullingMode;
            // The prefab's Animator is removed only after its settings are copied, which leaves
            // the root's Animator as the configured one.
            UnityEngine.Object.DestroyImmediate(origonAnimator);
        }

        fsm = this.obj.AddComponent<BehaviourFSM>();
        if (fsm != null)
        {
            fsm.owner = this;
        }

        characterController = this.obj.AddComponent<CharacterController>();

        CharacterController origonCharacterController = resObj.GetComponent<CharacterController>();
        if (origonCharacterController != null)
        {
            characterController.slopeLimit = origonCharacterController.slopeLimit;
            characterController.stepOffset = origonCharacterController.stepOffset;
            characterController.center = origonCharacterController.center;
            characterController.radius = origonCharacterController.radius;
            characterController.height = origonCharacterController.height;

            UnityEngine.Object.DestroyImmediate(origonCharacterController);
        }

        // Initialize must run before OnInitComplete, because OnInitComplete changes the state
        // machine's state.
        fsm.Initialize();

        OnInitComplete(this);

        LoadEffectResource("bowen");
    }



    public override void Destroy()
    {
        if (effect != null)
        {
            UnityEngine.Object.Destroy(effect);
        }

        base.Destroy();
    }

    //Effect
    protected void LoadEffectResource(string path)
    {
        ///LOAD ASYCN
        string dir = "Effects/";
        // The path resolves under Resources, so "bowen" becomes "Effects/bowen". The loaded asset
        // goes to OnLoadEffectResComplete, which is an empty virtual hook.
        string location = dir + path;

        ResMgr m = SingletonBehaviour<ResMgr>.GetInstance();
        m.StartCoroutine(LoadEffectAsyncCoroutine(location));
    }

    public System.Collections.IEnumerator LoadEffectAsyncCoroutine(string location)
    {
        ResourceRequest request = Resources.LoadAsync(location);
        yield return request;
        if (request.isDone)
        {
            OnLoadEffectResComplete(request.asset);
        }
        yield return null;
    }

    protected virtual void OnLoadEffectResComplete(UnityEngine.Object obj)
    {
    }

}

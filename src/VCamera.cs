/*
 * Drives the main camera's Animator by trigger name, turns the camera toward the float, and
 * switches blur and water distortion. InitData clears all eight triggers, re-enables the animator
 * and snaps it to the start of Idle. It then records the resulting local position and rotation.
 * Update turns VBattle's water distortion off whenever the base layer is in Idle.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.ImageEffects;

public class VCamera : LSingleton<VCamera>
{
    private Animator _Animator;
    private AnimatorStateInfo stateInfo;//状态  

    private bool isSplash;
    private bool isSetWaterEffort;

    private Vector3 _StartPoint;
    private Vector3 _StartRota;

    private Blur _Blur;

    public static readonly string Start_Trigger = "Start";
    public static readonly string ZoomIn_Trigger = "ZoomIn";
    public static readonly string ZoomOut_Trigger = "ZoomOut";
    public static readonly string Win_Trigger = "Win";
    public static readonly string Lost_Trigger = "Lost";
    public static readonly string Exit_Trigger = "Exit";
    public static readonly string Fail_Trigger = "Fail";
    public static readonly string LookSucc_Trigger = "LookSucc";

    public void InitData()
    {
        if (_Animator == null)
        {
            _Animator = LSingleton<VBattle>.Instance.MainCamera.GetComponent<Animator>();
        }

        // Clearing first stops a trigger left set in the last round, such as Exit, from firing a
        // transition right after the snap to Idle.
        ResetTrigger();

        // SetCameraRota may have turned the animator off in the last round.
        _Animator.enabled = true;
        _Animator.Play("Idle", -1, 0f);
        // Update(0) applies the Idle pose now rather than next frame, so the start position and
        // rotation read below are Idle's.
        _Animator.Update(0f);

        _StartPoint = LSingleton<VBattle>.Instance.MainCamera.transform.localPosition;
        _StartRota = LSingleton<VBattle>.Instance.MainCamera.transform.localEulerAngles;

        _Blur = LSingleton<VBattle>.Instance.MainCamera.GetComponent<Blur>();
        // Blur must be on the main camera; it stays off until ShowCameraBlur.
        _Blur.enabled = false;

        isSplash = false;
        isSetWaterEffort = false;
    }

    public void ResetTrigger()
    {
        _Animator.ResetTrigger(Exit_Trigger);
        _Animator.ResetTrigger(Lost_Trigger);
        _Animator.ResetTrigger(Start_Trigger);
        _Animator.ResetTrigger(Win_Trigger);
        _Animator.ResetTrigger(ZoomIn_Trigger);
        _Animator.ResetTrigger(ZoomOut_Trigger);
        _Animator.ResetTrigger(Fail_Trigger);
        _Animator.ResetTrigger(LookSucc_Trigger);
    }


    public void Update()
    {
        if (_Animator == null)
        {
            _Animator = LSingleton<VBattle>.Instance.MainCamera.GetComponent<Animator>();
        }

        // The check compares full path hashes, so only the base layer's own Idle state matches,
        // not a state of that name inside a sub-machine.
        if (_Animator != null)
        {
            //取得当前状态信息,参数为层级
            stateInfo = _Animator.GetCurrentAnimatorStateInfo(0);

            //当切换时  
            if (stateInfo.fullPathHash == Animator.StringToHash("Base Layer.Idle"))
            {
                if (LSingleton<VBattle>.Instance.waterEffect.enabled)
                {
                    LSingleton<VBattle>.Instance.waterEffect.enabled = false;
                }
            }
        }
    }

    public void SetAnimationState(string triggerStr)
    {
        // The string must match a trigger parameter of the camera's controller; the static fields
        // above hold the names used.
        _Animator.SetTrigger(triggerStr);
    }

    //鱼漂入水后控制视角看向鱼漂
    public void SetCameraRota(GameObject tager)
    {
        // Takes over the camera only when it is settled in Idle and not blending. The animator is
        // turned off so LookAt is not overwritten, until InitData turns it back on for the next
        // round.
        if (_Animator.GetCurrentAnimatorStateInfo(0).fullPathHash == Animator.StringToHash("Base Layer.Idle") && !_Animator.IsInTransition(0))
        {
            _Animator.enabled = false;
            LSingleton<VBattle>.Instance.MainCamera.transform.LookAt(tager.transform);
        }
    }

    public void ShowCameraBlur()
    {
        _Blur.enabled = true;
    }

    /// <summary>
    /// Waits 6 seconds, then turns VBattle's water distortion off; it needs a MonoBehaviour to run
    /// it as a coroutine.
    /// </summary>
    private IEnumerator StopWaterEffort()
    {
        yield return new WaitForSeconds(6f);
        LSingleton<VBattle>.Instance.waterEffect.enabled = false;
    }
}

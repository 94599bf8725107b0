/*
 * Singleton that sets up touch input with EasyTouch. Initialize loads a touch prefab from
 * Resources, keeps it alive across scene loads, hooks the tap, down and up events, and switches
 * EasyTouch to NGUI mode with the UI camera when one exists. UnInitialize destroys the object and
 * unhooks the events. A simple tap casts a ray from the main camera against the Player and Equip
 * layers. A Player hit is traced to the BehaviourFSM on its root and compared with GameObjSys's
 * local player in the PlayerWaiting state.
 */
using System;
using UnityEngine;

/// <summary>
/// 管理触屏
/// </summary>
public class InputSys :  Singleton<InputSys> {

    /// <summary>
    /// touchObj also acts as the setup flag: Initialize works only while it is null, and
    /// UnInitialize only while it is set.
    /// </summary>
    protected GameObject touchObj;
    
    //构造函数
    public InputSys()
    {
          
    }
    // 初始化
    public override void Initialize()
    {
        if (touchObj == null)
        {
            // Resources.Load returns null if the prefab is absent; Initialize then returns with
            // nothing subscribed.
            UnityEngine.Object obj = Resources.Load("Prefabe/Touch");
            if (obj == null)
                return;
            
            touchObj = (GameObject)UnityEngine.Object.Instantiate(obj);
            if (touchObj == null)
                return;
            // Keeps the touch object alive when scenes change.
            UnityEngine.Object.DontDestroyOnLoad(touchObj);
            EasyTouch.SetEnabled(true);
            if (UICamera.mainCamera != null)
            {
                // NGUI mode and the UI layer mask are configured only when a UI camera exists at
                // initialization time.
                EasyTouch.instance.enabledNGuiMode = true;
                if (!EasyTouch.instance.nGUICameras.Contains(UICamera.mainCamera))
                    EasyTouch.instance.nGUICameras.Add(UICamera.mainCamera);
                // Example: if the "UI" layer index is 5, the mask is 1 << 5 = 32.
                EasyTouch.instance.nGUILayers = (1 << LayerMask.NameToLayer("UI"));

            }
            
            // Handlers are subscribed here and unsubscribed by UnInitialize.
            EasyTouch.On_SimpleTap += On_SimpleTap;
            EasyTouch.On_TouchDown += On_TouchDown;
            EasyTouch.On_TouchUp += On_TouchUp;

            //关闭第二指头模拟
            EasyTouch.SetEnable2FingersGesture(false);
            EasyTouch.SetEnablePinch(false);
            EasyTouch.SetEnableTwist(false);
            EasyTouch.instance.showSecondFinger = false;
            EasyTouch.instance.secondFingerTexture = null;
        }
    }

	// 释放管理的所有内容。
    public override void UnInitialize()
    {
        // touchObj is not reassigned here. Unity's overloaded null check reports a destroyed
        // object as null once its destruction completes, and that is what lets Initialize run
        // again.
        if (touchObj != null)
        {
            UnityEngine.Object.Destroy(touchObj);
            EasyTouch.On_SimpleTap -= On_SimpleTap;
            EasyTouch.On_TouchDown -= On_TouchDown;
            EasyTouch.On_TouchUp -= On_TouchUp;
        }
    }
    private void On_TouchDown(Gesture gesture)
    {
    }
    private void On_TouchUp(Gesture gesture)
    {
    }
    //定时触发
    public void Update()
    {
    }

    // 第一根手指点击
    void On_SimpleTap(Gesture gesture)
    {
        // The ray goes from the main camera through the tapped screen point.
        Ray ray = Camera.main.ScreenPointToRay(gesture.position);
        RaycastHit hit;

        int playerLayer = LayerMask.NameToLayer("Player");
        int equipLayer = LayerMask.NameToLayer("Equip");

        // The shift binds tighter than the OR. Example: with Player as layer 8 and Equip as layer
        // 9, the mask is 256 | 512 = 768.
        int layermask = 1 << playerLayer | 1 << equipLayer;

        // Only the nearest hit on those two layers is considered, with no distance limit.
        if (Physics.Raycast(ray, out hit, float.MaxValue, layermask))
        {
            if (hit.collider.gameObject.layer == playerLayer)
            {
                if (hit.collider.gameObject.transform.root != null)
                {
                    // The FSM is looked up on the topmost ancestor, so colliders on child objects
                    // still resolve to their actor.
                    BehaviourFSM ply = hit.collider.gameObject.transform.root.GetComponent<BehaviourFSM>();
                    if (ply != null && ply.owner != null)
                    {
                        if (ply.owner == GameObjSys.instance.LocalPlayer && GameObjSys.instance.LocalPlayer.currentState == State.PlayerWaiting)
                        {
                        }
                    }
                }
            }
            else if (hit.collider.gameObject.layer == equipLayer)
            {
            }
        }
    }
}

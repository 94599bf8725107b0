/*
 * Shows the measured frame rate and the screen resolution in an IMGUI label. Update counts frames.
 * Once at least checkTime seconds of real time have passed, it divides the count by the elapsed
 * time and starts a new window. OnGUI shows the last result, which stays 0 until the first window
 * closes.
 */
using UnityEngine;
using System;


internal class FpsTool : MonoBehaviour
{

    private float _lastCheckTime = 0;
    private int checkTime = 1; //1 == 1s  每秒计算一次
    private float _curFrame = 0;
    private float _fpsFrame = 0;

    private void showFps()
    {
        
        if ((Time.realtimeSinceStartup - _lastCheckTime) >= checkTime)
        {
           
            // Example: 58 frames over 1.02 s gives about 56.9, which is shown as 57.
            _curFrame = _fpsFrame / (Time.realtimeSinceStartup - _lastCheckTime);
            _lastCheckTime = Time.realtimeSinceStartup;
            _fpsFrame = 0;
        }
    }

    void OnGUI()
    {

        GUILayout.Label(String.Format("FPS:{0}", Math.Round(_curFrame)) + "  " + Screen.width + "X" + Screen.height);
    }

    void Update()
    {
        _fpsFrame++;
        showFps();
    }
}

/*
 * Reacts to the application gaining or losing focus. Start caches the LuaManager and a Lua
 * function. On gaining focus, it closes the loading circle through Lua, then either restarts the
 * network setup when the connection check fails or asks Lua to refresh the server time.
 */
using FairyGUI;
using LuaFramework;
using LuaInterface;
using System;
using UnityEngine;

class OnApplication : MonoBehaviour
{
    private int times;
    private LuaFramework.LuaManager lm;
    LuaFunction func, func2, func3, func4, func5;
    Coroutine flag;
    // Start is called before the first frame update
    void Start()
    {
        times = 0;
        lm = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
        func = lm.lua.GetFunction("TipManager.show");
    }

    void OnApplicationFocus(bool isFocus)
    {
        if (isFocus)
        {
            // Lua errors are logged and not rethrown, so the network check below still runs.
            try
            {
                LuaUtil.LuaCall("LoadCircle.Close");
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
            }

            // If LoginMain.instance is null, control goes to the else branch, so the server time
            // update still runs.
            if (LoginMain.instance && !LoginMain.instance.CheckNet())
            {
                LoginMain.instance.OnInitNetVoid();
                return;
            }
            else
            {
                try
                {
                    LuaUtil.LuaCall("UpdateDataHandle.UpdateSvrTime");
                }
                catch (Exception e)
                {
                    Debug.Log(e.Message);
                }
            }
        }
        else
        {
            times = 0;
        }
    }
    // Update is called once per frame
    void Update() { }
}

/*
 * Calls global Lua functions by name. Each call fetches the LuaManager through AppFacade and then
 * looks up the function.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;
using LuaFramework;
public class LuaUtil
{

    public LuaUtil ()
    {

    }

    public static void LuaCall (string funName, params object[] list)
    {
        LuaManager m_lua = AppFacade.Instance.GetManager<LuaManager> ("LuaManager");

        LuaFunction func = m_lua.lua.GetFunction (funName);
        func.Call (list);
    }
    /// <summary>
    /// 回调
    /// </summary>
    /// <param name="funName"></param>
    /// <param name="list"></param>
    /// <returns></returns>
    public static object LuaCallback (string funName, params object[] list)
    {
        LuaManager _lua = AppFacade.Instance.GetManager<LuaManager> ("LuaManager");
        LuaFunction func = _lua.lua.GetFunction (funName);
        // A function that returns nothing gives null.
        object[] ret = func.Call (list);
        // Only the first Lua return value is kept. For example, if Lua returns 5 and "a", the
        // result is 5, and if it returns nothing, the result is null.
        return ret != null && ret.Length > 0 ? ret[0] : null;
    }
}

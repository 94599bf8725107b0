// Stand-in for LuaFramework's AppFacade (global namespace): the framework's entry point that starts and hands out its managers.
using System.Collections.Generic;
using LuaFramework;

public class AppFacade
{
    static AppFacade _instance;
    readonly Dictionary<string, object> _managers = new Dictionary<string, object>();

    public static AppFacade Instance
    {
        get { return _instance ?? (_instance = new AppFacade()); }
    }

    /// <summary>Creates the managers: the Lua state first, then the game manager.</summary>
    public void StartUp()
    {
        _managers["LuaManager"] = new LuaManager();
        _managers["GameManager"] = new GameManager();
    }

    public T GetManager<T>(string typeName) where T : class
    {
        object manager;
        return _managers.TryGetValue(typeName, out manager) ? manager as T : null;
    }
}

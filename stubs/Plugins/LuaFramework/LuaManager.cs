// Stand-in for LuaFramework's LuaManager: owns the game's LuaState, bound by LuaBinder, that loads from the unpacked Lua folders.
using LuaInterface;
using UnityEngine;

namespace LuaFramework
{
    public class LuaManager
    {
        public LuaState lua;

        public LuaManager()
        {
            lua = new LuaState();
            LuaBinder.Bind(lua);
            // LoginMain unpacks mylua.unity3d (the game's mlua scripts and data tables) under myLua/lua and
            // lua.unity3d under lua, in the platform folder of the persistent data path.
            string root = Application.persistentDataPath + "/" + BELMEZA.ResManager.GetPlatformFolder() + "/";
            lua.AddSearchPath(root + "lua");
            lua.AddSearchPath(root + "myLua/lua");
        }
    }
}

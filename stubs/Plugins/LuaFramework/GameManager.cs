// Stand-in for LuaFramework's GameManager: told when the game's resources are ready.
namespace LuaFramework
{
    public class GameManager
    {
        /// <summary>
        /// The framework would start its own Lua entry here; the game's Lua starts from LoginMain
        /// (mlua/view/LoginMain.lua), so there is nothing left to start.
        /// </summary>
        public void OnInitialize()
        {
        }
    }
}

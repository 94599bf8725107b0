namespace Message
{
    /// <summary>
    /// Sends the player's requests to others; the Lua layer owns the connection.
    /// </summary>
    public class ApplyForMgr : Singleton<ApplyForMgr>
    {
        public void sendFishingFriend()
        {
            LuaUtil.LuaCall(UIBattleMgr.FIGHT_FUN, "sendFishingFriend");
        }
    }
}

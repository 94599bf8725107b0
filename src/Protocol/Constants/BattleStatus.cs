namespace Protocol.Constants
{
    /// <summary>
    /// States of the battle UI, 0 to 15; Lua may send any of them by number
    /// (BattleMsgForLua.SetBtnState). Named here are those that UIBattle sends.
    /// </summary>
    public enum BattleStatus
    {
        None = 0,
        StartShow = 1,
        StartHide = 2,
        EndShow = 3,
        EndHide = 4
    }
}

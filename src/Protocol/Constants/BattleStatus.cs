namespace Protocol.Constants
{
    /// <summary>
    /// States of the battle UI, 0 to 15, sent by number (BattleMsgForLua.SetBtnState).
    /// </summary>
    public enum BattleStatus
    {
    }
}

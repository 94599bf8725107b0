/// <summary>
/// Fish sizes of the level round and the golden fish of the Lua round; cast to and from int.
/// </summary>
public enum FishType
{
    Small,
    Middle,
    Big,
    // The Lua round's golden fish: a type apart from those that BattleMsgForLua.getFishType names (2 to 11, 14).
    FishType_golden = 12,
}

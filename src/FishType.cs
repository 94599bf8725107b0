/// <summary>
/// Fish sizes of the level round and the golden fish of the Lua round; cast to and from int.
/// </summary>
public enum FishType
{
    Small,
    Middle,
    Big,
    FishType_golden,
}

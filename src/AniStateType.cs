/// <summary>
/// Values of the animator's "State" parameter: the player's clips, and the float's beside the
/// 40, 42 and 44 that the float states set directly.
/// </summary>
public enum AniStateType
{
    PlayerIdle = 1,
    FightMiddle = 2,
    FightBig = 3,
    FightGetUpSmall = 4,
    FightGetUpMiddle = 5,
    FightGetUpBig = 6,
    DieFloating = 41,
    Deac = 43,
}

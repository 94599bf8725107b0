/// <summary>
/// States of the player, fish and float machines; BehaviourFSM indexes its table by these values,
/// so End stays last.
/// </summary>
public enum State
{
    None,
    PlayerIdle,
    PlayerWaiting,
    PlayerThrow,
    PlayerFighting,
    PlayerGetup,
    FishIdle,
    FishMove,
    FishBeGetup,
    FishZhengZa,
    FishMovePath,
    FloatingIdle,
    FloatingBeThrow,
    FloatingWait,
    FloatingBeEat,
    FloatingFail,
    End,
}

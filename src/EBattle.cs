/// <summary>
/// The data of one fishing round: the fish that the throw was answered with, the fishing state
/// and the round's result. InitData clears it for a new round.
/// </summary>
public class EBattle : LSingleton<EBattle>
{
    public enum BattleResult
    {
        None,
        Win,
        Lost
    }

    public enum FishingState
    {
        Succ,
        Double,
        PullFishFail,
        HookFishFail,
        BiteHookFail,
        FishChooseFail,
        Fail
    }

    public BattleResult _BattleResult;
    public FishingState _FishingState;
    // The fish of the round; FishRod picks the float (look bundle) and its bite window by fish type.
    public int FirstFishId;
    public int FishRod;
    public FishType FishType;
    // VFish sizes the caught fish by its cube root; the win screen shows it as the fish.
    public int FishScale;

    public void InitData()
    {
        _BattleResult = BattleResult.None;
        _FishingState = FishingState.Succ;
        FirstFishId = 0;
        FishRod = 0;
        FishType = 0;
        FishScale = 0;
    }
}

/// <summary>
/// Sound names of the Sound UI package (AudioCtrl plays them by URL).
/// </summary>
public class NewSoundMgr
{
    /// <summary>
    /// The ten bait sounds, numbered 1 to 10, share one form: the Sound package, then level_bait
    /// and the number, so a caller that picks a sound by number has constants only for 1 through
    /// 10.
    /// </summary>
    public const string SOUND_LEVEL_BAIT1 = "ui://Sound/level_bait1";
    public const string SOUND_LEVEL_BAIT2 = "ui://Sound/level_bait2";
    public const string SOUND_LEVEL_BAIT3 = "ui://Sound/level_bait3";
    public const string SOUND_LEVEL_BAIT4 = "ui://Sound/level_bait4";
    public const string SOUND_LEVEL_BAIT5 = "ui://Sound/level_bait5";
    public const string SOUND_LEVEL_BAIT6 = "ui://Sound/level_bait6";
    public const string SOUND_LEVEL_BAIT7 = "ui://Sound/level_bait7";
    public const string SOUND_LEVEL_BAIT8 = "ui://Sound/level_bait8";
    public const string SOUND_LEVEL_BAIT9 = "ui://Sound/level_bait9";
    public const string SOUND_LEVEL_BAIT10 = "ui://Sound/level_bait10";
}

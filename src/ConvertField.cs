using Protocol.Constants;

/// <summary>
/// Turns an id of some kind into the path of its asset for a language.
/// </summary>
public class ConvertField
{
    public enum Eums
    {
        fish
    }

    /// <summary>
    /// "&lt;kind&gt;/&lt;language&gt;/&lt;id&gt;", e.g. "fish/ZH/4".
    /// </summary>
    public static string GetAssetPath(Eums kind, int id, LanguageSystem language)
    {
        return kind + "/" + language + "/" + id;
    }
}

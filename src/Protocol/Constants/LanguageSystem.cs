namespace Protocol.Constants
{
    /// <summary>
    /// The languages that assets are made for.
    /// </summary>
    public enum LanguageSystem
    {
        ZH
    }
}

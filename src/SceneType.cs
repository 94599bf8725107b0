/// <summary>
/// Kinds of scene that SceneModel reports.
/// </summary>
public enum SceneType
{
    None,
}

/// <summary>
/// Where ResMgr loads effects from: a Resources path under "Effects/", or the configured path as is.
/// </summary>
public enum ResLoadType
{
    FromResources,
    FromAssetBundle,
}

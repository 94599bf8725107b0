/// <summary>
/// Names a display object kept in the pool: the effect's type, whether it is a frame tween (its
/// asset then ends in "_True") and how long it plays.
/// </summary>
public class CacheDisplayObjectData
{
    public string type;
    public bool isFrameTween;
    public float time;
}

/// <summary>
/// How an effect is placed; FxData.fxType holds the value as an int.
/// </summary>
public enum FxType
{
    BindPoint,
    BindPointRelease,
    PointRelease,
}

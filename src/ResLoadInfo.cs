/// <summary>
/// Fields-only record pairing a loaded object with a last-call time and level.
/// </summary>
public class ResLoadInfo
{
	public object res;
	public float lastCallTime;
	public int level;
}

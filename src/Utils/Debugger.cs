namespace Utils
{
	/// <summary>
	/// The game's own log helper. LUACallCS imports it as Debugger, ahead of LuaInterface's, and calls no
	/// member of it.
	/// </summary>
	public static class Debugger
	{
	}
}

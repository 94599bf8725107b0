/*
 * Lazily created single settings object, reached through instance, holding a proto debug flag and
 * a short version number.
 */
using UnityEngine;

public class GameSetting
{
	public bool debugProto = false;
	public short version = 1;

	private static GameSetting _instance = null;
	
	private GameSetting ()
	{

	}
	
    public static GameSetting instance
	{
		get {
			if (_instance == null)
			{
				_instance = new GameSetting();
			}
			return _instance;
		}
	}
}

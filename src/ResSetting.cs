/*
 * Holds loading switches on one lazily created shared instance; each bool field starts false until
 * something assigns it.
 */
using UnityEngine;

public class ResSetting
{

	private static ResSetting _setting = null;

	private ResSetting()
	{
	}

	public static ResSetting instance
	{
		get{
			if(_setting == null) {
				_setting = new ResSetting();
			}
			return _setting;
		}
	}


	public bool loadResFromBundle;
	public bool loadFromDataPath;
	public bool loadDelay;
    //移动端登陆
    public bool mobileLogin;

}

/// <summary>
/// Exposes the AudioType enum to Lua as the read-only values Sound and Music, plus IntToEnum.
/// IntToEnum converts a Lua number with a plain cast and no range check, so IntToEnum(7) yields an
/// AudioType with value 7 even if no member has that value.
/// </summary>
public class AudioTypeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(AudioType));
		L.RegVar("Sound", new LuaInterface.LuaCSFunction(get_Sound), null);
		L.RegVar("Music", new LuaInterface.LuaCSFunction(get_Music), null);
		L.RegFunction("IntToEnum", new LuaInterface.LuaCSFunction(IntToEnum));
		L.EndEnum();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Sound(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, AudioType.Sound);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Music(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, AudioType.Music);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		AudioType o = (AudioType)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}

/// <summary>
/// Registers FairyGUI.AlignType as a Lua enum table with three values and an IntToEnum converter.
/// The null setters make Left, Center and Right read-only from Lua.
/// </summary>
public class FairyGUI_AlignTypeWrap
{
	public FairyGUI_AlignTypeWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(FairyGUI.AlignType));
		L.RegVar("Left", new LuaInterface.LuaCSFunction(get_Left), null);
		L.RegVar("Center", new LuaInterface.LuaCSFunction(get_Center), null);
		L.RegVar("Right", new LuaInterface.LuaCSFunction(get_Right), null);
		L.RegFunction("IntToEnum", new LuaInterface.LuaCSFunction(IntToEnum));
		L.EndEnum();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Left(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, FairyGUI.AlignType.Left);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Center(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, FairyGUI.AlignType.Center);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Right(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, FairyGUI.AlignType.Right);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IntToEnum(System.IntPtr L)
	{
		// lua_tonumber yields 0 for a value it cannot convert, and the int cast truncates, so 2.9
		// becomes 2. The cast is not range-checked, so for example 7 gives an AlignType holding 7
		// that matches none of the named values.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		FairyGUI.AlignType o = (FairyGUI.AlignType)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}

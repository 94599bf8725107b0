/// <summary>
/// Binds FairyGUI.Window's Show, Hide and HideImmediately, which BaseWindow inherits in Lua through its base class.
/// </summary>
public class FairyGUI_WindowWrap
{
	public FairyGUI_WindowWrap()
	{
	}

	/// <summary>
	/// Registers three of Window's methods between BeginClass and EndClass. Every RegFunction in
	/// between lands in Window's class table, so the calls must keep that order.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Passing GComponent as the base lets Lua look up members that are not bound here in
		// GComponent's binding.
		L.BeginClass(typeof(FairyGUI.Window), typeof(FairyGUI.GComponent), null);
		L.RegFunction("Show", new LuaInterface.LuaCSFunction(Show));
		L.RegFunction("Hide", new LuaInterface.LuaCSFunction(Hide));
		L.RegFunction("HideImmediately", new LuaInterface.LuaCSFunction(HideImmediately));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets the native Lua library call this static method back under ahead-of-time
	/// compilation. The int returned is the count of values left on the Lua stack, zero here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Show(System.IntPtr L)
	{
		try
		{
			// Two slots: the window receiver and the name of the layer to show it in.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			FairyGUI.Window obj = (FairyGUI.Window)LuaInterface.ToLua.CheckObject(L, 1, typeof(FairyGUI.Window));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.Show(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			// A failed check or an exception thrown by Show is raised in Lua as an error carrying
			// the C# message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Hide(System.IntPtr L)
	{
		try
		{
			// Slot 1 is the window itself, so Lua calls it as win:Hide() with nothing more; an
			// extra argument fails the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FairyGUI.Window obj = (FairyGUI.Window)LuaInterface.ToLua.CheckObject(L, 1, typeof(FairyGUI.Window));
			obj.Hide();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int HideImmediately(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FairyGUI.Window obj = (FairyGUI.Window)LuaInterface.ToLua.CheckObject(L, 1, typeof(FairyGUI.Window));
			obj.HideImmediately();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}

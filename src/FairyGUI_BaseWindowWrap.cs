/// <summary>
/// Exposes FairyGUI.BaseWindow to Lua as a class whose base is FairyGUI.Window. It offers a
/// zero-argument constructor, a SetLuaObject method and a static isDuration flag. The callbacks
/// follow the usual pattern: read from the Lua stack, call the C# member, push results and turn
/// exceptions into Lua errors.
/// </summary>
public class FairyGUI_BaseWindowWrap
{
	public FairyGUI_BaseWindowWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(FairyGUI.BaseWindow), typeof(FairyGUI.Window), null);
		L.RegFunction("SetLuaObject", new LuaInterface.LuaCSFunction(SetLuaObject));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateFairyGUI_BaseWindow));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("isDuration", new LuaInterface.LuaCSFunction(get_isDuration), new LuaInterface.LuaCSFunction(set_isDuration));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateFairyGUI_BaseWindow(System.IntPtr L)
	{
		try
		{
			// Only BaseWindow.New() with no arguments is accepted, and any argument raises a Lua
			// error.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				FairyGUI.BaseWindow obj = new FairyGUI.BaseWindow();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FairyGUI.BaseWindow.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetLuaObject(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			FairyGUI.BaseWindow obj = (FairyGUI.BaseWindow)LuaInterface.ToLua.CheckObject(L, 1, typeof(FairyGUI.BaseWindow));
			// ToVarObject accepts a Lua value of any type at index 2, unlike the typed checks
			// elsewhere, and hands it to SetLuaObject unchanged.
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.SetLuaObject(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isDuration(System.IntPtr L)
	{
		try
		{
			// isDuration is static, so one value is shared by every BaseWindow. The getter ignores
			// the stack and pushes a Lua boolean.
			LuaInterface.LuaDLL.lua_pushboolean(L, FairyGUI.BaseWindow.isDuration);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isDuration(System.IntPtr L)
	{
		try
		{
			// The new value comes from index 2 and is read as a boolean.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			FairyGUI.BaseWindow.isDuration = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}

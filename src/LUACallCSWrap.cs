/// <summary>
/// Binds LUACallCS, the helpers that Lua calls in C#. All its members are static, so scripts call
/// them with a dot: LUACallCS.Name(...).
/// </summary>
public class LUACallCSWrap
{
	/// <summary>
	/// No state; Register and every callback are static.
	/// </summary>
	public LUACallCSWrap()
	{
	}

	/// <summary>
	/// Binds six static methods, New, __tostring and two fields on LUACallCS's class table. All
	/// registrations must sit between BeginClass and EndClass.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LUACallCS), typeof(object), null);
		L.RegFunction("GetGameObject", new LuaInterface.LuaCSFunction(GetGameObject));
		L.RegFunction("HttpGet", new LuaInterface.LuaCSFunction(HttpGet));
		L.RegFunction("HttpAllGet", new LuaInterface.LuaCSFunction(HttpAllGet));
		L.RegFunction("CaptureScreenshot", new LuaInterface.LuaCSFunction(CaptureScreenshot));
		L.RegFunction("IsTest", new LuaInterface.LuaCSFunction(IsTest));
		L.RegFunction("GetHostAddress", new LuaInterface.LuaCSFunction(GetHostAddress));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateLUACallCS));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// versionNum gets both a getter and a setter, so a Lua assignment to LUACallCS.versionNum
		// replaces the string on the C# side.
		L.RegVar("versionNum", new LuaInterface.LuaCSFunction(get_versionNum), new LuaInterface.LuaCSFunction(set_versionNum));
		// audioCtrl is readonly, so it has no setter.
		L.RegVar("audioCtrl", new LuaInterface.LuaCSFunction(get_audioCtrl), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateLUACallCS(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments. Only a call with none builds an instance;
			// any other count reaches luaL_throw with a message naming LUACallCS.New.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				LUACallCS obj = new LUACallCS();
				LuaInterface.ToLua.PushObject(L, obj);
				// One result, the new object, is left on the stack.
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LUACallCS.New");
			}
		}
		catch(System.Exception e)
		{
			// Exceptions from the checks or the call become Lua errors carrying the C# message;
			// the callbacks below end the same way.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetGameObject(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			UnityEngine.GameObject o = LUACallCS.GetGameObject(arg0);
			// One result is pushed: whatever LUACallCS.GetGameObject returned for the name in slot
			// 1.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int HttpGet(System.IntPtr L)
	{
		try
		{
			// Two strings and a function, in that order. A value in slot 3 that is not a Lua
			// function raises an error before the request starts.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// The answer reaches Lua only through this callback, once the request is done.
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			LUACallCS.HttpGet(arg0, arg1, arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int HttpAllGet(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// Same argument shape as HttpGet: two strings, then the function that
			// LUACallCS.HttpAllGet is handed.
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			LUACallCS.HttpAllGet(arg0, arg1, arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CaptureScreenshot(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			// Each of the four numbers comes as a double and is narrowed to float before the call.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			string o = LUACallCS.CaptureScreenshot(arg0, arg1, arg2, arg3);
			// The string from CaptureScreenshot is the single result.
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IsTest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = LUACallCS.IsTest();
			// The C# bool becomes a Lua boolean, so scripts can test it directly with if.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetHostAddress(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string o = LUACallCS.GetHostAddress();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		// As with __tostring in general, slot 1 holds the bound value; a null from ToObject pushes
		// nil instead of a string.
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
	private static int get_versionNum(System.IntPtr L)
	{
		try
		{
			// The getter pushes versionNum's current string each time it is read.
			LuaInterface.LuaDLL.lua_pushstring(L, LUACallCS.versionNum);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_audioCtrl(System.IntPtr L)
	{
		try
		{
			// PushObject hands Lua the object that audioCtrl holds at the time of the read.
			LuaInterface.ToLua.PushObject(L, LUACallCS.audioCtrl);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_versionNum(System.IntPtr L)
	{
		try
		{
			// The setter reads the new value from slot 2, after the table it was assigned through,
			// and it must be a string.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			LUACallCS.versionNum = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}

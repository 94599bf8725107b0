/// <summary>
/// Exposes FairyGUI.PlayState to Lua through ToLua. Register binds a Lua class table to the static
/// callbacks below. Each callback reads its arguments from the Lua stack, where slot 1 holds the
/// PlayState instance, calls the matching C# member and pushes any result back. Every callback
/// returns how many values it pushed: 0 for methods and setters, 1 for getters, the constructor and
/// __tostring. All callbacks except __tostring report C# exceptions to Lua as errors instead of
/// letting them leave the callback. Register must run on the LuaState before scripts can use
/// PlayState.
/// </summary>
public class FairyGUI_PlayStateWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the class scope. Every RegFunction and RegVar call up to EndClass attaches to this
		// class, so EndClass must close the sequence.
		L.BeginClass(typeof(global::FairyGUI.PlayState), typeof(object));
		L.RegFunction("Update", new LuaInterface.LuaCSFunction(Update));
		L.RegFunction("Rewind", new LuaInterface.LuaCSFunction(Rewind));
		L.RegFunction("Reset", new LuaInterface.LuaCSFunction(Reset));
		L.RegFunction("Copy", new LuaInterface.LuaCSFunction(Copy));
		// Lua scripts create instances with PlayState.New(), which is routed to the constructor
		// callback.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateFairyGUI_PlayState));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("ignoreTimeScale", new LuaInterface.LuaCSFunction(get_ignoreTimeScale), new LuaInterface.LuaCSFunction(set_ignoreTimeScale));
		// A null setter makes reachEnding read-only from Lua. The same holds for reversed and
		// repeatedCount, while ignoreTimeScale and currrentFrame can also be assigned.
		L.RegVar("reachEnding", new LuaInterface.LuaCSFunction(get_reachEnding), null);
		L.RegVar("reversed", new LuaInterface.LuaCSFunction(get_reversed), null);
		L.RegVar("repeatedCount", new LuaInterface.LuaCSFunction(get_repeatedCount), null);
		L.RegVar("currrentFrame", new LuaInterface.LuaCSFunction(get_currrentFrame), new LuaInterface.LuaCSFunction(set_currrentFrame));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateFairyGUI_PlayState(System.IntPtr L)
	{
		try
		{
			// The stack height equals the number of arguments passed from Lua.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the parameterless constructor is bound, so a call with any argument, such as
			// PlayState.New(5), goes to the error branch.
			if (count == 0)
			{
				global::FairyGUI.PlayState obj = new global::FairyGUI.PlayState();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FairyGUI.PlayState.New");
			}
		}
		catch (System.Exception e)
		{
			// Reports the C# exception to Lua as an error instead of letting it propagate out of
			// the callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Update(System.IntPtr L)
	{
		try
		{
			// Expects exactly three stack values: the instance, a MovieClip and an UpdateContext,
			// as in a colon call state:Update(clip, context). CheckObject raises an error when a
			// slot holds the wrong type.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			global::FairyGUI.PlayState obj = (global::FairyGUI.PlayState)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::FairyGUI.PlayState));
			global::FairyGUI.MovieClip arg0 = (global::FairyGUI.MovieClip)LuaInterface.ToLua.CheckObject(L, 2, typeof(global::FairyGUI.MovieClip));
			global::FairyGUI.UpdateContext arg1 = (global::FairyGUI.UpdateContext)LuaInterface.ToLua.CheckObject(L, 3, typeof(global::FairyGUI.UpdateContext));
			obj.Update(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Rewind(System.IntPtr L)
	{
		try
		{
			// Only the instance is accepted, as in state:Rewind(). Reset below follows the same
			// pattern.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			global::FairyGUI.PlayState obj = (global::FairyGUI.PlayState)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::FairyGUI.PlayState));
			obj.Rewind();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Reset(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			global::FairyGUI.PlayState obj = (global::FairyGUI.PlayState)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::FairyGUI.PlayState));
			obj.Reset();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Copy(System.IntPtr L)
	{
		try
		{
			// Calls Copy on the slot-1 instance, passing the slot-2 PlayState as its argument.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			global::FairyGUI.PlayState obj = (global::FairyGUI.PlayState)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::FairyGUI.PlayState));
			global::FairyGUI.PlayState arg0 = (global::FairyGUI.PlayState)LuaInterface.ToLua.CheckObject(L, 2, typeof(global::FairyGUI.PlayState));
			obj.Copy(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// This callback has no try block. When slot 1 yields no object, nil is pushed instead of a
		// string, and exactly one value is pushed in either case.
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

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ignoreTimeScale(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// The cast does not reject null. A nil self passes through as null, the property read
			// then throws, and the catch reports the nil-index message. If slot 1 holds a
			// different type, the cast throws InvalidCastException and that exception's own
			// message is used. Every getter and setter below follows this pattern.
			global::FairyGUI.PlayState obj_FairyGUI_PlayState = (global::FairyGUI.PlayState)obj;
			bool ret = obj_FairyGUI_PlayState.ignoreTimeScale;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// obj is declared outside the try so the catch can tell a nil self apart from other
			// failures.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ignoreTimeScale on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_reachEnding(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			global::FairyGUI.PlayState obj_FairyGUI_PlayState = (global::FairyGUI.PlayState)obj;
			bool ret = obj_FairyGUI_PlayState.reachEnding;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index reachEnding on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_reversed(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			global::FairyGUI.PlayState obj_FairyGUI_PlayState = (global::FairyGUI.PlayState)obj;
			bool ret = obj_FairyGUI_PlayState.reversed;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index reversed on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_repeatedCount(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			global::FairyGUI.PlayState obj_FairyGUI_PlayState = (global::FairyGUI.PlayState)obj;
			int ret = obj_FairyGUI_PlayState.repeatedCount;
			// The int count reaches Lua as an integer rather than a boolean.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index repeatedCount on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_currrentFrame(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			global::FairyGUI.PlayState obj_FairyGUI_PlayState = (global::FairyGUI.PlayState)obj;
			int ret = obj_FairyGUI_PlayState.currrentFrame;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index currrentFrame on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ignoreTimeScale(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			global::FairyGUI.PlayState obj_FairyGUI_PlayState = (global::FairyGUI.PlayState)obj;
			// Lua calls a setter with the instance in slot 1 and the assigned value in slot 2.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj_FairyGUI_PlayState.ignoreTimeScale = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ignoreTimeScale on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_currrentFrame(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			global::FairyGUI.PlayState obj_FairyGUI_PlayState = (global::FairyGUI.PlayState)obj;
			// luaL_checknumber returns a double and the cast truncates toward zero. Assigning 2.9
			// stores 2, and -1.5 stores -1. No range check is done here before the value is
			// assigned.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj_FairyGUI_PlayState.currrentFrame = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index currrentFrame on a nil value" : e.Message);
		}
	}
}

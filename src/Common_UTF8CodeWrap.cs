/*
 * Binds Common.UTF8Code to Lua with a UTF8String adapter, a New that takes no arguments, and a
 * __tostring that prints through ToString.
 */
using System;
using LuaInterface;

public class Common_UTF8CodeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Common.UTF8Code), typeof(System.Object), null);
		L.RegFunction("UTF8String", new LuaCSFunction(UTF8String));
		L.RegFunction("New", new LuaCSFunction(_CreateCommon_UTF8Code));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommon_UTF8Code(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Common.UTF8Code obj = new Common.UTF8Code();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Common.UTF8Code.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UTF8String(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Exactly one argument is accepted, and it must be a string.
			string input = ToLua.CheckString(L, 1);
			// The result holds one UTF-8 byte value per char: U+00E9 becomes the two chars 0xC3
			// and 0xA9. It is pushed back as the single result.
			string converted = Common.UTF8Code.UTF8String(input);
			LuaDLL.lua_pushstring(L, converted);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}

		return 1;
	}
}

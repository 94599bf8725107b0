/*
 * Binds Common.Base64 to Lua. The EncodeBase64 and DecodeBase64 adapters pick the C# overload from
 * the count and types of the Lua arguments, and New builds an instance from no arguments.
 */
using System;
using LuaInterface;

public class Common_Base64Wrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Common.Base64), typeof(System.Object), null);
		L.RegFunction("EncodeBase64", new LuaCSFunction(EncodeBase64));
		L.RegFunction("DecodeBase64", new LuaCSFunction(DecodeBase64));
		L.RegFunction("New", new LuaCSFunction(_CreateCommon_Base64));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommon_Base64(IntPtr L)
	{
		try
		{
			// New accepts a call with no arguments; any argument leads to luaL_throw.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Common.Base64 obj = new Common.Base64();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Common.Base64.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EncodeBase64(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// A single string argument selects the Encoding.Unicode overload, so text encoded this
			// way must be decoded with the one-argument form or with Encoding.Unicode.
			if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(string)))
			{
				string input = ToLua.ToString(L, 1);
				string encoded = Common.Base64.EncodeBase64(input);
				LuaDLL.lua_pushstring(L, encoded);
				return 1;
			}
			else if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(System.Text.Encoding), typeof(string)))
			{
				System.Text.Encoding encoding = (System.Text.Encoding)ToLua.ToObject(L, 1);
				string input = ToLua.ToString(L, 2);
				string encoded = Common.Base64.EncodeBase64(encoding, input);
				LuaDLL.lua_pushstring(L, encoded);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: Common.Base64.EncodeBase64");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DecodeBase64(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(string)))
			{
				string input = ToLua.ToString(L, 1);
				// Input that is not valid Base64 makes Convert.FromBase64String throw
				// FormatException, and the catch turns it into a Lua error.
				string decoded = Common.Base64.DecodeBase64(input);
				LuaDLL.lua_pushstring(L, decoded);
				return 1;
			}
			else if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(System.Text.Encoding), typeof(string)))
			{
				System.Text.Encoding encoding = (System.Text.Encoding)ToLua.ToObject(L, 1);
				string input = ToLua.ToString(L, 2);
				string decoded = Common.Base64.DecodeBase64(encoding, input);
				LuaDLL.lua_pushstring(L, decoded);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: Common.Base64.DecodeBase64");
			}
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

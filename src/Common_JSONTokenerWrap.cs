/*
 * Binds Common.JSONTokener to Lua. New takes one JSON string, nextValue and nextString read from
 * the tokener passed as argument 1, and nameValuePairs becomes a property with getter and setter
 * adapters. Each tokener keeps its own cursor, so repeated nextValue calls on one object return
 * successive values. Exceptions, including FormatException for malformed JSON, reach Lua as
 * errors.
 */
using System;
using LuaInterface;

public class Common_JSONTokenerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Common.JSONTokener), typeof(System.Object), null);
		L.RegFunction("nextValue", new LuaCSFunction(nextValue));
		L.RegFunction("nextString", new LuaCSFunction(nextString));
		L.RegFunction("New", new LuaCSFunction(_CreateCommon_JSONTokener));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		// RegVar binds the field as a property: reading it calls get_nameValuePairs and assigning
		// it calls set_nameValuePairs.
		L.RegVar("nameValuePairs", new LuaCSFunction(get_nameValuePairs), new LuaCSFunction(set_nameValuePairs));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommon_JSONTokener(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a call with exactly one argument builds a tokener, and CheckString requires
			// that argument to be a string. Zero or two arguments reach luaL_throw.
			if (count == 1)
			{
				string json = ToLua.CheckString(L, 1);
				Common.JSONTokener obj = new Common.JSONTokener(json);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Common.JSONTokener.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int nextValue(IntPtr L)
	{
		try
		{
			// A JSON null reaches Lua as nil; objects and arrays as Hashtable and ArrayList userdata.
			ToLua.CheckArgsCount(L, 1);
			Common.JSONTokener tokener = (Common.JSONTokener)ToLua.CheckObject(L, 1, typeof(Common.JSONTokener));
			object value = tokener.nextValue();
			ToLua.Push(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int nextString(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Common.JSONTokener tokener = (Common.JSONTokener)ToLua.CheckObject(L, 1, typeof(Common.JSONTokener));
			// Lua passes the quote as a character code, such as 34 for a double quote or 39 for a
			// single one. nextString starts at the cursor, so the opening quote must already have
			// been consumed.
			char quote = (char)(ushort)LuaDLL.luaL_checknumber(L, 2);
			string text = tokener.nextString(quote);
			LuaDLL.lua_pushstring(L, text);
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

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_nameValuePairs(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Common.JSONTokener tokener = (Common.JSONTokener)o;
			System.Collections.Hashtable pairs = tokener.nameValuePairs;
			ToLua.PushObject(L, pairs);
			return 1;
		}
		catch (Exception e)
		{
			// A nil receiver gets a fixed indexing message. Any other failure, such as a receiver
			// that fails the cast to JSONTokener, reports the exception's own message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nameValuePairs on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_nameValuePairs(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Common.JSONTokener tokener = (Common.JSONTokener)o;
			// The new value must pass CheckObject as a Hashtable before it is stored on the
			// tokener.
			System.Collections.Hashtable pairs = (System.Collections.Hashtable)ToLua.CheckObject(L, 2, typeof(System.Collections.Hashtable));
			tokener.nameValuePairs = pairs;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nameValuePairs on a nil value" : e.Message);
		}
	}
}

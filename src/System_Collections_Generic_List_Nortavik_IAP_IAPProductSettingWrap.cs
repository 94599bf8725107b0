/*
 * Binds List<Nortavik.IAP.IAPProductSetting> as a Lua class through ToLua: Register maps a
 * no-argument New, Add, __tostring and a getter-only Count to the static callbacks here. Each
 * callback reads the list from Lua stack slot 1 and returns how many values it pushed. Errors
 * caught in the try blocks become Lua errors through toluaL_exception.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class System_Collections_Generic_List_Nortavik_IAP_IAPProductSettingWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(List<Nortavik.IAP.IAPProductSetting>), typeof(System.Object), "List_Nortavik_IAP_IAPProductSetting");
		L.RegFunction("Add", new LuaCSFunction(Add));
		L.RegFunction("New", new LuaCSFunction(_CreateSystem_Collections_Generic_List_Nortavik_IAP_IAPProductSetting));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.RegVar("Count", new LuaCSFunction(get_Count), null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateSystem_Collections_Generic_List_Nortavik_IAP_IAPProductSetting(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// New takes no arguments: a call such as New(5) leaves count at 1 and raises a Lua
			// error instead of building a list.
			if (count == 0)
			{
				List<Nortavik.IAP.IAPProductSetting> obj = new List<Nortavik.IAP.IAPProductSetting>();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: System.Collections.Generic.List<Nortavik.IAP.IAPProductSetting>.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Add(IntPtr L)
	{
		try
		{
			// Exactly two arguments are required, the list and then the item, which is how a Lua
			// call list:Add(item) passes them; CheckObject checks each one's type.
			ToLua.CheckArgsCount(L, 2);
			List<Nortavik.IAP.IAPProductSetting> obj = (List<Nortavik.IAP.IAPProductSetting>)ToLua.CheckObject(L, 1, typeof(List<Nortavik.IAP.IAPProductSetting>));
			Nortavik.IAP.IAPProductSetting arg0 = (Nortavik.IAP.IAPProductSetting)ToLua.CheckObject(L, 2, typeof(Nortavik.IAP.IAPProductSetting));
			obj.Add(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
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
	static int get_Count(IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil receiver from other failures and
		// name it in the error; with nil, the cast gives null and reading Count throws.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			List<Nortavik.IAP.IAPProductSetting> obj = (List<Nortavik.IAP.IAPProductSetting>)o;
			int ret = obj.Count;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Count on a nil value" : e.Message);
		}
	}
}

/// <summary>
/// Exposes the Exchange type to Lua through ToLua: Register builds a class table whose entries
/// point at the static callbacks below. Each callback reads its arguments from the Lua stack and
/// calls the matching Exchange member. Instance members take the Exchange object at stack index 1,
/// and setters take the new value at index 2. The callback pushes any result and returns how many
/// values it pushed. Each callback has a try block whose C# exceptions are turned into Lua errors
/// by toluaL_exception. The static members instance and baseUrl are shared by every Lua caller;
/// goodsList, mobileBinding, mallToken and mobileCode belong to one Exchange object.
/// </summary>
public class ExchangeWrap
{
	public ExchangeWrap()
	{
	}

	/// <summary>
	/// Every RegFunction and RegVar between BeginClass and EndClass becomes a key on the Exchange
	/// class table, which has object as its base. A new member must be registered before EndClass.
	/// Each RegVar pairs a getter with a setter callback, so all six fields registered here can be
	/// both read and written from Lua.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Exchange), typeof(object), null);
		L.RegFunction("GetInfo", new LuaInterface.LuaCSFunction(GetInfo));
		L.RegFunction("GoodsListRequest", new LuaInterface.LuaCSFunction(GoodsListRequest));
		L.RegFunction("CheckMobileRequest", new LuaInterface.LuaCSFunction(CheckMobileRequest));
		L.RegFunction("BindRegRequest", new LuaInterface.LuaCSFunction(BindRegRequest));
		L.RegFunction("SendCaptcha", new LuaInterface.LuaCSFunction(SendCaptcha));
		L.RegFunction("GetMD5", new LuaInterface.LuaCSFunction(GetMD5));
		L.RegFunction("GetTimeStamp", new LuaInterface.LuaCSFunction(GetTimeStamp));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateExchange));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("instance", new LuaInterface.LuaCSFunction(get_instance), new LuaInterface.LuaCSFunction(set_instance));
		L.RegVar("baseUrl", new LuaInterface.LuaCSFunction(get_baseUrl), new LuaInterface.LuaCSFunction(set_baseUrl));
		L.RegVar("goodsList", new LuaInterface.LuaCSFunction(get_goodsList), new LuaInterface.LuaCSFunction(set_goodsList));
		L.RegVar("mobileBinding", new LuaInterface.LuaCSFunction(get_mobileBinding), new LuaInterface.LuaCSFunction(set_mobileBinding));
		L.RegVar("mallToken", new LuaInterface.LuaCSFunction(get_mallToken), new LuaInterface.LuaCSFunction(set_mallToken));
		L.RegVar("mobileCode", new LuaInterface.LuaCSFunction(get_mobileCode), new LuaInterface.LuaCSFunction(set_mobileCode));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateExchange(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments passed to New. Only the zero-argument form
			// is accepted, so Exchange.New() returns a new object and Exchange.New(1) raises a Lua
			// error with the message below.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Exchange obj = new Exchange();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Exchange.New");
			}
		}
		catch(System.Exception e)
		{
			// Converting the exception here reports it to the Lua caller as a Lua error instead of
			// letting it leave this callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetInfo(System.IntPtr L)
	{
		try
		{
			// The count of 3 includes the object itself, so Lua calls this as obj:GetInfo(n, s).
			// Any other number of values fails the check.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Exchange obj = (Exchange)LuaInterface.ToLua.CheckObject(L, 1, typeof(Exchange));
			// The Lua number is truncated toward zero by the int cast: for example, 2.9 becomes 2
			// and -2.9 becomes -2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			string o = obj.GetInfo(arg0, arg1);
			// GetInfo's string result is pushed, and returning 1 tells Lua the call yields one
			// value.
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GoodsListRequest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Exchange obj = (Exchange)LuaInterface.ToLua.CheckObject(L, 1, typeof(Exchange));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The third value must be a Lua function. It is passed to Exchange.GoodsListRequest,
			// and this callback returns 0, so obj:GoodsListRequest(s, f) yields no values in Lua.
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			obj.GoodsListRequest(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CheckMobileRequest(System.IntPtr L)
	{
		try
		{
			// The same layout as GoodsListRequest applies: the object, one string, then a Lua
			// function.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Exchange obj = (Exchange)LuaInterface.ToLua.CheckObject(L, 1, typeof(Exchange));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			obj.CheckMobileRequest(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int BindRegRequest(System.IntPtr L)
	{
		try
		{
			// The count of 7 is the object, five strings and a trailing Lua function. The strings
			// go to BindRegRequest in stack order 2 through 6.
			LuaInterface.ToLua.CheckArgsCount(L, 7);
			Exchange obj = (Exchange)LuaInterface.ToLua.CheckObject(L, 1, typeof(Exchange));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			string arg3 = LuaInterface.ToLua.CheckString(L, 5);
			string arg4 = LuaInterface.ToLua.CheckString(L, 6);
			LuaInterface.LuaFunction arg5 = LuaInterface.ToLua.CheckLuaFunction(L, 7);
			obj.BindRegRequest(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SendCaptcha(System.IntPtr L)
	{
		try
		{
			// The count of 4 is the object, two strings and a Lua function.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			Exchange obj = (Exchange)LuaInterface.ToLua.CheckObject(L, 1, typeof(Exchange));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			obj.SendCaptcha(arg0, arg1, arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetMD5(System.IntPtr L)
	{
		try
		{
			// GetMD5 is static, so no object is expected and the string is at index 1. Lua must
			// call it with a dot, as Exchange.GetMD5(s). Calling it with a colon passes two values
			// and fails the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = Exchange.GetMD5(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetTimeStamp(System.IntPtr L)
	{
		try
		{
			// GetTimeStamp is static and takes no arguments, so any value passed from Lua fails
			// this check.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string o = Exchange.GetTimeStamp();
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
		// This callback has no try block. A nil at index 1 makes tostring return nil instead of
		// raising an error.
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
	private static int get_instance(System.IntPtr L)
	{
		try
		{
			// The instance field is static, so the stack is not read and the shared
			// Exchange.instance is pushed.
			LuaInterface.ToLua.PushObject(L, Exchange.instance);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_baseUrl(System.IntPtr L)
	{
		try
		{
			// baseUrl is static like instance, so every Exchange object sees the same string.
			LuaInterface.LuaDLL.lua_pushstring(L, Exchange.baseUrl);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_goodsList(System.IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject does not check the type. A nil at index 1 leaves o null, so the field
			// access throws and is reported as indexing a nil value. A value of another type makes
			// the cast throw, and that exception's own message is reported instead.
			o = LuaInterface.ToLua.ToObject(L, 1);
			Exchange obj = (Exchange)o;
			System.Collections.Generic.Dictionary<string, string>[] ret = obj.goodsList;
			// The dictionary array is pushed as one value for Lua to use.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goodsList on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mobileBinding(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Exchange obj = (Exchange)o;
			string ret = obj.mobileBinding;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mobileBinding on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mallToken(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Exchange obj = (Exchange)o;
			string ret = obj.mallToken;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mallToken on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mobileCode(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Exchange obj = (Exchange)o;
			string ret = obj.mobileCode;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mobileCode on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_instance(System.IntPtr L)
	{
		try
		{
			// For a static setter, the new value is at index 2. CheckObject requires it to be an
			// Exchange.
			Exchange arg0 = (Exchange)LuaInterface.ToLua.CheckObject(L, 2, typeof(Exchange));
			Exchange.instance = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_baseUrl(System.IntPtr L)
	{
		try
		{
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			Exchange.baseUrl = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_goodsList(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Exchange obj = (Exchange)o;
			// CheckObjectArray reads index 2 as an array of string-to-string dictionaries, which
			// then replaces goodsList on this object.
			System.Collections.Generic.Dictionary<string, string>[] arg0 = LuaInterface.ToLua.CheckObjectArray<System.Collections.Generic.Dictionary<string, string>>(L, 2);
			obj.goodsList = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goodsList on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mobileBinding(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Exchange obj = (Exchange)o;
			// The object's setters read the object at index 1 with ToObject, as the getters do,
			// and read the new value at index 2 with a checked read.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.mobileBinding = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mobileBinding on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mallToken(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Exchange obj = (Exchange)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.mallToken = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mallToken on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mobileCode(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Exchange obj = (Exchange)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.mobileCode = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mobileCode on a nil value" : e.Message);
		}
	}
}

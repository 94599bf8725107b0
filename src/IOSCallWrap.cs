/// <summary>
/// Binds IOSCall, the iOS counterpart of AndroidCall. All its members are static, so scripts call
/// them with a dot: IOSCall.Name(...).
/// </summary>
public class IOSCallWrap
{
	/// <summary>
	/// The binding holds no state; Register and every callback below are static.
	/// </summary>
	public IOSCallWrap()
	{
	}

	/// <summary>
	/// Registers IOSCall's static methods, the New constructor, the __tostring metamethod and the
	/// channelId field on one class table. Every RegFunction and RegVar must sit between BeginClass
	/// and EndClass.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(IOSCall), typeof(object), null);
		L.RegFunction("initAliPay", new LuaInterface.LuaCSFunction(initAliPay));
		L.RegFunction("NotBackPath", new LuaInterface.LuaCSFunction(NotBackPath));
		L.RegFunction("IphoneCi", new LuaInterface.LuaCSFunction(IphoneCi));
		L.RegFunction("cIphoneCi", new LuaInterface.LuaCSFunction(cIphoneCi));
		L.RegFunction("stopCIphoneCi", new LuaInterface.LuaCSFunction(stopCIphoneCi));
		L.RegFunction("ZMySDK", new LuaInterface.LuaCSFunction(ZMySDK));
		L.RegFunction("ShareImg", new LuaInterface.LuaCSFunction(ShareImg));
		L.RegFunction("AuthRequest", new LuaInterface.LuaCSFunction(AuthRequest));
		L.RegFunction("CallAlipay", new LuaInterface.LuaCSFunction(CallAlipay));
		L.RegFunction("callWechatpay", new LuaInterface.LuaCSFunction(callWechatpay));
		L.RegFunction("initUmeng", new LuaInterface.LuaCSFunction(initUmeng));
		L.RegFunction("CallIOSRecharge", new LuaInterface.LuaCSFunction(CallIOSRecharge));
		L.RegFunction("WriteTime", new LuaInterface.LuaCSFunction(WriteTime));
		L.RegFunction("SaveSetInfo", new LuaInterface.LuaCSFunction(SaveSetInfo));
		L.RegFunction("GetSetInfo", new LuaInterface.LuaCSFunction(GetSetInfo));
		L.RegFunction("WriteOrder", new LuaInterface.LuaCSFunction(WriteOrder));
		L.RegFunction("DeleteOrder", new LuaInterface.LuaCSFunction(DeleteOrder));
		L.RegFunction("CheckOrder", new LuaInterface.LuaCSFunction(CheckOrder));
		// Lua's IOSCall.New() reaches _CreateIOSCall; the Lua name differs from the C# method's.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateIOSCall));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// channelId is bound as a field with a getter and a setter, so Lua reads and assigns
		// IOSCall.channelId directly instead of calling a function.
		L.RegVar("channelId", new LuaInterface.LuaCSFunction(get_channelId), new LuaInterface.LuaCSFunction(set_channelId));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets the native Lua library call this static method back under ahead-of-time
	/// compilation. Each callback returns how many values it left on the Lua stack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateIOSCall(System.IntPtr L)
	{
		try
		{
			// lua_gettop counts the arguments New was called with.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the no-argument form is bound; New(x) or any other count falls to the throw
			// below.
			if (count == 0)
			{
				IOSCall obj = new IOSCall();
				// PushObject hands Lua the new instance, and the 1 returned tells Lua that one
				// result is on the stack.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// The message names the call, so a script's error points at IOSCall.New.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: IOSCall.New");
			}
		}
		catch(System.Exception e)
		{
			// Any exception from the checks or the call is raised in Lua as an error carrying its
			// C# message; each callback below ends the same way.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int initAliPay(System.IntPtr L)
	{
		try
		{
			// Called with a dot, the arguments start at slot 1, and exactly two must be passed.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Slots 1 and 2 are each checked to hold an object of type System.Array; any value
			// that is not such an object raises a Lua error.
			System.Array arg0 = (System.Array)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Array));
			System.Array arg1 = (System.Array)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Array));
			IOSCall.initAliPay(arg0, arg1);
			// The call has no result, so nothing is pushed and zero is returned.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int NotBackPath(System.IntPtr L)
	{
		try
		{
			// The native iOS call behind this runs only on the IOS platform.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			IOSCall.NotBackPath();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IphoneCi(System.IntPtr L)
	{
		try
		{
			// A call with any argument at all fails this count check before IOSCall.IphoneCi runs.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			IOSCall.IphoneCi();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int cIphoneCi(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			IOSCall.cIphoneCi();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int stopCIphoneCi(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			IOSCall.stopCIphoneCi();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ZMySDK(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			IOSCall.ZMySDK();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShareImg(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// luaL_checknumber gives a double and the cast truncates toward zero, so 2.9 arrives
			// as 2 and -2.9 as -2.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			IOSCall.ShareImg(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AuthRequest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			IOSCall.AuthRequest();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CallAlipay(System.IntPtr L)
	{
		try
		{
			// Five slots in this order: an int, then four strings. A count other than five is
			// rejected before any slot is read.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			// As in ShareImg, a fractional number is truncated, so 10.5 arrives as 10.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			string arg2 = LuaInterface.ToLua.CheckString(L, 3);
			string arg3 = LuaInterface.ToLua.CheckString(L, 4);
			string arg4 = LuaInterface.ToLua.CheckString(L, 5);
			IOSCall.CallAlipay(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int callWechatpay(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			IOSCall.callWechatpay(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int initUmeng(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			IOSCall.initUmeng();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CallIOSRecharge(System.IntPtr L)
	{
		try
		{
			// Three strings, read from slots 1 to 3 in the order CallIOSRecharge takes them.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			string arg2 = LuaInterface.ToLua.CheckString(L, 3);
			IOSCall.CallIOSRecharge(arg0, arg1, arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int WriteTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			IOSCall.WriteTime();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SaveSetInfo(System.IntPtr L)
	{
		try
		{
			// Three booleans (music, shake, sound) and the volume, written to setting.txt.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			// Each of the first three slots is checked as a boolean, so a number such as 1 or 0 is
			// rejected instead of being read as true or false.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			bool arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			// The volume is a Lua number cast to int, so 0.5 becomes 0.
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			IOSCall.SaveSetInfo(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetSetInfo(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// The array, or nil when no settings file has been written.
			string[] o = IOSCall.GetSetInfo();
			// Push puts the string array on the stack as a single value; the 1 returned says one
			// result is there.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int WriteOrder(System.IntPtr L)
	{
		try
		{
			// Two strings, passed to WriteOrder in slot order.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			IOSCall.WriteOrder(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DeleteOrder(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			IOSCall.DeleteOrder(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CheckOrder(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			IOSCall.CheckOrder();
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
		// __tostring receives the bound value in slot 1. ToObject gives null when that slot holds
		// no C# object, and then nil is pushed instead of calling ToString.
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		// Exactly one value, the string or nil, is on the stack either way.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_channelId(System.IntPtr L)
	{
		try
		{
			// The getter ignores its arguments and pushes the field's current string.
			LuaInterface.LuaDLL.lua_pushstring(L, IOSCall.channelId);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_channelId(System.IntPtr L)
	{
		try
		{
			// In a setter the new value is in slot 2, after the table it was assigned through, so
			// slot 1 is not read.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The assignment changes the value that every later read of IOSCall.channelId, from
			// Lua or C#, sees.
			IOSCall.channelId = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}

/// <summary>
/// Exposes NetClient2 to Lua scripts through ToLua: Register builds one Lua class table whose
/// functions and properties each map to a static callback below. Each callback takes the raw Lua
/// state, reads its arguments from fixed stack positions, calls the matching NetClient2 member,
/// pushes any result and returns how many values it pushed. Instance members expect the object at
/// stack position 1 and a new value at position 2. The static fields serverAddress, port, instance,
/// uuid, serverList and oriAddress never read position 1. Exceptions inside the try blocks are
/// turned into Lua errors by toluaL_exception instead of escaping into native code.
/// </summary>
public class NetClient2Wrap
{
    /// <summary>
    /// The strings registered here are the names Lua scripts use, so renaming one changes the
    /// script-side API even though the C# callback keeps its own name.
    /// </summary>
    public static void Register(LuaInterface.LuaState L)
    {
        // Opens the class table for NetClient2 with System.Object as its base. Every RegFunction
        // and RegVar until EndClass attaches to this table, so all registrations must stay between
        // the two calls.
        L.BeginClass(typeof(NetClient2), typeof(System.Object));
        L.RegFunction("GetIPv6", GetIPv6);
        L.RegFunction("getIPType", getIPType);
        L.RegFunction("Init", Init);
        // One Lua name covers both SendMessage overloads, and the callback picks one by argument
        // count.
        L.RegFunction("SendMessage", SendMessage);
        L.RegFunction("getUuid", getUuid);
        L.RegFunction("Close", Close);
        L.RegFunction("SendMsg", SendMsg);
        L.RegFunction("BytesToInt", BytesToInt);
        L.RegFunction("IntToBytes", IntToBytes);
        L.RegFunction("IsConnected", IsConnected);
        // New is the Lua-side constructor, so scripts write NetClient2.New() rather than reaching
        // the C# constructor directly.
        L.RegFunction("New", _CreateNetClient2);
        // __tostring is a Lua metamethod, so tostring(client) in a script reaches Lua_ToString.
        L.RegFunction("__tostring", Lua_ToString);
        // RegVar pairs a getter and a setter under one property name. Reading client.port in Lua
        // runs the getter, and assigning to it runs the setter.
        L.RegVar("serverAddress", get_serverAddress, set_serverAddress);
        L.RegVar("port", get_port, set_port);
        L.RegVar("instance", get_instance, set_instance);
        L.RegVar("ipv4Address", get_ipv4Address, set_ipv4Address);
        L.RegVar("ipv4AddFamily", get_ipv4AddFamily, set_ipv4AddFamily);
        L.RegVar("ipv6Address", get_ipv6Address, set_ipv6Address);
        L.RegVar("ipv6AddFamily", get_ipv6AddFamily, set_ipv6AddFamily);
        L.RegVar("_hostFailWindow", get__hostFailWindow, set__hostFailWindow);
        L.RegVar("_hostFailIsOn", get__hostFailIsOn, set__hostFailIsOn);
        L.RegVar("realAddress", get_realAddress, set_realAddress);
        L.RegVar("realAddFamily", get_realAddFamily, set_realAddFamily);
        L.RegVar("uuid", get_uuid, set_uuid);
        L.RegVar("firstConnect", get_firstConnect, set_firstConnect);
        L.RegVar("serverList", get_serverList, set_serverList);
        L.RegVar("IPType", get_IPType, set_IPType);
        L.RegVar("readyConnect", get_readyConnect, set_readyConnect);
        L.RegVar("oriAddress", get_oriAddress, set_oriAddress);
        L.RegVar("onRecMsg", get_onRecMsg, set_onRecMsg);
        // This is registered as a function, not a property. Calling NetClient2.OnRevMsg(f) in Lua
        // returns a delegate that wraps the Lua function f.
        L.RegFunction("OnRevMsg", NetClient2_OnRevMsg);
        // Closes the class table, so registrations made after this point would not belong to
        // NetClient2.
        L.EndClass();
    }
	
	/// <summary>
	/// Constructor entry point, which accepts only an empty argument list.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateNetClient2(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of values on the stack, which here equals the number of
			// arguments passed to New.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the zero-argument form exists, so NetClient2.New(1) falls through to the error
			// branch.
			if (count == 0)
			{
				NetClient2 obj = new NetClient2();
				LuaInterface.ToLua.PushObject(L, obj);
				// Returning 1 tells Lua that one value, the new object, was pushed as the result.
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: NetClient2.New");
			}
		}
		catch(System.Exception e)
		{
			// Converts any C# exception into a Lua error so it does not cross the native boundary.
			// The same pattern closes every try block in this class.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Static method: both arguments are strings and no object is expected at position 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetIPv6(System.IntPtr L)
	{
		try
		{
			// Raises a Lua error unless exactly two values are on the stack, so even an extra
			// trailing nil argument fails.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			System.String o = NetClient2.GetIPv6(arg0,arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Bridges a method with two out parameters. Lua has no out parameters, so the two results come
	/// back as two return values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getIPType(System.IntPtr L)
	{
		try
		{
			// Five values are required even though only positions 1 to 3 are read. Callers must
			// pass two extra values for the out slots, and those values are ignored.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			NetClient2 obj = (NetClient2)LuaInterface.ToLua.CheckObject(L, 1, typeof(NetClient2));
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 3);
			System.String arg2;
			System.Net.Sockets.AddressFamily arg3;
			// arg2 and arg3 are filled by the call itself, so whatever sat at stack positions 4
			// and 5 plays no part.
			obj.getIPType(arg0,arg1,out arg2,out arg3);
			LuaInterface.LuaDLL.lua_pushstring(L, arg2);
			LuaInterface.ToLua.Push(L, arg3);
			// Two results are returned, the string first and then the AddressFamily, so Lua reads
			// them as local s, fam = client:getIPType(a, b, x, y).
			return 2;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			NetClient2 obj = (NetClient2)LuaInterface.ToLua.CheckObject(L, 1, typeof(NetClient2));
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// luaL_checknumber returns a double and the cast truncates toward zero, so 8080.9
			// becomes 8080 and -1.5 becomes -1.
			System.Int32 arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.Init(arg0,arg1);
			// Nothing is pushed, so the Lua call returns no values.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SendMessage(System.IntPtr L)
	{
		try
		{
			// Overloads are chosen by stack size first and then by exact types, because Lua itself
			// cannot tell the two C# signatures apart.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// CheckTypes starts at position 1 and tests for NetClient2, a byte buffer and an Int32
			// in that order. Any mismatch moves on to the next branch.
			if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(NetClient2), typeof(System.Byte[]), typeof(System.Int32)))
			{
				// ToObject is enough here because CheckTypes has already confirmed the type at
				// position 1.
				NetClient2 obj = (NetClient2)LuaInterface.ToLua.ToObject(L, 1);
				System.Byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
				// lua_tonumber does no checking of its own, but CheckTypes has already validated
				// the value. The cast then drops any fraction.
				System.Int32 arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				obj.SendMessage(arg0,arg1);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(NetClient2), typeof(System.Byte[]), typeof(System.Int32), typeof(System.Int32)))
			{
				// Four values select the three-argument overload. A number such as 3.7 at position
				// 3 or 4 is truncated to 3.
				NetClient2 obj = (NetClient2)LuaInterface.ToLua.ToObject(L, 1);
				System.Byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
				System.Int32 arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				System.Int32 arg2 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				obj.SendMessage(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				// Reached for any other count or type mix, for example three values whose second
				// is a number instead of a byte buffer.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: NetClient2.SendMessage");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getUuid(System.IntPtr L)
	{
		try
		{
			// Only the object itself is accepted. Calling NetClient2.getUuid() without the colon
			// syntax leaves nothing at position 1 and fails the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			NetClient2 obj = (NetClient2)LuaInterface.ToLua.CheckObject(L, 1, typeof(NetClient2));
			System.Int32 o = obj.getUuid();
			// The Int32 result is pushed as a Lua integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Close(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			NetClient2 obj = (NetClient2)LuaInterface.ToLua.CheckObject(L, 1, typeof(NetClient2));
			// Close returns nothing, so the wrapper returns 0 and Lua receives no values.
			obj.Close();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SendMsg(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			NetClient2 obj = (NetClient2)LuaInterface.ToLua.CheckObject(L, 1, typeof(NetClient2));
			// CheckByteBuffer reads position 2 as a byte array and raises a Lua error if it
			// cannot.
			System.Byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
			obj.SendMsg(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BytesToInt(System.IntPtr L)
	{
		try
		{
			// Static helper: there is no object at position 1, so the byte buffer comes first and
			// the Int32 second.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 1);
			// The second argument is truncated to an integer, like the other numeric parameters in
			// this class.
			System.Int32 arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Int32 o = NetClient2.BytesToInt(arg0,arg1);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IntToBytes(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			// The byte array result goes out through the generic ToLua.Push rather than a string
			// push.
			System.Byte[] o = NetClient2.IntToBytes(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsConnected(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			NetClient2 obj = (NetClient2)LuaInterface.ToLua.CheckObject(L, 1, typeof(NetClient2));
			// IsConnected returns an Int32, which is pushed as a number, not a boolean. In a Lua
			// condition every number counts as true, 0 included, so scripts must compare the value
			// rather than test it directly.
			System.Int32 o = obj.IsConnected();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Metamethod for tostring. Unlike the other callbacks, it has no try block around ToObject or
	/// ToString.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		System.Object obj = LuaInterface.ToLua.ToObject(L, 1);

		// A null object yields nil, so the string push never receives a C# null.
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
	
	/// <summary>
	/// Static field getter: nothing is read from the stack, so the value is the same for every
	/// NetClient2 object.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_serverAddress(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, NetClient2.serverAddress);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_port(System.IntPtr L)
	{
		try
		{
			// port is pushed as a Lua integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, NetClient2.port);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_instance(System.IntPtr L)
	{
		try
		{
			// instance is a static field, so every script that reads it sees the same object
			// reference.
			LuaInterface.ToLua.PushObject(L, NetClient2.instance);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Instance getter: position 1 holds the object being indexed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ipv4Address(System.IntPtr L)
	{
		// o is declared outside the try so the catch can check whether the object was missing.
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			// If o was null, the cast succeeds but this field access throws. The catch then
			// reports an index on a nil value instead of the raw exception message.
			System.String ret = obj.ipv4Address;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// Example: reading ipv4Address when position 1 holds nil gives "attempt to index
			// ipv4Address on a nil value", while any other failure keeps e.Message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ipv4Address on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ipv4AddFamily(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			System.Net.Sockets.AddressFamily ret = obj.ipv4AddFamily;
			// AddressFamily is an enum and goes out through the generic ToLua.Push rather than
			// lua_pushinteger.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ipv4AddFamily on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ipv6Address(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			System.String ret = obj.ipv6Address;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ipv6Address on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ipv6AddFamily(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			System.Net.Sockets.AddressFamily ret = obj.ipv6AddFamily;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ipv6AddFamily on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get__hostFailWindow(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			FairyGUI.BaseWindow ret = obj._hostFailWindow;
			// The window is pushed as an object reference, so Lua sees the same BaseWindow the
			// client holds.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _hostFailWindow on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get__hostFailIsOn(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			System.Boolean ret = obj._hostFailIsOn;
			// Pushed as a real Lua boolean, unlike the number returned by IsConnected.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _hostFailIsOn on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_realAddress(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			System.String ret = obj.realAddress;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index realAddress on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_realAddFamily(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			System.Net.Sockets.AddressFamily ret = obj.realAddFamily;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index realAddFamily on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_uuid(System.IntPtr L)
	{
		try
		{
			// uuid is a static field, and this getter reads it directly without calling the
			// getUuid method.
			LuaInterface.LuaDLL.lua_pushinteger(L, NetClient2.uuid);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_firstConnect(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			System.Boolean ret = obj.firstConnect;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index firstConnect on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_serverList(System.IntPtr L)
	{
		try
		{
			// serverList is static and is pushed as a string.
			LuaInterface.LuaDLL.lua_pushstring(L, NetClient2.serverList);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IPType(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			// IPType is an instance field, read here without calling getIPType.
			System.String ret = obj.IPType;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IPType on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_readyConnect(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			System.Boolean ret = obj.readyConnect;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index readyConnect on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_oriAddress(System.IntPtr L)
	{
		try
		{
			// oriAddress is static, so nothing is read from position 1.
			LuaInterface.LuaDLL.lua_pushstring(L, NetClient2.oriAddress);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_onRecMsg(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			NetClient2.OnRevMsg ret = obj.onRecMsg;
			// Pushes the delegate currently stored, which is whatever the last setter call left
			// there, including a delegate built from a Lua function.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onRecMsg on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Static setter: the new value is at position 2, and position 1, the table being assigned
	/// into, is not read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_serverAddress(System.IntPtr L)
	{
		try
		{
			// CheckString raises a Lua error for a non-string value before the assignment, so on
			// failure the field keeps its old value.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);

			NetClient2.serverAddress = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_port(System.IntPtr L)
	{
		try
		{
			// Truncated like the other numeric parameters, so 443.5 is stored as 443.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);

			NetClient2.port = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_instance(System.IntPtr L)
	{
		try
		{
			// CheckObject accepts only a NetClient2 at position 2, so a script cannot store
			// another type in instance.
			NetClient2 arg0 = (NetClient2)LuaInterface.ToLua.CheckObject(L, 2, typeof(NetClient2));

			NetClient2.instance = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ipv4Address(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			// If the object is nil, the catch reports a nil index even when the value at position
			// 2 was also wrong, because o is checked first.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.ipv4Address = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ipv4Address on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ipv4AddFamily(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			// Enum values arrive as objects and must already be AddressFamily values, since
			// CheckObject rejects other types.
			System.Net.Sockets.AddressFamily arg0 = (System.Net.Sockets.AddressFamily)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Net.Sockets.AddressFamily));
			obj.ipv4AddFamily = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ipv4AddFamily on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ipv6Address(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.ipv6Address = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ipv6Address on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ipv6AddFamily(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			System.Net.Sockets.AddressFamily arg0 = (System.Net.Sockets.AddressFamily)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Net.Sockets.AddressFamily));
			obj.ipv6AddFamily = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ipv6AddFamily on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set__hostFailWindow(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			// CheckObject requires a FairyGUI.BaseWindow at position 2.
			FairyGUI.BaseWindow arg0 = (FairyGUI.BaseWindow)LuaInterface.ToLua.CheckObject(L, 2, typeof(FairyGUI.BaseWindow));
			obj._hostFailWindow = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _hostFailWindow on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set__hostFailIsOn(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			// luaL_checkboolean requires a boolean at position 2 and raises a Lua error otherwise.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj._hostFailIsOn = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _hostFailIsOn on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_realAddress(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.realAddress = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index realAddress on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_realAddFamily(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			System.Net.Sockets.AddressFamily arg0 = (System.Net.Sockets.AddressFamily)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Net.Sockets.AddressFamily));
			obj.realAddFamily = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index realAddFamily on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_uuid(System.IntPtr L)
	{
		try
		{
			// uuid is static, so assigning it does not touch any object at position 1.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);

			NetClient2.uuid = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_firstConnect(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.firstConnect = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index firstConnect on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_serverList(System.IntPtr L)
	{
		try
		{
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);

			NetClient2.serverList = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_IPType(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.IPType = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IPType on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_readyConnect(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.readyConnect = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index readyConnect on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_oriAddress(System.IntPtr L)
	{
		try
		{
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);

			NetClient2.oriAddress = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Accepts either a Lua function or an existing OnRevMsg delegate as the new onRecMsg value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_onRecMsg(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			NetClient2 obj = (NetClient2)o;
			NetClient2.OnRevMsg arg0 = null;
			// lua_type decides the path: a raw Lua function needs wrapping, and anything else must
			// already be a delegate object.
			LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 2);
			
			if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 // For example, a delegate made earlier by NetClient2.OnRevMsg(f) arrives here as
				 // a C# object and is cast directly.
				 arg0 = (NetClient2.OnRevMsg)LuaInterface.ToLua.CheckObject(L, 2, typeof(NetClient2.OnRevMsg));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// DelegateFactory builds an OnRevMsg delegate that calls the Lua function when it
				// is invoked.
				arg0 = DelegateFactory.CreateDelegate(typeof(NetClient2.OnRevMsg), func) as NetClient2.OnRevMsg;
			}
			// Plain assignment replaces any earlier handler rather than combining with it.
			obj.onRecMsg = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onRecMsg on a nil value" : e.Message);
		}
	}
	
	
	
	/// <summary>
	/// Delegate constructor exposed to Lua. It lets a script build an OnRevMsg from a Lua function
	/// once and assign it later.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int NetClient2_OnRevMsg(System.IntPtr L)
	{
		try
		{
			// CheckLuaFunction requires a Lua function at position 1, and other values raise a Lua
			// error.
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			System.Delegate o = DelegateFactory.CreateDelegate(typeof(NetClient2.OnRevMsg), arg0);
			// The delegate is pushed as a single C# object, which the non-function branch of
			// set_onRecMsg accepts.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

}

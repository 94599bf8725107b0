/// <summary>
/// Exposes the static members of AndroidCall to Lua through tolua. Register opens a class table,
/// binds each Lua name to one static callback below, then closes it, so it must run once against a
/// LuaState before any script uses AndroidCall. Each callback gets the raw Lua state pointer, reads
/// its arguments from the Lua stack by position, calls the matching AndroidCall member, and returns
/// how many values it pushed back. All callbacks except Lua_ToString catch managed exceptions and
/// turn them into Lua errors, so a failure in AndroidCall shows up as an error in the calling
/// script. The five RegVar entries pair a getter and setter over AndroidCall's static fields, so
/// Lua and C# read and write the same values.
/// </summary>
public class AndroidCallWrap
{    
	public static void Register(LuaInterface.LuaState L)
    {
		// Registers AndroidCall with object as its base type. Every RegFunction and RegVar up to
		// EndClass attaches to this class table, so EndClass must come after the last
		// registration.
		L.BeginClass(typeof(AndroidCall), typeof(object));
		// The string given to RegFunction is the name Lua scripts call, and it need not match the
		// C# method name.
		L.RegFunction("CallAndroid", new LuaInterface.LuaCSFunction(CallAndroid));
		L.RegFunction("callWechatpay", new LuaInterface.LuaCSFunction(callWechatpay));
		L.RegFunction("BeginVoice", new LuaInterface.LuaCSFunction(BeginVoice));
		L.RegFunction("ShareImg", new LuaInterface.LuaCSFunction(ShareImg));
		L.RegFunction("callWechatLogin", new LuaInterface.LuaCSFunction(callWechatLogin));
		L.RegFunction("copyAndroidFile", new LuaInterface.LuaCSFunction(copyAndroidFile));
		L.RegFunction("Shake", new LuaInterface.LuaCSFunction(Shake));
		L.RegFunction("GeTuiBindAlias", new LuaInterface.LuaCSFunction(GeTuiBindAlias));
		L.RegFunction("sortChannelID", new LuaInterface.LuaCSFunction(sortChannelID));
		L.RegFunction("GetChannelId", new LuaInterface.LuaCSFunction(GetChannelId));
		L.RegFunction("InitWX", new LuaInterface.LuaCSFunction(InitWX));
		L.RegFunction("WXLogin", new LuaInterface.LuaCSFunction(WXLogin));
		L.RegFunction("init", new LuaInterface.LuaCSFunction(init));
		L.RegFunction("AndroidCallLua", new LuaInterface.LuaCSFunction(AndroidCallLua));
		L.RegFunction("LoginBySDK", new LuaInterface.LuaCSFunction(LoginBySDK));
		L.RegFunction("LoginOutSDK", new LuaInterface.LuaCSFunction(LoginOutSDK));
		L.RegFunction("ExitBySDK", new LuaInterface.LuaCSFunction(ExitBySDK));
		L.RegFunction("SetLoginListenerBySDK", new LuaInterface.LuaCSFunction(SetLoginListenerBySDK));
		L.RegFunction("ChargeBySDK", new LuaInterface.LuaCSFunction(ChargeBySDK));
		L.RegFunction("PayBySDK", new LuaInterface.LuaCSFunction(PayBySDK));
		L.RegFunction("SetRoleDataBySDK", new LuaInterface.LuaCSFunction(SetRoleDataBySDK));
		// The Lua name New maps to _CreateAndroidCall, so scripts construct an instance with
		// AndroidCall.New().
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateAndroidCall));
		// __tostring is a Lua metamethod, so tostring() on an AndroidCall value in Lua is routed
		// to Lua_ToString.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// Each RegVar pairs a getter and a setter callback: a Lua read of AndroidCall.myClass
		// calls the first, and an assignment calls the second.
		L.RegVar("myClass", new LuaInterface.LuaCSFunction(get_myClass), new LuaInterface.LuaCSFunction(set_myClass));
		L.RegVar("currentActivity", new LuaInterface.LuaCSFunction(get_currentActivity), new LuaInterface.LuaCSFunction(set_currentActivity));
		L.RegVar("channelID", new LuaInterface.LuaCSFunction(get_channelID), new LuaInterface.LuaCSFunction(set_channelID));
		L.RegVar("WechatAppId", new LuaInterface.LuaCSFunction(get_WechatAppId), new LuaInterface.LuaCSFunction(set_WechatAppId));
		L.RegVar("WechatSecret", new LuaInterface.LuaCSFunction(get_WechatSecret), new LuaInterface.LuaCSFunction(set_WechatSecret));
		L.EndClass();
	}
	
	/// <summary>
	/// MonoPInvokeCallback marks the static method as callable from native code, which
	/// ahead-of-time compiled Unity builds need before it can be handed to the Lua runtime as a
	/// function pointer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateAndroidCall(System.IntPtr L)
	{
		try
        {
            // lua_gettop gives the number of arguments on the stack, and only a call with none
            // constructs. For example, AndroidCall.New() has count 0 and yields one pushed object,
            // while AndroidCall.New(1) raises the ctor error.
            int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				AndroidCall obj = new AndroidCall();
				LuaInterface.ToLua.PushObject(L, obj);
				// Returning 1 tells Lua that one value, the new object, was pushed as the result.
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: AndroidCall.New");
			}
		}
		catch (System.Exception e)
        {
			// toluaL_exception converts the managed exception into a Lua error, so the script sees
			// the failure and it does not cross back into native code as a managed exception.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CallAndroid(System.IntPtr L)
	{
		try
        {
			// CheckArgsCount rejects any call that does not pass exactly four values, before any
			// argument is converted.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			// The four slots are read in Lua argument order, so they map one to one onto
			// CallAndroid's parameters.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			System.String arg2 = LuaInterface.ToLua.CheckString(L, 3);
			System.String arg3 = LuaInterface.ToLua.CheckString(L, 4);
			AndroidCall.CallAndroid(arg0, arg1, arg2, arg3);
			// Nothing is pushed, so the function returns 0 and the Lua caller gets no results.
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int callWechatpay(System.IntPtr L)
	{
		try
        {
            // The overload is chosen by argument count. Zero arguments call the parameterless
            // callWechatpay, a single string calls the one-argument form, and anything else, such
            // as two values or one number, raises the error below.
            int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				AndroidCall.callWechatpay();
				return 0;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.String)))
			{
				// CheckTypes has already matched slot 1 against string, so ToString reads it
				// without a second check.
				System.String arg0 = LuaInterface.ToLua.ToString(L, 1);
				AndroidCall.callWechatpay(arg0);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: AndroidCall.callWechatpay");
			}
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int BeginVoice(System.IntPtr L)
	{
		try
        {
			// Zero-argument bindings still call CheckArgsCount(L, 0), so an extra value passed
			// from Lua raises an error and is not silently ignored.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			AndroidCall.BeginVoice();
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ShareImg(System.IntPtr L)
	{
		try
        {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// luaL_checknumber returns a double, and the cast truncates it toward zero. A Lua
			// value of 2.9 reaches ShareImg as 2, and -1.5 reaches it as -1.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			AndroidCall.ShareImg(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int callWechatLogin(System.IntPtr L)
	{
		try
        {
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			AndroidCall.callWechatLogin();
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int copyAndroidFile(System.IntPtr L)
	{
		try
        {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			AndroidCall.copyAndroidFile(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Shake(System.IntPtr L)
	{
		try
        {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Same truncation as ShareImg: Shake(3.7) passes 3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			AndroidCall.Shake(arg0);
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GeTuiBindAlias(System.IntPtr L)
	{
		try
        {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			AndroidCall.GeTuiBindAlias(arg0);
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int sortChannelID(System.IntPtr L)
	{
		try
        {
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// sortChannelID's string result is pushed with lua_pushstring, and returning 1 hands
			// it back to Lua.
			System.String o = AndroidCall.sortChannelID();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetChannelId(System.IntPtr L)
	{
		try
        {
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// Unlike sortChannelID, this binding pushes nothing and returns 0, so a Lua caller
			// receives no value from GetChannelId.
			AndroidCall.GetChannelId();
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitWX(System.IntPtr L)
	{
		try
        {
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			AndroidCall.InitWX();
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int WXLogin(System.IntPtr L)
	{
		try
        {
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			AndroidCall.WXLogin();
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int init(System.IntPtr L)
	{
		try
        {
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			AndroidCall.init();
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AndroidCallLua(System.IntPtr L)
	{
		try
        {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The Lua number arrives as a double and is truncated to int before it reaches
			// AndroidCallLua.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			AndroidCall.AndroidCallLua(arg0);
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LoginBySDK(System.IntPtr L)
	{
		try
        {
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			AndroidCall.LoginBySDK();
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LoginOutSDK(System.IntPtr L)
	{
		try
        {
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			AndroidCall.LoginOutSDK();
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ExitBySDK(System.IntPtr L)
	{
		try
        {
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			AndroidCall.ExitBySDK();
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetLoginListenerBySDK(System.IntPtr L)
	{
		try
        {
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			AndroidCall.SetLoginListenerBySDK();
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ChargeBySDK(System.IntPtr L)
	{
		try
        {
			// Two numbers are truncated to int from slots 1 and 2, then two strings come from
			// slots 3 and 4. For example, (10.5, 3, "a", "b") calls ChargeBySDK with 10 and 3.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.String arg2 = LuaInterface.ToLua.CheckString(L, 3);
			System.String arg3 = LuaInterface.ToLua.CheckString(L, 4);
			AndroidCall.ChargeBySDK(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PayBySDK(System.IntPtr L)
	{
		try
        {
			// Same argument layout and truncation as ChargeBySDK; only the AndroidCall target
			// differs.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.String arg2 = LuaInterface.ToLua.CheckString(L, 3);
			System.String arg3 = LuaInterface.ToLua.CheckString(L, 4);
			AndroidCall.PayBySDK(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetRoleDataBySDK(System.IntPtr L)
	{
		try
        {
			// Exactly two values are required, passed in order as the two string parameters.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			AndroidCall.SetRoleDataBySDK(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
    { 
		// Lua_ToString has no try block. It reads slot 1, pushes obj.ToString(), or nil when slot
		// 1 holds no object, and returns one value in both cases.
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		
        if (obj != null)
        {
            LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString() );
        }
        else
        {
            LuaInterface.LuaDLL.lua_pushnil(L);
        }
        return 1;        
    }
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_myClass(System.IntPtr L)
	{
        try
        {			
			// Static getters ignore any stack arguments and push the current value of the static
			// field as a Lua object.
			LuaInterface.ToLua.PushObject(L, AndroidCall.myClass);
			return 1;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_currentActivity(System.IntPtr L)
	{
        try
        {			
			// Reads AndroidCall.currentActivity at the moment of access, so Lua sees whatever a
			// setter or C# code last stored there.
			LuaInterface.ToLua.PushObject(L, AndroidCall.currentActivity);
			return 1;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_channelID(System.IntPtr L)
	{
        try
        {			
			// String fields are pushed with lua_pushstring, so Lua receives a Lua string value.
			LuaInterface.LuaDLL.lua_pushstring(L, AndroidCall.channelID);
			return 1;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_WechatAppId(System.IntPtr L)
	{
        try
        {			
			// Same string-push pattern as channelID, over the WechatAppId field.
			LuaInterface.LuaDLL.lua_pushstring(L, AndroidCall.WechatAppId);
			return 1;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_WechatSecret(System.IntPtr L)
	{
        try
        {			
			// Same string-push pattern, over the WechatSecret field.
			LuaInterface.LuaDLL.lua_pushstring(L, AndroidCall.WechatSecret);
			return 1;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_myClass(System.IntPtr L)
	{
		try
        {
			// Setters take the new value from slot 2 and leave slot 1 unread. CheckObject raises a
			// Lua error unless the value is an AndroidJavaClass, so the cast runs only on a
			// matching object and myClass keeps its old value on a bad assignment.
			UnityEngine.AndroidJavaClass arg0 = (UnityEngine.AndroidJavaClass)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.AndroidJavaClass));
			AndroidCall.myClass = arg0;
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_currentActivity(System.IntPtr L)
	{
		try
        {
			// Same pattern as set_myClass, with AndroidJavaObject as the required type for
			// currentActivity.
			UnityEngine.AndroidJavaObject arg0 = (UnityEngine.AndroidJavaObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.AndroidJavaObject));
			AndroidCall.currentActivity = arg0;
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_channelID(System.IntPtr L)
	{
		try
        {
			// The value from slot 2 is stored directly into the shared static field, so every
			// later get_channelID returns it.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			AndroidCall.channelID = arg0;
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_WechatAppId(System.IntPtr L)
	{
		try
        {
			// Same as set_channelID: replaces AndroidCall.WechatAppId for all later readers.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			AndroidCall.WechatAppId = arg0;
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_WechatSecret(System.IntPtr L)
	{
		try
        {
			// Same as set_channelID: replaces AndroidCall.WechatSecret for all later readers.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			AndroidCall.WechatSecret = arg0;
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
}

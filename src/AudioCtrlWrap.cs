/// <summary>
/// Binds AudioCtrl instances to Lua. Register lists five instance methods, a read-only static
/// Instance and three read-write fields, and each callback unpacks the Lua stack and forwards the
/// call to AudioCtrl. Methods receive the object itself in slot 1, so a script writes
/// AudioCtrl.Instance:Play(...), and the argument counts checked below include that receiver. Play
/// and PlayOneShotSound choose an overload by argument count and types. The field accessors turn a
/// nil receiver into a readable Lua error message.
/// </summary>
public class AudioCtrlWrap
{    
	public static void Register(LuaInterface.LuaState L)
    {
		L.BeginClass(typeof(AudioCtrl), typeof(object));
		L.RegFunction("SetAttachTo", new LuaInterface.LuaCSFunction(SetAttachTo));
		L.RegFunction("PlayOneShotSound", new LuaInterface.LuaCSFunction(PlayOneShotSound));
		L.RegFunction("Play", new LuaInterface.LuaCSFunction(Play));
		L.RegFunction("Stop", new LuaInterface.LuaCSFunction(Stop));
		L.RegFunction("UpdateSoundVolume", new LuaInterface.LuaCSFunction(UpdateSoundVolume));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// Instance is registered with a null setter, so Lua can read it but has no callback
		// through which to assign it.
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(get_Instance), null);
		L.RegVar("volumeScale", new LuaInterface.LuaCSFunction(get_volumeScale), new LuaInterface.LuaCSFunction(set_volumeScale));
		L.RegVar("soundFlag", new LuaInterface.LuaCSFunction(get_soundFlag), new LuaInterface.LuaCSFunction(set_soundFlag));
		L.RegVar("musicFlag", new LuaInterface.LuaCSFunction(get_musicFlag), new LuaInterface.LuaCSFunction(set_musicFlag));
		L.EndClass();
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetAttachTo(System.IntPtr L)
	{
		try
        {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Slot 1 is the receiver from colon-call syntax. CheckObject raises a Lua error unless
			// it is an AudioCtrl, and CheckUnityObject does the same for the GameObject in slot 2.
			AudioCtrl obj = (AudioCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioCtrl));
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.SetAttachTo(arg0);
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayOneShotSound(System.IntPtr L)
	{
		try
        {
            // The count includes the receiver. Two values select PlayOneShotSound(string), and
            // three values with a number in slot 3 select PlayOneShotSound(string, float); for
            // example, ctrl:PlayOneShotSound("hit", 0.5) has count 3.
            int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(AudioCtrl), typeof(string)))
			{
				AudioCtrl obj = (AudioCtrl)LuaInterface.ToLua.ToObject(L, 1);
				System.String arg0 = LuaInterface.ToLua.ToString(L, 2);
				obj.PlayOneShotSound(arg0);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(AudioCtrl), typeof(string), typeof(float)))
			{
				AudioCtrl obj = (AudioCtrl)LuaInterface.ToLua.ToObject(L, 1);
				System.String arg0 = LuaInterface.ToLua.ToString(L, 2);
				// lua_tonumber yields a double, which is narrowed to float for the call.
				float arg1 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				obj.PlayOneShotSound(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: AudioCtrl.PlayOneShotSound");
			}
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Play(System.IntPtr L)
	{
		try
        {
            // Three overloads are chosen by count, with the receiver counted: 3 for (AudioType,
            // string), 4 adds a bool, and 5 adds a bool and a float. For example,
            // ctrl:Play(AudioType.Music, "bgm", true) has count 4 and takes the middle branch.
            int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(AudioCtrl), typeof(AudioType), typeof(string)))
			{
				AudioCtrl obj = (AudioCtrl)LuaInterface.ToLua.ToObject(L, 1);
				// The AudioType in slot 2 was pushed as an enum object by AudioTypeWrap, so
				// ToObject unboxes it here.
				AudioType arg0 = (AudioType)LuaInterface.ToLua.ToObject(L, 2);
				System.String arg1 = LuaInterface.ToLua.ToString(L, 3);
				obj.Play(arg0, arg1);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(AudioCtrl), typeof(AudioType), typeof(string), typeof(bool)))
			{
				AudioCtrl obj = (AudioCtrl)LuaInterface.ToLua.ToObject(L, 1);
				AudioType arg0 = (AudioType)LuaInterface.ToLua.ToObject(L, 2);
				System.String arg1 = LuaInterface.ToLua.ToString(L, 3);
				bool arg2 = LuaInterface.LuaDLL.lua_toboolean(L, 4);
				obj.Play(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(AudioCtrl), typeof(AudioType), typeof(string), typeof(bool), typeof(float)))
			{
				AudioCtrl obj = (AudioCtrl)LuaInterface.ToLua.ToObject(L, 1);
				AudioType arg0 = (AudioType)LuaInterface.ToLua.ToObject(L, 2);
				System.String arg1 = LuaInterface.ToLua.ToString(L, 3);
				bool arg2 = LuaInterface.LuaDLL.lua_toboolean(L, 4);
				float arg3 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 5);
				obj.Play(arg0, arg1, arg2, arg3);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: AudioCtrl.Play");
			}
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Stop(System.IntPtr L)
	{
		try
        {
			// Stop needs exactly the receiver and one string.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			AudioCtrl obj = (AudioCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioCtrl));
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.Stop(arg0);
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UpdateSoundVolume(System.IntPtr L)
	{
		try
        {
			// A count of 1 is the receiver alone; UpdateSoundVolume takes no Lua arguments beyond
			// it.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AudioCtrl obj = (AudioCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(AudioCtrl));
			obj.UpdateSoundVolume();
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
	static int get_Instance(System.IntPtr L)
	{
        try
        {			
			LuaInterface.ToLua.PushObject(L, AudioCtrl.Instance);
			return 1;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_volumeScale(System.IntPtr L)
	{
        // o is declared outside the try so the catch can tell whether slot 1 held no object. In
        // that case the cast gives null, reading volumeScale throws, and the error becomes
        // "attempt to index volumeScale on a nil value" instead of the exception text.
        object o = null;
        try
        {			
			o = LuaInterface.ToLua.ToObject(L, 1);
			AudioCtrl obj = (AudioCtrl)o;
			float ret = obj.volumeScale;
			// The float field is widened to a Lua number when pushed.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index volumeScale on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_soundFlag(System.IntPtr L)
	{
        object o = null;
        try
        {			
			o = LuaInterface.ToLua.ToObject(L, 1);
			AudioCtrl obj = (AudioCtrl)o;
			bool ret = obj.soundFlag;
			// The bool is pushed as a Lua boolean; a nil receiver follows the same error path as
			// get_volumeScale.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index soundFlag on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_musicFlag(System.IntPtr L)
	{
        object o = null;
        try
        {			
			o = LuaInterface.ToLua.ToObject(L, 1);
			AudioCtrl obj = (AudioCtrl)o;
			bool ret = obj.musicFlag;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index musicFlag on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_volumeScale(System.IntPtr L)
	{
        object o = null;
        try
        {
			o = LuaInterface.ToLua.ToObject(L, 1);
			AudioCtrl obj = (AudioCtrl)o;			
			// luaL_checknumber runs before the assignment, so a non-numeric value fails before
			// volumeScale changes. A nil receiver fails on the assignment itself and gets the
			// nil-value message.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.volumeScale = arg0;
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index volumeScale on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_soundFlag(System.IntPtr L)
	{
        object o = null;
        try
        {
			o = LuaInterface.ToLua.ToObject(L, 1);
			AudioCtrl obj = (AudioCtrl)o;			
			// luaL_checkboolean requires a boolean in slot 2 before soundFlag is written.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.soundFlag = arg0;
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index soundFlag on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_musicFlag(System.IntPtr L)
	{
        object o = null;
        try
        {
			o = LuaInterface.ToLua.ToObject(L, 1);
			AudioCtrl obj = (AudioCtrl)o;			
			// Same as set_soundFlag, writing musicFlag.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.musicFlag = arg0;
			return 0;
		}
		catch (System.Exception e)
        {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index musicFlag on a nil value" : e.Message);
		}
	}
}

/*
 * Exposes all 22 public static methods of BattleMsgForLua to Lua under the same names, plus a New
 * constructor and a __tostring metamethod. Register must run on a LuaState before scripts can call
 * any of them. Each method adapter reads its arguments from the Lua stack by position, calls the
 * matching C# method, pushes any return value and returns the number of results it pushed.
 * Exceptions raised inside the adapters' try blocks become Lua errors through toluaL_exception
 * instead of crossing into native code.
 */
using System;
using LuaInterface;

public class BattleMsgForLuaWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass opens the Lua class table for BattleMsgForLua with System.Object as its base.
		// Every RegFunction before EndClass binds a Lua name to one of the static adapters below.
		L.BeginClass(typeof(BattleMsgForLua), typeof(System.Object), null);
		L.RegFunction("NotAllEquip", new LuaCSFunction(NotAllEquip));
		L.RegFunction("throwRod", new LuaCSFunction(throwRod));
		L.RegFunction("throwRodCallback", new LuaCSFunction(throwRodCallback));
		L.RegFunction("hookFish", new LuaCSFunction(hookFish));
		L.RegFunction("hookFishCallback", new LuaCSFunction(hookFishCallback));
		L.RegFunction("getFloatShowId", new LuaCSFunction(getFloatShowId));
		L.RegFunction("getFishModel", new LuaCSFunction(getFishModel));
		L.RegFunction("getFishType", new LuaCSFunction(getFishType));
		L.RegFunction("getFishArea1", new LuaCSFunction(getFishArea1));
		L.RegFunction("getFishArea2", new LuaCSFunction(getFishArea2));
		L.RegFunction("getFishRodRob", new LuaCSFunction(getFishRodRob));
		L.RegFunction("getFishName", new LuaCSFunction(getFishName));
		L.RegFunction("getFishingTips", new LuaCSFunction(getFishingTips));
		L.RegFunction("DoShowLuaUI", new LuaCSFunction(DoShowLuaUI));
		L.RegFunction("initBtnEvent", new LuaCSFunction(initBtnEvent));
		L.RegFunction("SetBtnState", new LuaCSFunction(SetBtnState));
		L.RegFunction("showBattleResult", new LuaCSFunction(showBattleResult));
		L.RegFunction("showBattleStart", new LuaCSFunction(showBattleStart));
		L.RegFunction("getSoundRes", new LuaCSFunction(getSoundRes));
		L.RegFunction("playSplash", new LuaCSFunction(playSplash));
		L.RegFunction("startShowFloat", new LuaCSFunction(startShowFloat));
		L.RegFunction("initFightScene", new LuaCSFunction(initFightScene));
		// New builds an instance even though every bridged member is static. __tostring lets Lua's
		// tostring print such an instance through ToString.
		L.RegFunction("New", new LuaCSFunction(_CreateBattleMsgForLua));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the adapter as a function that native Lua code calls back, which
	/// ahead-of-time compiled builds need in order to give it a native entry point.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateBattleMsgForLua(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments on the stack. New accepts only a call with
			// none; any argument leads to a Lua error through luaL_throw.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				BattleMsgForLua obj = new BattleMsgForLua();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: BattleMsgForLua.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int NotAllEquip(IntPtr L)
	{
		try
		{
			// CheckArgsCount rejects a call whose argument count differs from the expected one.
			// The boolean is then pushed, and 1 is returned as the count of Lua results.
			ToLua.CheckArgsCount(L, 0);
			bool result = BattleMsgForLua.NotAllEquip();
			LuaDLL.lua_pushboolean(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int throwRod(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			bool isForce = LuaDLL.luaL_checkboolean(L, 1);
			BattleMsgForLua.throwRod(isForce);
			// Returning 0 tells Lua that the call produced no results.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int throwRodCallback(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 6);
			// Lua numbers arrive as doubles and the int cast truncates toward zero, so 2.9 becomes
			// 2 and -1.5 becomes -1. luaL_checknumber raises a Lua error for an argument that is
			// not a number.
			int result = (int)LuaDLL.luaL_checknumber(L, 1);
			int fishtype = (int)LuaDLL.luaL_checknumber(L, 2);
			int fishbaitrob = (int)LuaDLL.luaL_checknumber(L, 3);
			// forceScale alone keeps its fraction, as a float. The six arguments must come in this
			// order, matching the C# parameter list.
			float forceScale = (float)LuaDLL.luaL_checknumber(L, 4);
			int energy = (int)LuaDLL.luaL_checknumber(L, 5);
			int calldisplaytemplateid = (int)LuaDLL.luaL_checknumber(L, 6);
			BattleMsgForLua.throwRodCallback(result, fishtype, fishbaitrob, forceScale, energy, calldisplaytemplateid);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int hookFish(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			bool isForce = LuaDLL.luaL_checkboolean(L, 1);
			BattleMsgForLua.hookFish(isForce);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int hookFishCallback(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			int result = (int)LuaDLL.luaL_checknumber(L, 1);
			int fishbaitrob = (int)LuaDLL.luaL_checknumber(L, 2);
			int energy = (int)LuaDLL.luaL_checknumber(L, 3);
			BattleMsgForLua.hookFishCallback(result, fishbaitrob, energy);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getFloatShowId(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int fishType = (int)LuaDLL.luaL_checknumber(L, 1);
			int floatId = BattleMsgForLua.getFloatShowId(fishType);
			// The id is pushed as a Lua integer, the call's single result.
			LuaDLL.lua_pushinteger(L, floatId);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getFishModel(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int fishType = (int)LuaDLL.luaL_checknumber(L, 1);
			string text = BattleMsgForLua.getFishModel(fishType);
			LuaDLL.lua_pushstring(L, text);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getFishType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int fishType = (int)LuaDLL.luaL_checknumber(L, 1);
			string text = BattleMsgForLua.getFishType(fishType);
			LuaDLL.lua_pushstring(L, text);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getFishArea1(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int fishType = (int)LuaDLL.luaL_checknumber(L, 1);
			string text = BattleMsgForLua.getFishArea1(fishType);
			LuaDLL.lua_pushstring(L, text);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getFishArea2(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int fishType = (int)LuaDLL.luaL_checknumber(L, 1);
			string text = BattleMsgForLua.getFishArea2(fishType);
			LuaDLL.lua_pushstring(L, text);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getFishRodRob(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int fishType = (int)LuaDLL.luaL_checknumber(L, 1);
			string text = BattleMsgForLua.getFishRodRob(fishType);
			LuaDLL.lua_pushstring(L, text);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getFishName(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int fishType = (int)LuaDLL.luaL_checknumber(L, 1);
			string text = BattleMsgForLua.getFishName(fishType);
			LuaDLL.lua_pushstring(L, text);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getFishingTips(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			int fishType = (int)LuaDLL.luaL_checknumber(L, 1);
			int energy = (int)LuaDLL.luaL_checknumber(L, 2);
			int baitrob = (int)LuaDLL.luaL_checknumber(L, 3);
			// The fourth argument is read as a boolean; the first three are numbers truncated to
			// int, as in throwRodCallback.
			bool isCatch = LuaDLL.luaL_checkboolean(L, 4);
			string text = BattleMsgForLua.getFishingTips(fishType, energy, baitrob, isCatch);
			LuaDLL.lua_pushstring(L, text);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DoShowLuaUI(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			BattleMsgForLua.DoShowLuaUI();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int initBtnEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			LuaCSFunction mainFunc = null;
			// Each of the first three arguments may be a Lua function, which DelegateFactory wraps
			// as a LuaCSFunction. Any other value goes to CheckObject, which checks it against
			// LuaCSFunction and casts it.
			LuaTypes mainType = LuaDLL.lua_type(L, 1);

			if (mainType != LuaTypes.LUA_TFUNCTION)
			{
				mainFunc = (LuaCSFunction)ToLua.CheckObject(L, 1, typeof(LuaCSFunction));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 1);
				mainFunc = DelegateFactory.CreateDelegate(typeof(LuaCSFunction), func) as LuaCSFunction;
			}

			LuaCSFunction throwFunc = null;
			LuaTypes throwType = LuaDLL.lua_type(L, 2);

			if (throwType != LuaTypes.LUA_TFUNCTION)
			{
				throwFunc = (LuaCSFunction)ToLua.CheckObject(L, 2, typeof(LuaCSFunction));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				throwFunc = DelegateFactory.CreateDelegate(typeof(LuaCSFunction), func) as LuaCSFunction;
			}

			LuaCSFunction hookFunc = null;
			LuaTypes hookType = LuaDLL.lua_type(L, 3);

			if (hookType != LuaTypes.LUA_TFUNCTION)
			{
				hookFunc = (LuaCSFunction)ToLua.CheckObject(L, 3, typeof(LuaCSFunction));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				hookFunc = DelegateFactory.CreateDelegate(typeof(LuaCSFunction), func) as LuaCSFunction;
			}

			// The fourth argument must be the UIBattle object whose Main, Throw and Hook buttons
			// receive the three handlers.
			UIBattle ui = (UIBattle)ToLua.CheckObject(L, 4, typeof(UIBattle));
			BattleMsgForLua.initBtnEvent(mainFunc, throwFunc, hookFunc, ui);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetBtnState(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The state is truncated to int here; SetBtnState then treats every value of 16 and
			// above as status 1.
			int state = (int)LuaDLL.luaL_checknumber(L, 1);
			BattleMsgForLua.SetBtnState(state);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int showBattleResult(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			bool isSuccess = LuaDLL.luaL_checkboolean(L, 1);
			// CheckString requires argument 2 to be a string. isSuccess comes first and fishType
			// last.
			string msg = ToLua.CheckString(L, 2);
			int fishType = (int)LuaDLL.luaL_checknumber(L, 3);
			BattleMsgForLua.showBattleResult(isSuccess, msg, fishType);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int showBattleStart(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			BattleMsgForLua.showBattleStart();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getSoundRes(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int baitType = (int)LuaDLL.luaL_checknumber(L, 1);
			string sound = BattleMsgForLua.getSoundRes(baitType);
			LuaDLL.lua_pushstring(L, sound);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int playSplash(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			BattleMsgForLua.playSplash();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int startShowFloat(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// startShowFloat captures fishType, so the float id is worked out later, when the
			// flash calls back.
			int fishType = (int)LuaDLL.luaL_checknumber(L, 1);
			BattleMsgForLua.startShowFloat(fishType);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int initFightScene(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			BattleMsgForLua.initFightScene();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// __tostring has no try block. It pushes the object's ToString text, or nil when argument
		// 1 holds no object.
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

/// <summary>
/// Exposes IAPProductType to Lua as an enum table. Each of the three members is a read-only field
/// whose getter pushes that enum value, and IntToEnum turns a number into the enum. Every callback
/// returns 1, the count of values it left on the Lua stack. IntToEnum truncates the number and
/// casts it as it is, so 1.7 gives NonConsumable, and a missing argument reads as 0, Consumable.
/// </summary>
public class Nortavik_IAP_IAPProductTypeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(Nortavik.IAP.IAPProductType));
		L.RegVar("Consumable", new LuaInterface.LuaCSFunction(get_Consumable), null);
		L.RegVar("NonConsumable", new LuaInterface.LuaCSFunction(get_NonConsumable), null);
		L.RegVar("Subscription", new LuaInterface.LuaCSFunction(get_Subscription), null);
		L.RegFunction("IntToEnum", new LuaInterface.LuaCSFunction(IntToEnum));
		L.EndEnum();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Consumable(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, Nortavik.IAP.IAPProductType.Consumable);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NonConsumable(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, Nortavik.IAP.IAPProductType.NonConsumable);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Subscription(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, Nortavik.IAP.IAPProductType.Subscription);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		Nortavik.IAP.IAPProductType o = (Nortavik.IAP.IAPProductType)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}

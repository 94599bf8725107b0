/// <summary>
/// Exposes Nortavik.IAP.IAPProductSetting to Lua as a class with object as its base. It offers a
/// two-argument constructor and read/write access to six instance fields. Each getter reads the
/// setting object at stack index 1 and pushes one field. Each setter also reads a value from index
/// 2 and assigns it. String fields go through lua_pushstring and CheckString. The enum field
/// productType goes through ToLua.Push and CheckObject with IAPProductType. The button field
/// buyButton goes through PushObject and CheckObject with GButton. Any exception becomes a Lua
/// error whose message names the field when the object was nil.
/// </summary>
public class Nortavik_IAP_IAPProductSettingWrap
{
	public Nortavik_IAP_IAPProductSettingWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Nortavik.IAP.IAPProductSetting), typeof(object), null);
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateNortavik_IAP_IAPProductSetting));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("productType", new LuaInterface.LuaCSFunction(get_productType), new LuaInterface.LuaCSFunction(set_productType));
		L.RegVar("productId", new LuaInterface.LuaCSFunction(get_productId), new LuaInterface.LuaCSFunction(set_productId));
		L.RegVar("appleProductId", new LuaInterface.LuaCSFunction(get_appleProductId), new LuaInterface.LuaCSFunction(set_appleProductId));
		L.RegVar("googleProductId", new LuaInterface.LuaCSFunction(get_googleProductId), new LuaInterface.LuaCSFunction(set_googleProductId));
		L.RegVar("amazonProductId", new LuaInterface.LuaCSFunction(get_amazonProductId), new LuaInterface.LuaCSFunction(set_amazonProductId));
		L.RegVar("buyButton", new LuaInterface.LuaCSFunction(get_buyButton), new LuaInterface.LuaCSFunction(set_buyButton));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateNortavik_IAP_IAPProductSetting(System.IntPtr L)
	{
		try
		{
			// New takes exactly two arguments, a string at index 1 and an IAPProductType at index
			// 2. Any other count raises a Lua error, and a wrong type at either index throws
			// inside the try block.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				// The enum argument is fetched with CheckObject typed as IAPProductType. A plain
				// Lua number at index 2 does not satisfy this check.
				Nortavik.IAP.IAPProductType arg1 = (Nortavik.IAP.IAPProductType)LuaInterface.ToLua.CheckObject(L, 2, typeof(Nortavik.IAP.IAPProductType));
				Nortavik.IAP.IAPProductSetting obj = new Nortavik.IAP.IAPProductSetting(arg0, arg1);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Nortavik.IAP.IAPProductSetting.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			// The object's own ToString result is what Lua's tostring returns.
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_productType(System.IntPtr L)
	{
		object o = null;

		try
		{
			// As in every getter here, ToObject does not check the type. A nil object makes the
			// field access throw, and the error below reports it as indexing a nil value. A value
			// of another type fails the cast and keeps the exception's own message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			Nortavik.IAP.IAPProductSetting obj = (Nortavik.IAP.IAPProductSetting)o;
			Nortavik.IAP.IAPProductType ret = obj.productType;
			// The enum is pushed with ToLua.Push, the same form the setter reads back with
			// CheckObject.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index productType on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_productId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Nortavik.IAP.IAPProductSetting obj = (Nortavik.IAP.IAPProductSetting)o;
			string ret = obj.productId;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index productId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_appleProductId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Nortavik.IAP.IAPProductSetting obj = (Nortavik.IAP.IAPProductSetting)o;
			string ret = obj.appleProductId;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index appleProductId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_googleProductId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Nortavik.IAP.IAPProductSetting obj = (Nortavik.IAP.IAPProductSetting)o;
			string ret = obj.googleProductId;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index googleProductId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_amazonProductId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Nortavik.IAP.IAPProductSetting obj = (Nortavik.IAP.IAPProductSetting)o;
			string ret = obj.amazonProductId;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index amazonProductId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_buyButton(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Nortavik.IAP.IAPProductSetting obj = (Nortavik.IAP.IAPProductSetting)o;
			FairyGUI.GButton ret = obj.buyButton;
			// The GButton is pushed as a userdata object, which buyButton's setter reads back with
			// CheckObject typed as GButton.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buyButton on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_productType(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Nortavik.IAP.IAPProductSetting obj = (Nortavik.IAP.IAPProductSetting)o;
			// The value at index 2 must be an IAPProductType. It replaces productType only after
			// this check passes, so a failed check leaves the field unchanged.
			Nortavik.IAP.IAPProductType arg0 = (Nortavik.IAP.IAPProductType)LuaInterface.ToLua.CheckObject(L, 2, typeof(Nortavik.IAP.IAPProductType));
			obj.productType = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index productType on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_productId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Nortavik.IAP.IAPProductSetting obj = (Nortavik.IAP.IAPProductSetting)o;
			// CheckString requires index 2 to be a string before productId is overwritten. The
			// three platform id setters below read their value in the same way.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.productId = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index productId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_appleProductId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Nortavik.IAP.IAPProductSetting obj = (Nortavik.IAP.IAPProductSetting)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.appleProductId = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index appleProductId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_googleProductId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Nortavik.IAP.IAPProductSetting obj = (Nortavik.IAP.IAPProductSetting)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.googleProductId = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index googleProductId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_amazonProductId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Nortavik.IAP.IAPProductSetting obj = (Nortavik.IAP.IAPProductSetting)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.amazonProductId = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index amazonProductId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_buyButton(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Nortavik.IAP.IAPProductSetting obj = (Nortavik.IAP.IAPProductSetting)o;
			// The value at index 2 must be a FairyGUI.GButton. It replaces buyButton on this
			// setting object.
			FairyGUI.GButton arg0 = (FairyGUI.GButton)LuaInterface.ToLua.CheckObject(L, 2, typeof(FairyGUI.GButton));
			obj.buyButton = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			// A nil object at index 1 is reported as indexing buyButton on a nil value. Other
			// failures keep their own exception message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buyButton on a nil value" : e.Message);
		}
	}
}

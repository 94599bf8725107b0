/*
 * Exposes the static purchasing API of Nortavik.IAP.IAPManager and its instance store callbacks to
 * Lua through ToLua, converting each Lua call's stack arguments into typed C# values and pushing
 * any result back. Register must run against a LuaState before Lua can reach any of these entry
 * points. Every method, other than the event getters and Lua_ToString, wraps its body in try/catch
 * so a .NET exception becomes a Lua error through toluaL_exception instead of crossing the native
 * boundary. The five event properties work in pairs: the getter hands Lua an EventObject naming
 * the event, and the setter reads back an EventObject whose op and func say whether to add or
 * remove a Lua function.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds Nortavik.IAP.IAPManager for ToLua: static setup, queries and purchase calls, instance
/// store callbacks, the products dictionary, and five static events that Lua can subscribe to.
/// </summary>
public class Nortavik_IAP_IAPManagerWrap
{
	/// <summary>
	/// Registers every wrapper under the IAPManager class table; the Lua-visible names here are the
	/// only way Lua reaches the static methods below.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Declares System.Object as the base type, so Lua lookups of members not registered here
		// fall through to that base.
		L.BeginClass(typeof(Nortavik.IAP.IAPManager), typeof(System.Object), null);
		L.RegFunction("Create", new LuaCSFunction(Create));
		L.RegFunction("IsProductReady", new LuaCSFunction(IsProductReady));
		L.RegFunction("IsInitialized", new LuaCSFunction(IsInitialized));
		L.RegFunction("PurchaseProduct", new LuaCSFunction(PurchaseProduct));
		L.RegFunction("RestorePurchases", new LuaCSFunction(RestorePurchases));
		L.RegFunction("OnInitialized", new LuaCSFunction(OnInitialized));
		L.RegFunction("OnInitializeFailed", new LuaCSFunction(OnInitializeFailed));
		L.RegFunction("ProcessPurchase", new LuaCSFunction(ProcessPurchase));
		L.RegFunction("OnPurchaseFailed", new LuaCSFunction(OnPurchaseFailed));
		// Lua constructs instances with New(), which is routed to the zero-argument constructor
		// wrapper.
		L.RegFunction("New", new LuaCSFunction(_CreateNortavik_IAP_IAPManager));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		// Each RegVar pairs a getter and a setter; for the events the getter yields an EventObject
		// and the setter applies += or -=.
		L.RegVar("products", new LuaCSFunction(get_products), new LuaCSFunction(set_products));
		L.RegVar("OnIAPInitialized", new LuaCSFunction(get_OnIAPInitialized), new LuaCSFunction(set_OnIAPInitialized));
		L.RegVar("OnIAPInitializeFailed", new LuaCSFunction(get_OnIAPInitializeFailed), new LuaCSFunction(set_OnIAPInitializeFailed));
		L.RegVar("OnIAPPurchaseStart", new LuaCSFunction(get_OnIAPPurchaseStart), new LuaCSFunction(set_OnIAPPurchaseStart));
		L.RegVar("OnIAPProcessPurchase", new LuaCSFunction(get_OnIAPProcessPurchase), new LuaCSFunction(set_OnIAPProcessPurchase));
		L.RegVar("OnIAPPurchaseFailed", new LuaCSFunction(get_OnIAPPurchaseFailed), new LuaCSFunction(set_OnIAPPurchaseFailed));
		L.EndClass();
	}

	/// <summary>
	/// Constructor wrapper: accepts only an empty argument list and pushes the new manager as
	/// userdata, so New(x) with any argument raises a Lua error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateNortavik_IAP_IAPManager(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed, since the stack holds only this
			// call's arguments.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Nortavik.IAP.IAPManager obj = new Nortavik.IAP.IAPManager();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Nortavik.IAP.IAPManager.New");
			}
		}
		catch (Exception e)
		{
			// Converts a .NET exception into a Lua error, so a failing constructor surfaces in the
			// calling script.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static setup call; the single argument must already be a C# List of IAPProductSetting held
	/// as userdata, because CheckObject rejects a plain Lua table.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Create(System.IntPtr L)
	{
		try
		{
			// A call with any count other than one is rejected before the argument is read.
			ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<Nortavik.IAP.IAPProductSetting> arg0 = (System.Collections.Generic.List<Nortavik.IAP.IAPProductSetting>)ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<Nortavik.IAP.IAPProductSetting>));
			Nortavik.IAP.IAPManager.Create(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns one boolean telling whether the product with the given identifier string is ready;
	/// the argument must be a Lua string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsProductReady(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			bool o = Nortavik.IAP.IAPManager.IsProductReady(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Zero-argument query that pushes one boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsInitialized(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool o = Nortavik.IAP.IAPManager.IsInitialized();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Starts a purchase for the given identifier and returns nothing to Lua; the outcome arrives
	/// later through the purchase events.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PurchaseProduct(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			Nortavik.IAP.IAPManager.PurchaseProduct(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Zero-argument call with no return values; results, if any, come back through the events
	/// rather than this call.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RestorePurchases(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			Nortavik.IAP.IAPManager.RestorePurchases();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Instance callback: stack slot 1 is the manager (a colon call from Lua), so three arguments
	/// means the object plus the controller and the extension provider.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnInitialized(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			// Slot 1 must be an IAPManager userdata; any other value raises a Lua error before the
			// store objects are read.
			Nortavik.IAP.IAPManager obj = (Nortavik.IAP.IAPManager)ToLua.CheckObject(L, 1, typeof(Nortavik.IAP.IAPManager));
			UnityEngine.Purchasing.IStoreController arg0 = (UnityEngine.Purchasing.IStoreController)ToLua.CheckObject(L, 2, typeof(UnityEngine.Purchasing.IStoreController));
			UnityEngine.Purchasing.IExtensionProvider arg1 = (UnityEngine.Purchasing.IExtensionProvider)ToLua.CheckObject(L, 3, typeof(UnityEngine.Purchasing.IExtensionProvider));
			obj.OnInitialized(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Instance callback taking the manager and a failure reason, two stack slots in total.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnInitializeFailed(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Nortavik.IAP.IAPManager obj = (Nortavik.IAP.IAPManager)ToLua.CheckObject(L, 1, typeof(Nortavik.IAP.IAPManager));
			// The enum is read with CheckObject, so Lua must pass the boxed enum userdata rather
			// than a number.
			UnityEngine.Purchasing.InitializationFailureReason arg0 = (UnityEngine.Purchasing.InitializationFailureReason)ToLua.CheckObject(L, 2, typeof(UnityEngine.Purchasing.InitializationFailureReason));
			obj.OnInitializeFailed(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Instance callback that forwards purchase arguments and returns the processing result to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ProcessPurchase(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Nortavik.IAP.IAPManager obj = (Nortavik.IAP.IAPManager)ToLua.CheckObject(L, 1, typeof(Nortavik.IAP.IAPManager));
			UnityEngine.Purchasing.PurchaseEventArgs arg0 = (UnityEngine.Purchasing.PurchaseEventArgs)ToLua.CheckObject(L, 2, typeof(UnityEngine.Purchasing.PurchaseEventArgs));
			UnityEngine.Purchasing.PurchaseProcessingResult o = obj.ProcessPurchase(arg0);
			// The PurchaseProcessingResult enum is pushed as a ToLua value, giving Lua one return
			// value.
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Instance callback taking the manager, the failed Product and the failure reason, three stack
	/// slots.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPurchaseFailed(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Nortavik.IAP.IAPManager obj = (Nortavik.IAP.IAPManager)ToLua.CheckObject(L, 1, typeof(Nortavik.IAP.IAPManager));
			UnityEngine.Purchasing.Product arg0 = (UnityEngine.Purchasing.Product)ToLua.CheckObject(L, 2, typeof(UnityEngine.Purchasing.Product));
			UnityEngine.Purchasing.PurchaseFailureReason arg1 = (UnityEngine.Purchasing.PurchaseFailureReason)ToLua.CheckObject(L, 3, typeof(UnityEngine.Purchasing.PurchaseFailureReason));
			obj.OnPurchaseFailed(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Metamethod for tostring on a manager; it has no try/catch, and a slot-1 value that converts
	/// to null yields nil instead of a string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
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

	/// <summary>
	/// Getter for the static products dictionary; it pushes the dictionary itself as userdata, so
	/// Lua edits to it change the C# collection directly.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_products(System.IntPtr L)
	{
		try
		{
			// A null dictionary is pushed as whatever PushObject produces for null.
			ToLua.PushObject(L, Nortavik.IAP.IAPManager.products);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Each event getter builds a new EventObject carrying only the full event name; Lua combines
	/// it with a function through += or -= and assigns it back, which calls the matching setter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnIAPInitialized(System.IntPtr L)
	{
		ToLua.Push(L, new EventObject("Nortavik.IAP.IAPManager.OnIAPInitialized"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnIAPInitializeFailed(System.IntPtr L)
	{
		ToLua.Push(L, new EventObject("Nortavik.IAP.IAPManager.OnIAPInitializeFailed"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnIAPPurchaseStart(System.IntPtr L)
	{
		ToLua.Push(L, new EventObject("Nortavik.IAP.IAPManager.OnIAPPurchaseStart"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnIAPProcessPurchase(System.IntPtr L)
	{
		ToLua.Push(L, new EventObject("Nortavik.IAP.IAPManager.OnIAPProcessPurchase"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnIAPPurchaseFailed(System.IntPtr L)
	{
		ToLua.Push(L, new EventObject("Nortavik.IAP.IAPManager.OnIAPPurchaseFailed"));
		return 1;
	}

	/// <summary>
	/// Replaces the static products dictionary; the new value is read from stack slot 2 because
	/// slot 1 holds the class table of the property access.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_products(System.IntPtr L)
	{
		try
		{
			// The value must be a Dictionary<string, IAPProduct> userdata; a Lua table or another
			// type raises a Lua error and leaves the old dictionary in place.
			System.Collections.Generic.Dictionary<string, Nortavik.IAP.IAPProduct> v = (System.Collections.Generic.Dictionary<string, Nortavik.IAP.IAPProduct>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, Nortavik.IAP.IAPProduct>));
			Nortavik.IAP.IAPManager.products = v;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Applies an add or remove produced by Lua's += or -= on OnIAPInitialized; the other four
	/// event setters follow the same steps with their own delegate types.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnIAPInitialized(System.IntPtr L)
	{
		try
		{
			EventObject v = null;

			// Plain assignment of a function or other non-userdata value is refused, so Lua cannot
			// replace the whole event, only add to it or remove from it.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				v = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'Nortavik.IAP.IAPManager.OnIAPInitialized' can only appear on the left hand side of += or -= when used outside of the type 'Nortavik.IAP.IAPManager'");
			}

			// An op that is neither Add nor Sub falls through both branches and changes nothing.
			if (v.op == EventOp.Add)
			{
				// DelegateFactory wraps the Lua function in a delegate of the event's type; adding
				// the same function twice subscribes it twice.
				Nortavik.IAP.InitializedDelegate ev = (Nortavik.IAP.InitializedDelegate)DelegateFactory.CreateDelegate(typeof(Nortavik.IAP.InitializedDelegate), v.func);
				Nortavik.IAP.IAPManager.OnIAPInitialized += ev;
			}
			else if (v.op == EventOp.Sub)
			{
				// Reads the current handler chain of the static event so the entry built from this
				// Lua function can be found; a null chain would throw at GetInvocationList and be
				// reported through the catch.
				Nortavik.IAP.InitializedDelegate ev = (Nortavik.IAP.InitializedDelegate)LuaMisc.GetEventHandler(null, typeof(Nortavik.IAP.IAPManager), "OnIAPInitialized");
				// Each entry in the invocation list is checked on its own, because Lua-backed
				// delegates keep their function on a LuaDelegate target.
				Delegate[] ds = ev.GetInvocationList();
				LuaState l = LuaState.Get(L);

				// The loop stops at the first match, so a function subscribed twice needs two -=
				// operations to be fully removed.
				for (int i = 0; i < ds.Length; i++)
				{
					ev = (Nortavik.IAP.InitializedDelegate)ds[i];
					LuaDelegate ld = ev.Target as LuaDelegate;

					// Delegates whose target is not a LuaDelegate, such as C# subscribers, are
					// skipped and never removed here.
					if (ld != null && ld.func == v.func)
					{
						Nortavik.IAP.IAPManager.OnIAPInitialized -= ev;
						// The function reference held by the removed delegate is queued for
						// disposal through the LuaState rather than released on the spot.
						l.DelayDispose(ld.func);
						break;
					}
				}

				// Releases the reference created for this -= operation whether or not a matching
				// handler was found.
				v.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same add/remove steps as the OnIAPInitialized setter, using InitializeFailedDelegate.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnIAPInitializeFailed(System.IntPtr L)
	{
		try
		{
			EventObject v = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				v = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'Nortavik.IAP.IAPManager.OnIAPInitializeFailed' can only appear on the left hand side of += or -= when used outside of the type 'Nortavik.IAP.IAPManager'");
			}

			if (v.op == EventOp.Add)
			{
				Nortavik.IAP.InitializeFailedDelegate ev = (Nortavik.IAP.InitializeFailedDelegate)DelegateFactory.CreateDelegate(typeof(Nortavik.IAP.InitializeFailedDelegate), v.func);
				Nortavik.IAP.IAPManager.OnIAPInitializeFailed += ev;
			}
			else if (v.op == EventOp.Sub)
			{
				Nortavik.IAP.InitializeFailedDelegate ev = (Nortavik.IAP.InitializeFailedDelegate)LuaMisc.GetEventHandler(null, typeof(Nortavik.IAP.IAPManager), "OnIAPInitializeFailed");
				Delegate[] ds = ev.GetInvocationList();
				LuaState l = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (Nortavik.IAP.InitializeFailedDelegate)ds[i];
					LuaDelegate ld = ev.Target as LuaDelegate;

					if (ld != null && ld.func == v.func)
					{
						Nortavik.IAP.IAPManager.OnIAPInitializeFailed -= ev;
						l.DelayDispose(ld.func);
						break;
					}
				}

				v.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same add/remove steps as the OnIAPInitialized setter, using PurchaseStartDelegate.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnIAPPurchaseStart(System.IntPtr L)
	{
		try
		{
			EventObject v = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				v = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'Nortavik.IAP.IAPManager.OnIAPPurchaseStart' can only appear on the left hand side of += or -= when used outside of the type 'Nortavik.IAP.IAPManager'");
			}

			if (v.op == EventOp.Add)
			{
				Nortavik.IAP.PurchaseStartDelegate ev = (Nortavik.IAP.PurchaseStartDelegate)DelegateFactory.CreateDelegate(typeof(Nortavik.IAP.PurchaseStartDelegate), v.func);
				Nortavik.IAP.IAPManager.OnIAPPurchaseStart += ev;
			}
			else if (v.op == EventOp.Sub)
			{
				Nortavik.IAP.PurchaseStartDelegate ev = (Nortavik.IAP.PurchaseStartDelegate)LuaMisc.GetEventHandler(null, typeof(Nortavik.IAP.IAPManager), "OnIAPPurchaseStart");
				Delegate[] ds = ev.GetInvocationList();
				LuaState l = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (Nortavik.IAP.PurchaseStartDelegate)ds[i];
					LuaDelegate ld = ev.Target as LuaDelegate;

					if (ld != null && ld.func == v.func)
					{
						Nortavik.IAP.IAPManager.OnIAPPurchaseStart -= ev;
						l.DelayDispose(ld.func);
						break;
					}
				}

				v.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same add/remove steps as the OnIAPInitialized setter, using ProcessPurchaseDelegate.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnIAPProcessPurchase(System.IntPtr L)
	{
		try
		{
			EventObject v = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				v = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'Nortavik.IAP.IAPManager.OnIAPProcessPurchase' can only appear on the left hand side of += or -= when used outside of the type 'Nortavik.IAP.IAPManager'");
			}

			if (v.op == EventOp.Add)
			{
				Nortavik.IAP.ProcessPurchaseDelegate ev = (Nortavik.IAP.ProcessPurchaseDelegate)DelegateFactory.CreateDelegate(typeof(Nortavik.IAP.ProcessPurchaseDelegate), v.func);
				Nortavik.IAP.IAPManager.OnIAPProcessPurchase += ev;
			}
			else if (v.op == EventOp.Sub)
			{
				Nortavik.IAP.ProcessPurchaseDelegate ev = (Nortavik.IAP.ProcessPurchaseDelegate)LuaMisc.GetEventHandler(null, typeof(Nortavik.IAP.IAPManager), "OnIAPProcessPurchase");
				Delegate[] ds = ev.GetInvocationList();
				LuaState l = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (Nortavik.IAP.ProcessPurchaseDelegate)ds[i];
					LuaDelegate ld = ev.Target as LuaDelegate;

					if (ld != null && ld.func == v.func)
					{
						Nortavik.IAP.IAPManager.OnIAPProcessPurchase -= ev;
						l.DelayDispose(ld.func);
						break;
					}
				}

				v.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same add/remove steps as the OnIAPInitialized setter, using the PurchaseFaileddDelegate type
	/// as it is declared.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnIAPPurchaseFailed(System.IntPtr L)
	{
		try
		{
			EventObject v = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				v = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'Nortavik.IAP.IAPManager.OnIAPPurchaseFailed' can only appear on the left hand side of += or -= when used outside of the type 'Nortavik.IAP.IAPManager'");
			}

			if (v.op == EventOp.Add)
			{
				// The delegate type name is used exactly as declared, since the cast must match
				// the event's field type.
				Nortavik.IAP.PurchaseFaileddDelegate ev = (Nortavik.IAP.PurchaseFaileddDelegate)DelegateFactory.CreateDelegate(typeof(Nortavik.IAP.PurchaseFaileddDelegate), v.func);
				Nortavik.IAP.IAPManager.OnIAPPurchaseFailed += ev;
			}
			else if (v.op == EventOp.Sub)
			{
				Nortavik.IAP.PurchaseFaileddDelegate ev = (Nortavik.IAP.PurchaseFaileddDelegate)LuaMisc.GetEventHandler(null, typeof(Nortavik.IAP.IAPManager), "OnIAPPurchaseFailed");
				Delegate[] ds = ev.GetInvocationList();
				LuaState l = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					ev = (Nortavik.IAP.PurchaseFaileddDelegate)ds[i];
					LuaDelegate ld = ev.Target as LuaDelegate;

					if (ld != null && ld.func == v.func)
					{
						Nortavik.IAP.IAPManager.OnIAPPurchaseFailed -= ev;
						l.DelayDispose(ld.func);
						break;
					}
				}

				v.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}

/*
 * Registers the Lua wrappers of C# types into a LuaState, each under nested module tables that
 * follow its namespace. Every BeginModule needs a matching EndModule in reverse order, or the
 * later wrappers are registered under the wrong table.
 */
using System;
using LuaInterface;

public static class LuaBinder
{
	public static void Bind(LuaState L)
	{
		// A null name opens the global table, so the wrappers before the first named module become
		// globals in Lua.
		L.BeginModule(null);
		AndroidCallWrap.Register(L);
		AudioCtrlWrap.Register(L);
		AudioTypeWrap.Register(L);
		BattleMsgForLuaWrap.Register(L);
		ExchangeWrap.Register(L);
		IOSCallWrap.Register(L);
		LUACallCSWrap.Register(L);
		NetClient2Wrap.Register(L);
		L.BeginModule("Common");
		Common_Base64Wrap.Register(L);
		Common_JSONTokenerWrap.Register(L);
		Common_UTF8CodeWrap.Register(L);
		L.EndModule();
		L.BeginModule("FairyGUI");
		FairyGUI_AlignTypeWrap.Register(L);
		FairyGUI_WindowWrap.Register(L);
		FairyGUI_BaseWindowWrap.Register(L);
		FairyGUI_PlayStateWrap.Register(L);
		L.EndModule();
		L.BeginModule("Nortavik");
		L.BeginModule("IAP");
		Nortavik_IAP_IAPManagerWrap.Register(L);
		Nortavik_IAP_IAPProductSettingWrap.Register(L);
		Nortavik_IAP_IAPProductTypeWrap.Register(L);
		L.EndModule();
		L.EndModule();
		L.BeginModule("System");
		L.BeginModule("Collections");
		L.BeginModule("Generic");
		System_Collections_Generic_List_Nortavik_IAP_IAPProductSettingWrap.Register(L);
		L.EndModule();
		L.EndModule();
		L.EndModule();
		// Closes the global module opened first, after Generic, Collections and System have been
		// closed.
		L.EndModule();
	}
}

using System;
using System.Collections.Generic;
using Nortavik.IAP;
using UnityEngine;

/// <summary>
/// Hands IAPManager's events to the IIAPDelegate components in iapDelegates while enabled. LoginMain
/// gives it to Lua LoginMain.InitUIUrl. Global namespace, as LoginMain names it.
/// </summary>
public class IAPBootstrap : MonoBehaviour
{
	public MonoBehaviour[] iapDelegates;

	void OnEnable()
	{
		IAPManager.OnIAPInitialized += OnIAPInitialized;
		IAPManager.OnIAPInitializeFailed += OnIAPInitializeFailed;
		IAPManager.OnIAPPurchaseStart += OnIAPPurchaseStart;
		IAPManager.OnIAPProcessPurchase += OnIAPProcessPurchase;
		IAPManager.OnIAPPurchaseFailed += OnIAPPurchaseFailed;
	}

	void OnDisable()
	{
		IAPManager.OnIAPInitialized -= OnIAPInitialized;
		IAPManager.OnIAPInitializeFailed -= OnIAPInitializeFailed;
		IAPManager.OnIAPPurchaseStart -= OnIAPPurchaseStart;
		IAPManager.OnIAPProcessPurchase -= OnIAPProcessPurchase;
		IAPManager.OnIAPPurchaseFailed -= OnIAPPurchaseFailed;
	}

	void OnIAPInitialized(Dictionary<string, IAPProduct> products)
	{
		Each(d => d.OnIAPInitialized(products));
	}

	void OnIAPInitializeFailed(string error)
	{
		Each(d => d.OnIAPInitializeFailed(error));
	}

	void OnIAPPurchaseStart(IAPProduct product)
	{
		Each(d => d.OnIAPPurchaseStart(product));
	}

	void OnIAPProcessPurchase(IAPProduct product, string transactionID, string receipt)
	{
		Each(d => d.OnIAPProcessPurchase(product, transactionID, receipt));
	}

	void OnIAPPurchaseFailed(IAPProduct product, string failureReason)
	{
		Each(d => d.OnIAPPurchaseFailed(product, failureReason));
	}

	/// <summary>
	/// Destroyed components and components that are no IIAPDelegate are passed over.
	/// </summary>
	void Each(Action<IIAPDelegate> call)
	{
		if (iapDelegates == null)
		{
			return;
		}
		foreach (MonoBehaviour component in iapDelegates)
		{
			IIAPDelegate iapDelegate = component as IIAPDelegate;
			if (component != null && iapDelegate != null)
			{
				call(iapDelegate);
			}
		}
	}
}

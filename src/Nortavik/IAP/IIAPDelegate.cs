using System.Collections.Generic;

namespace Nortavik.IAP
{
	/// <summary>
	/// Receives IAPManager's events through an IAPBootstrap that lists the component.
	/// </summary>
	public interface IIAPDelegate
	{
		void OnIAPInitialized(Dictionary<string, IAPProduct> products);

		void OnIAPInitializeFailed(string error);

		void OnIAPPurchaseStart(IAPProduct product);

		void OnIAPProcessPurchase(IAPProduct product, string transactionID, string receipt);

		void OnIAPPurchaseFailed(IAPProduct product, string failureReason);
	}
}

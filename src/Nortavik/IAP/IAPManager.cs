/*
 * Puts Unity IAP behind static calls and events. Create builds the product table and the store
 * configuration from the settings, then starts initialization with a single listener instance. The
 * store's callbacks on that instance store the controller and raise the OnIAP* events.
 * IsInitialized turns true only after OnInitialized has stored the controller, so purchase and
 * restore calls made before then fail or return early. Products in the store's answers are matched
 * to the table by their shared id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Nortavik.IAP
{
	public delegate void InitializedDelegate(Dictionary<string, IAPProduct> products);

	public delegate void InitializeFailedDelegate(string error);

	public delegate void PurchaseStartDelegate(IAPProduct product);

	public delegate void ProcessPurchaseDelegate(IAPProduct product, string transactionID, string receipt);

	public delegate void PurchaseFaileddDelegate(IAPProduct product, string failureReason);

	/// <summary>
	/// Static front of the store: Create registers the products and connects, the store's answers come
	/// back through the IStoreListener methods and go out as the five OnIAP* events.
	/// </summary>
	public class IAPManager : IStoreListener
	{
		/// <summary>
		/// Keyed by the shared product id; Create replaces the dictionary, so a reference kept from
		/// before a later Create stays on the old table.
		/// </summary>
		public static Dictionary<string, IAPProduct> products = new Dictionary<string, IAPProduct>();

		public static event InitializedDelegate OnIAPInitialized;

		public static event InitializeFailedDelegate OnIAPInitializeFailed;

		public static event PurchaseStartDelegate OnIAPPurchaseStart;

		public static event ProcessPurchaseDelegate OnIAPProcessPurchase;

		public static event PurchaseFaileddDelegate OnIAPPurchaseFailed;

		private static IAPManager instance;

		private IStoreController controller;

		private IExtensionProvider extensions;

		/// <summary>
		/// A store id left empty in a setting is the shared product id.
		/// </summary>
		public static void Create(List<IAPProductSetting> settings)
		{
			// A second Create makes a new listener with no controller, so IsInitialized is false
			// again until that listener's OnInitialized arrives.
			instance = new IAPManager();
			products = new Dictionary<string, IAPProduct>();
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			foreach (IAPProductSetting setting in settings)
			{
				IAPProduct product = new IAPProduct(setting.productId, setting.productType);
				// A setting with productId "gems" and an empty appleProductId registers "gems" as
				// the App Store id; a non-empty store id overrides it for that store only.
				product.appleProductId = string.IsNullOrEmpty(setting.appleProductId) ? setting.productId : setting.appleProductId;
				product.googleProductId = string.IsNullOrEmpty(setting.googleProductId) ? setting.productId : setting.googleProductId;
				product.amazonProductId = string.IsNullOrEmpty(setting.amazonProductId) ? setting.productId : setting.amazonProductId;
				// A later setting with the same productId overwrites the earlier entry in the
				// table.
				products[product.id] = product;
				// The cast relies on IAPProductType keeping the order of the store's ProductType.
				builder.AddProduct(product.id, (ProductType)product.productType, new IDs
				{
					{ product.appleProductId, AppleAppStore.Name },
					{ product.googleProductId, GooglePlay.Name },
					{ product.amazonProductId, AmazonApps.Name }
				});
			}
			// Initialization answers later through OnInitialized or OnInitializeFailed on
			// instance, not from this call.
			UnityPurchasing.Initialize(instance, builder);
		}

		public static bool IsInitialized()
		{
			return instance != null && instance.controller != null;
		}

		public static bool IsProductReady(string id)
		{
			if (!IsInitialized())
			{
				return false;
			}
			Product product = instance.controller.products.WithID(id);
			return product != null && product.availableToPurchase;
		}

		/// <summary>
		/// A product that is not ready fails at once with ProductUnavailable; otherwise OnIAPPurchaseStart,
		/// then the store's answer.
		/// </summary>
		public static void PurchaseProduct(string id)
		{
			IAPProduct product;
			// An id missing from the table leaves product null, and the events below then carry
			// null.
			products.TryGetValue(id, out product);
			if (!IsProductReady(id))
			{
				Debug.Log("IAPManager: product not ready " + id);
				if (OnIAPPurchaseFailed != null)
				{
					// Raised from this call itself, before any store answer; the reason is the
					// enum member's name.
					OnIAPPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable.ToString());
				}
				return;
			}
			if (OnIAPPurchaseStart != null)
			{
				// Raised before the store is asked, so listeners see the start even if the store
				// answers at once.
				OnIAPPurchaseStart(product);
			}
			instance.controller.InitiatePurchase(id);
		}

		/// <summary>
		/// Restored purchases come back through ProcessPurchase.
		/// </summary>
		public static void RestorePurchases()
		{
			if (!IsInitialized())
			{
				Debug.Log("IAPManager: restore before initialization");
				return;
			}
			instance.extensions.GetExtension<IAppleExtensions>().RestoreTransactions(result => Debug.Log("IAPManager: restore finished " + result));
		}

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
			// Storing the controller is what makes IsInitialized true, and it happens before the
			// event so that handlers can purchase at once.
			this.controller = controller;
			this.extensions = extensions;
			if (OnIAPInitialized != null)
			{
				OnIAPInitialized(products);
			}
		}

		public void OnInitializeFailed(InitializationFailureReason error)
		{
			Debug.Log("IAPManager: initialization failed " + error);
			if (OnIAPInitializeFailed != null)
			{
				OnIAPInitializeFailed(error.ToString());
			}
		}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
		{
			IAPProduct product;
			products.TryGetValue(e.purchasedProduct.definition.id, out product);
			if (OnIAPProcessPurchase != null)
			{
				OnIAPProcessPurchase(product, e.purchasedProduct.transactionID, e.purchasedProduct.receipt);
			}
			// Complete tells the store that the purchase is finished as soon as the handlers
			// return, rather than left pending.
			return PurchaseProcessingResult.Complete;
		}

		public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
		{
			IAPProduct iapProduct;
			// The Product comes from the store; its definition id is the shared id that the table
			// is keyed by.
			products.TryGetValue(product.definition.id, out iapProduct);
			if (OnIAPPurchaseFailed != null)
			{
				OnIAPPurchaseFailed(iapProduct, reason.ToString());
			}
		}
	}
}

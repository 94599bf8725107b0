// Stand-in for UnityEngine.Purchasing (in-app purchase): a billing stand-in whose purchases fail unpaid unless a test calls BillingStandIn.PayNextPurchase.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum InitializationFailureReason
    {
        NoProductsAvailable
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined,
        ProductUnavailable
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public interface IPurchasingModule
    {
    }

    public interface IStoreExtension
    {
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreController
    {
        ProductCollection products { get; }

        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);

        void OnInitializeFailed(InitializationFailureReason error);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public static class AppleAppStore
    {
        public const string Name = "AppleAppStore";
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    public static class AmazonApps
    {
        public const string Name = "AmazonApps";
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    /// <summary>Store-specific product ids, filled with collection initialisers: { id, storeName }.</summary>
    public class IDs : IEnumerable
    {
        internal readonly Dictionary<string, string> byStore = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores)
            {
                byStore[store] = id;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return byStore.GetEnumerator();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();

        public static ConfigurationBuilder Instance(IPurchasingModule module)
        {
            // The module is ignored and each call makes a new, empty builder; in Unity the module
            // decides which store the products are configured for.
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            string store = Application.platform == RuntimePlatform.IPhonePlayer ? AppleAppStore.Name
                : Application.platform == RuntimePlatform.Android ? GooglePlay.Name : null;
            string storeId;
            if (store == null || storeIDs == null || !storeIDs.byStore.TryGetValue(store, out storeId))
            {
                storeId = id;
            }
            products.Add(new Product(new ProductDefinition(id, storeId, type)));
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        public ProductType type { get; private set; }

        internal ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public bool availableToPurchase { get; internal set; }
        public string transactionID { get; internal set; }
        public string receipt { get; internal set; }

        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
            availableToPurchase = true;
        }
    }

    public class ProductCollection
    {
        internal readonly List<Product> list;

        internal ProductCollection(List<Product> list)
        {
            this.list = list;
        }

        public Product WithID(string id)
        {
            return list.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        internal PurchaseEventArgs(Product product)
        {
            purchasedProduct = product;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>Connects to the billing stand-in and answers the listener at once.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.products.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            // The listener is answered synchronously, inside Initialize, with one object as both
            // controller and extension provider; Unity's Initialize returns first and calls back
            // once the store has replied.
            BillingStandIn store = new BillingStandIn(listener, builder.products);
            listener.OnInitialized(store, store);
        }
    }

    /// <summary>
    /// The billing stand-in (not a Unity API): the store controller and its extensions. A purchase fails
    /// with PaymentDeclined unless a test called PayNextPurchase; a paid non-consumable is owned for the
    /// session and comes back on RestoreTransactions.
    /// </summary>
    public class BillingStandIn : IStoreController, IExtensionProvider, IAppleExtensions
    {
        static bool _payNext;

        readonly IStoreListener _listener;
        readonly List<Product> _owned = new List<Product>();
        readonly ProductCollection _products;

        /// <summary>Test hook: the next purchase is paid.</summary>
        public static void PayNextPurchase()
        {
            _payNext = true;
        }

        internal BillingStandIn(IStoreListener listener, List<Product> products)
        {
            _listener = listener;
            _products = new ProductCollection(products);
        }

        public ProductCollection products
        {
            get { return _products; }
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            return (T)(object)this;
        }

        public void InitiatePurchase(string productId)
        {
            Product product = _products.WithID(productId);
            bool paid = _payNext;
            _payNext = false;
            if (product == null || !product.availableToPurchase)
            {
                _listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
            }
            else if (!paid)
            {
                _listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
            else
            {
                if (product.definition.type != ProductType.Consumable && !_owned.Contains(product))
                {
                    _owned.Add(product);
                }
                Deliver(product, Guid.NewGuid().ToString("N"));
            }
        }

        public void RestoreTransactions(Action<bool> callback)
        {
            foreach (Product product in _owned.ToArray())
            {
                Deliver(product, product.transactionID);
            }
            callback(true);
        }

        void Deliver(Product product, string transactionID)
        {
            product.transactionID = transactionID;
            product.receipt = "{\"Store\":\"fake\",\"TransactionID\":\"" + transactionID + "\",\"Payload\":\"" + product.definition.storeSpecificId + "\"}";
            // ProcessPurchase's return value is dropped, so Pending and Complete act alike here;
            // in Unity a purchase answered Pending stays open until ConfirmPendingPurchase is
            // called.
            _listener.ProcessPurchase(new PurchaseEventArgs(product));
        }
    }
}

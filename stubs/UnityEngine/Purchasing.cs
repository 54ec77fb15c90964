// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that knows the products it is given and answers every purchase unpaid; receipt validation refuses.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule
    {
    }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum AndroidStore
    {
        GooglePlay
    }

    public enum FakeStoreUIMode
    {
        Default
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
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

    [Serializable]
    public class LocalizedProductDescription
    {
        public string Title;
    }

    /// <summary>A product of the catalog asset.</summary>
    [Serializable]
    public class ProductCatalogItem
    {
        public string id;
        public ProductType type;
        public int applePriceTier;
        public LocalizedProductDescription defaultDescription = new LocalizedProductDescription();
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }

        public string id { get; }

        public ProductType type { get; }
    }

    public class ProductMetadata
    {
        public string localizedTitle { get; internal set; }

        public string localizedPriceString { get; internal set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
            // The title is always the product id and the price string is empty here, whereas Unity
            // IAP fills both from the product details the store returns.
            metadata = new ProductMetadata { localizedTitle = definition.id, localizedPriceString = string.Empty };
        }

        public ProductDefinition definition { get; }

        public ProductMetadata metadata { get; }

        /// <summary>
        /// Always true in this stub, whereas Unity IAP reports whether the store actually offers
        /// the product.
        /// </summary>
        public bool availableToPurchase => true;

        public string transactionID { get; internal set; }

        public string receipt { get; internal set; }
    }

    public class ProductCollection
    {
        internal ProductCollection(IEnumerable<Product> products)
        {
            set = new HashSet<Product>(products);
        }

        public HashSet<Product> set { get; }

        public Product WithID(string id) => set.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product)
        {
            purchasedProduct = product;
        }

        public Product purchasedProduct { get; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);

        void OnInitializeFailed(InitializationFailureReason error);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }

        void InitiatePurchase(Product product);

        void ConfirmPendingPurchase(Product product);
    }

    public interface IStoreExtension
    {
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RefreshAppReceipt(Action<string> successCallback, Action errorCallback);

        void RegisterPurchaseDeferredListener(Action<Product> callback);
    }

    public interface IStoreConfiguration
    {
    }

    public interface IGooglePlayConfiguration : IStoreConfiguration
    {
        void SetPublicKey(string key);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public FakeStoreUIMode useFakeStoreUIMode { get; set; }

        /// <summary>
        /// The Android store argument is ignored here: every module is the same, whichever store is
        /// named.
        /// </summary>
        public static StandardPurchasingModule Instance(AndroidStore androidStore) => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        /// <summary>
        /// The modules are ignored in this stub; the builder only collects the products added to
        /// it.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, type));
            return this;
        }

        /// <summary>Store settings are taken and ignored: there is no store to send them to.</summary>
        public T Configure<T>() where T : IStoreConfiguration => (T)(object)new Store(null);
    }

    /// <summary>
    /// The store: initialises at the next frame with the builder's products; every purchase is
    /// answered unpaid (OnPurchaseFailed, PaymentDeclined) at the next frame, unless a test has set
    /// PayPurchasesForTests.
    /// </summary>
    public static class UnityPurchasing
    {
        /// <summary>
        /// Test-only switch, off by default and set back to off by Engine.Reset: while a test sets
        /// it, a purchase is paid (ProcessPurchase with a made-up transaction and receipt, which
        /// CrossPlatformValidator still refuses). Nothing in the program, its settings or its
        /// environment sets it.
        /// </summary>
        public static bool PayPurchasesForTests { get; set; }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener) { products = new ProductCollection(builder.products.Select(d => new Product(d))) };
            Engine.Post(() =>
            {
                if (store.products.set.Count == 0)
                {
                    listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                }
                else
                {
                    listener.OnInitialized(store, store);
                }
            });
        }
    }

    internal sealed class Store : IStoreController, IExtensionProvider, IAppleExtensions, IGooglePlayConfiguration
    {
        readonly IStoreListener listener;

        internal Store(IStoreListener listener)
        {
            this.listener = listener;
        }

        public ProductCollection products { get; internal set; }

        public void InitiatePurchase(Product product)
        {
            if (UnityPurchasing.PayPurchasesForTests && product != null)
            {
                product.transactionID = Guid.NewGuid().ToString("N");
                product.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"" + product.transactionID + "\"}";
                Engine.Post(() => listener.ProcessPurchase(new PurchaseEventArgs(product)));
                return;
            }

            Engine.Post(() => listener.OnPurchaseFailed(product, product == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PaymentDeclined));
        }

        /// <summary>
        /// An empty body here, whereas Unity IAP finishes the pending transaction with the store.
        /// </summary>
        public void ConfirmPendingPurchase(Product product)
        {
        }

        public T GetExtension<T>() where T : IStoreExtension => this is T extension ? extension : default(T);

        /// <summary>There are no receipts to refresh: always the error callback.</summary>
        public void RefreshAppReceipt(Action<string> successCallback, Action errorCallback) => errorCallback();

        /// <summary>
        /// The callback is never called in this stub, whereas Unity IAP calls it when an Apple
        /// purchase is deferred for approval.
        /// </summary>
        public void RegisterPurchaseDeferredListener(Action<Product> callback)
        {
        }

        public void SetPublicKey(string key)
        {
        }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message)
        {
        }
    }

    public interface IPurchaseReceipt
    {
    }

    public class GooglePlayReceipt : IPurchaseReceipt
    {
        /// <summary>
        /// Never set in this stub, so always null, whereas Unity IAP fills it from the validated
        /// Google Play receipt.
        /// </summary>
        public string purchaseToken { get; }
    }

    public class AppleInAppPurchaseReceipt : IPurchaseReceipt
    {
        /// <summary>
        /// Never set in this stub, so always null, whereas Unity IAP fills it from the Apple
        /// receipt.
        /// </summary>
        public string originalTransactionIdentifier { get; }
    }

    /// <summary>No store keys ship here: the key data is empty.</summary>
    public static class GooglePlayTangle
    {
        public static byte[] Data() => new byte[0];
    }

    public static class AppleTangle
    {
        public static byte[] Data() => new byte[0];
    }

    /// <summary>There is no store to vouch for a receipt: every receipt is refused.</summary>
    public class CrossPlatformValidator
    {
        /// <summary>
        /// All three arguments are ignored in this stub.
        /// </summary>
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
        }

        public IPurchaseReceipt[] Validate(string unityIAPReceipt) => throw new IAPSecurityException("Receipt refused: no store to validate it against.");
    }
}

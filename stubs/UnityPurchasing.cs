// Stand-in for Unity IAP (UnityEngine.Purchasing): initializes at once with the products the builder was given,
// none with a receipt; a purchase answers unpaid (OnPurchaseFailed, PaymentDeclined) unless a test approved it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable, NonConsumable, Subscription
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum InitializationFailureReason
    {
    }

    /// <summary>
    /// Lacks OnInitializeFailed, which Unity's IStoreListener declares; initialization here cannot
    /// fail, so InitializationFailureReason has no values.
    /// </summary>
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public class AppleAppStore
    {
        public const string Name = "AppleAppStore";
    }

    public class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    public class StandardPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance()
        {
            return instance;
        }
    }

    // Store name -> the product's id in that store.
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> byStore = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores)
            {
                byStore[store] = id;
            }
        }

        internal string For(string store, string fallback)
        {
            return byStore.TryGetValue(store, out string id) ? id : fallback;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return byStore.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            // The module argument is ignored and the builder only collects products, whereas
            // Unity's builder takes its store configuration from the module.
            return new ConfigurationBuilder();
        }

        // The device is Android, so the store-specific id is the Google Play one.
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.Add(new Product(new ProductDefinition(id, storeIDs.For(GooglePlay.Name, id), type)));
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }

        internal ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        /// <summary>
        /// Always true, whereas Unity sets it from what the store reports.
        /// </summary>
        public bool availableToPurchase { get; } = true;
        public bool hasReceipt { get; }

        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
        }
    }

    public class ProductCollection
    {
        readonly List<Product> all;

        internal ProductCollection(List<Product> products)
        {
            all = new List<Product>(products);
        }

        public Product WithID(string id)
        {
            return all.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }

        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public static class UnityPurchasing
    {
        static bool approveNext;

        static UnityPurchasing()
        {
            Engine.Resetting += () => approveNext = false;
        }

        // Only a test calls this; nothing in the host may. The next purchase is paid for (ProcessPurchase), once.
        public static void ApproveNextPurchaseForTest()
        {
            approveNext = true;
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            listener.OnInitialized(new Store(listener, new ProductCollection(builder.products)), new Extensions());
        }

        internal static bool TakeApproval()
        {
            bool approved = approveNext;
            approveNext = false;
            return approved;
        }

        sealed class Store : IStoreController
        {
            readonly IStoreListener listener;

            public Store(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            public ProductCollection products { get; }

            public void InitiatePurchase(Product product)
            {
                if (TakeApproval())
                {
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                }
                else
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
            }
        }

        // Apple's restore finds nothing to restore.
        sealed class Extensions : IExtensionProvider, IAppleExtensions
        {
            public T GetExtension<T>()
            {
                return this is T extension ? extension : default;
            }

            public void RestoreTransactions(Action<bool> callback)
            {
                callback(true);
            }
        }
    }
}

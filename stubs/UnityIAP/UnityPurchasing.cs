// Stand-in for the Unity IAP billing plug-in (UnityEngine.Purchasing), a billing service that is not
// rebuilt: the store knows its own product list with price strings and answers unpaid. No purchase
// succeeds unless a test itself sets Store.Pays.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, PaymentDeclined, ProductUnavailable }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
    }

    public class Product
    {
        public string id { get; internal set; }
        public ProductType type { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public interface IStoreController
    {
        Product WithID(string id);
        void InitiatePurchase(string productId);
    }

    public interface IExtensionProvider { }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class ConfigurationBuilder
    {
        internal readonly Dictionary<string, ProductType> products = new Dictionary<string, ProductType>();

        public static ConfigurationBuilder Instance() => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products[id] = type;
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>The store answers at once with the products it sells of those asked for.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var known = builder.products.Where(p => Store.Prices.ContainsKey(p.Key))
                .ToDictionary(p => p.Key, p => new Product { id = p.Key, type = p.Value, metadata = new ProductMetadata { localizedPriceString = Store.Prices[p.Key] } });
            if (known.Count == 0)
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
            else
                listener.OnInitialized(new Store(listener, known), new Store(listener, known));
        }
    }

    /// <summary>The store's side: its product list, and whether it takes payment.</summary>
    public class Store : IStoreController, IExtensionProvider
    {
        /// <summary>The store console's product list with its price strings.</summary>
        public static readonly Dictionary<string, string> Prices = new Dictionary<string, string>
        {
            ["featured"] = "$4.99", ["moneyitem"] = "$2.99", ["xpitem"] = "$2.99", ["noadsitem"] = "$1.99",
            ["m1"] = "$0.99", ["m2"] = "$2.99", ["m3"] = "$4.99", ["m4"] = "$9.99",
            ["g1"] = "$0.99", ["g2"] = "$2.99", ["g3"] = "$4.99", ["g4"] = "$9.99"
        };

        /// <summary>Unpaid unless a test sets this itself.</summary>
        public static bool Pays;
        /// <summary>The purchases asked for, in order.</summary>
        public static readonly List<string> Asked = new List<string>();

        readonly IStoreListener listener;
        readonly Dictionary<string, Product> products;

        internal Store(IStoreListener listener, Dictionary<string, Product> products)
        {
            this.listener = listener;
            this.products = products;
        }

        public Product WithID(string id) => products.TryGetValue(id, out Product p) ? p : null;

        public void InitiatePurchase(string productId)
        {
            Asked.Add(productId);
            Product p = WithID(productId);
            if (p == null)
                listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
            else if (!Pays)
                listener.OnPurchaseFailed(p, PurchaseFailureReason.PaymentDeclined);
            else
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = p });
        }
    }
}

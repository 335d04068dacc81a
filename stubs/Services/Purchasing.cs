// Stand-in for Unity IAP (UnityEngine.Purchasing): only the members the game's scripts call. The
// store has no billing behind it: every purchase answers unpaid (PaymentDeclined), and only a
// test's own call to Store.CompleteForTest makes it complete one.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { PurchasingUnavailable }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public class ProductDefinition
    {
        public readonly string id, storeSpecificId;
        public ProductDefinition(string id) { this.id = storeSpecificId = id; }
    }

    public class Product
    {
        public readonly ProductDefinition definition;
        public readonly bool availableToPurchase = true;
        public Product(string id) { definition = new ProductDefinition(id); }
    }

    public class ProductCollection
    {
        internal readonly List<Product> m_listProduct = new List<Product>();
        public Product WithID(string id) { return m_listProduct.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public readonly Product purchasedProduct;
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> m_listId = new List<string>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type) { m_listId.Add(id); return this; }
    }

    public static class UnityPurchasing
    {
        // Answers OnInitialized with the builder's products, each available to purchase.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store.Current = new Store(listener, builder.m_listId);
            listener.OnInitialized(Store.Current, Store.Current);
        }
    }

    public sealed class Store : IStoreController, IExtensionProvider, IAppleExtensions
    {
        /// <summary>
        /// The store that the last UnityPurchasing.Initialize opened.
        /// </summary>
        public static Store Current { get; internal set; }

        readonly IStoreListener m_listener;
        readonly ProductCollection m_products = new ProductCollection();

        internal Store(IStoreListener listener, IEnumerable<string> ids)
        {
            m_listener = listener;
            foreach (string id in ids) m_products.m_listProduct.Add(new Product(id));
        }

        public ProductCollection products { get { return m_products; } }

        public void InitiatePurchase(Product product)
        {
            Console.WriteLine("Store: " + product.definition.id + " is not paid");
            m_listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }

        /// <summary>
        /// For tests only: the store completes a purchase of the product, as if it were paid.
        /// </summary>
        public void CompleteForTest(string productId)
        {
            m_listener.ProcessPurchase(new PurchaseEventArgs(m_products.WithID(productId)));
        }

        public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

        public void RestoreTransactions(Action<bool> callback) { callback(false); }
    }
}

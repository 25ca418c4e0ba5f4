// Stand-in for Unity IAP 1.x-4.x's UnityPurchasing and store interfaces (outside library UnityEngine.Purchasing): initializes with StandInStore.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    /// <summary>Empty: initialization with the stand-in store never fails.</summary>
    public enum InitializationFailureReason
    {
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }

        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

        void OnPurchaseFailed(Product i, PurchaseFailureReason p);

        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public static class UnityPurchasing
    {
        /// <summary>Calls listener.OnInitialized with a store holding the builder's products.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            List<Product> products = new List<Product>();
            foreach (ProductDefinition definition in builder.definitions)
            {
                products.Add(new Product(definition));
            }
            StandInStore store = new StandInStore(listener, new ProductCollection(products));
            listener.OnInitialized(store, store);
        }
    }
}

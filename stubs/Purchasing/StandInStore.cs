// Stand-in for the app store behind Unity IAP (outside library UnityEngine.Purchasing): no money is taken, so purchases fail unless a test sets StandInStore.pays.
namespace UnityEngine.Purchasing
{
    /// <summary>Not part of Unity IAP: the store controller UnityPurchasing.Initialize hands out.</summary>
    public class StandInStore : IStoreController, IExtensionProvider
    {
        /// <summary>False (default): every purchase is declined. Only tests set it to true to simulate a paid purchase.</summary>
        public static bool pays = false;

        private readonly IStoreListener listener;

        internal StandInStore(IStoreListener listener, ProductCollection products)
        {
            this.listener = listener;
            this.products = products;
        }

        public ProductCollection products { get; private set; }

        /// <summary>Declines the payment, or (when pays is set) hands the product to listener.ProcessPurchase.</summary>
        public void InitiatePurchase(Product product)
        {
            if (pays)
            {
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
            else
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}

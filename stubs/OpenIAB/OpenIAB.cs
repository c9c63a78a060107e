// Stand-in for the OpenIAB billing plugin: a store that is never paid; only a test can grant a purchase.
using System;
using System.Collections.Generic;

namespace OnePF
{
    public enum OptionsVerifyMode { VERIFY_EVERYTHING }

    public enum SearchStrategy { INSTALLER_THEN_BEST_FIT }

    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public class Options
    {
        public bool checkInventory;
        public OptionsVerifyMode verifyMode;
        public string[] prefferedStoreNames;
        public string[] availableStoreNames;
        public Dictionary<string, string> storeKeys;
        public SearchStrategy storeSearchStrategy;
    }

    public class Purchase
    {
        internal Purchase(string sku) { Sku = sku; }

        public string Sku { get; }

        public override string ToString() { return "Purchase " + Sku; }
    }

    public class Inventory
    {
        readonly Dictionary<string, Purchase> purchases;

        internal Inventory(Dictionary<string, Purchase> owned)
        {
            purchases = new Dictionary<string, Purchase>(owned);
        }

        public Purchase GetPurchase(string sku)
        {
            return purchases.TryGetValue(sku, out Purchase purchase) ? purchase : null;
        }

        public override string ToString() { return "Inventory [" + string.Join(", ", purchases.Keys) + "]"; }
    }

    public static class OpenIABEventManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<int, string> purchaseFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }
        internal static void QueryInventorySucceeded(Inventory inventory) { queryInventorySucceededEvent?.Invoke(inventory); }
        internal static void PurchaseSucceeded(Purchase purchase) { purchaseSucceededEvent?.Invoke(purchase); }
        internal static void PurchaseFailed(int errorCode, string errorMessage) { purchaseFailedEvent?.Invoke(errorCode, errorMessage); }
        internal static void ConsumePurchaseSucceeded(Purchase purchase) { consumePurchaseSucceededEvent?.Invoke(purchase); }

        internal static void Reset()
        {
            billingSupportedEvent = null;
            billingNotSupportedEvent = null;
            queryInventorySucceededEvent = null;
            queryInventoryFailedEvent = null;
            purchaseSucceededEvent = null;
            purchaseFailedEvent = null;
            consumePurchaseSucceededEvent = null;
            consumePurchaseFailedEvent = null;
        }
    }

    public static class OpenIAB
    {
        static readonly Dictionary<string, string> storeSkus = new Dictionary<string, string>();
        static readonly Dictionary<string, Purchase> owned = new Dictionary<string, Purchase>();

        /// <summary>
        /// storeName is ignored, leaving one mapping per sku. OpenIAB keeps a separate store SKU
        /// for each store.
        /// </summary>
        public static void mapSku(string sku, string storeName, string storeSku)
        {
            storeSkus[sku] = storeSku;
        }

        /// <summary>
        /// The options are ignored and billing is reported supported at once. OpenIAB first sets up
        /// a store service and can report billing unsupported.
        /// </summary>
        public static void init(Options options)
        {
            OpenIABEventManager.BillingSupported();
        }

        /// <summary>
        /// The skus argument is ignored, and the inventory holds every owned purchase, reported
        /// synchronously.
        /// </summary>
        public static void queryInventory(string[] skus)
        {
            OpenIABEventManager.QueryInventorySucceeded(new Inventory(owned));
        }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            string storeSku = storeSkus.TryGetValue(sku, out string mapped) ? mapped : sku;
            // Every purchase fails here with code 1, whereas the real plugin opens the store's
            // payment flow.
            OpenIABEventManager.PurchaseFailed(1, "Purchase of " + storeSku + " not paid: no store here");
        }

        public static void consumeProduct(Purchase purchase)
        {
            owned.Remove(purchase.Sku);
            OpenIABEventManager.ConsumePurchaseSucceeded(purchase);
        }

        // Callable by tests only: records the sku as owned and reports its purchase as succeeded.
        public static void GrantPurchaseForTest(string sku)
        {
            Purchase purchase = new Purchase(sku);
            owned[sku] = purchase;
            OpenIABEventManager.PurchaseSucceeded(purchase);
        }

        internal static void Reset()
        {
            storeSkus.Clear();
            owned.Clear();
        }
    }
}

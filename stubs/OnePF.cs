// Stand-in for OpenIAB (OnePF), the in-app billing service: no store is reached. It answers on a later
// frame, as the store would: billing is supported, and every purchase answers unpaid, but for the one
// purchase after PayNextPurchase(), which only a test calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
    public enum OptionsVerifyMode { VERIFY_EVERYTHING, VERIFY_ONLY_KNOWN, VERIFY_SKIP }

    public enum SearchStrategy { INSTALLER, BEST_FIT, INSTALLER_THEN_BEST_FIT }

    public class Options
    {
        public int checkInventoryTimeoutMs, discoveryTimeoutMs;
        public bool checkInventory;
        public OptionsVerifyMode verifyMode;
        public Dictionary<string, string> storeKeys;
        public SearchStrategy storeSearchStrategy;
    }

    public class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public class Inventory { }

    public class Purchase
    {
        public string Sku;
        public override string ToString() { return "Purchase " + Sku; }
    }

    public class OpenIABEventManager
    {
        public static Action billingSupportedEvent;
        public static Action<string> billingNotSupportedEvent;
        public static Action<Inventory> queryInventorySucceededEvent;
        public static Action<string> queryInventoryFailedEvent;
        public static Action<Purchase> purchaseSucceededEvent;
        public static Action<int, string> purchaseFailedEvent;
        public static Action<Purchase> consumePurchaseSucceededEvent;
        public static Action<string> consumePurchaseFailedEvent;
    }

    public static class OpenIAB
    {
        static bool _paid;

        // stand-in only: the next purchase is answered paid
        public static void PayNextPurchase() { _paid = true; }

        public static void init(Options options)
        {
            Engine.Later(() => OpenIABEventManager.billingSupportedEvent?.Invoke());
        }

        // the store's own names for the SKUs matter only to the store
        public static void mapSku(string sku, string storeName, string storeSku) { }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            bool paid = _paid;
            _paid = false;
            Engine.Later(() =>
            {
                if (paid) OpenIABEventManager.purchaseSucceededEvent?.Invoke(new Purchase { Sku = sku });
                else OpenIABEventManager.purchaseFailedEvent?.Invoke(1, "not paid: " + sku);
            });
        }

        public static void consumeProduct(Purchase purchase)
        {
            Engine.Later(() => OpenIABEventManager.consumePurchaseSucceededEvent?.Invoke(purchase));
        }
    }
}

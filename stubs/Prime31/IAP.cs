// Stand-in for Prime31's IAP combo class (outside library that can't be had here); the game's copy takes its own IAPProduct and InAppTransaction, which live in src, hence the type parameters.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public static class IAP
    {
        private static int m_OrderCount;

        // Test-only switch, off by default: when on, a purchase succeeds; otherwise every purchase is cancelled (unpaid).
        public static bool TestPurchasesSucceed { get; set; }

        public static List<GooglePurchase> androidPurchasedItems
        {
            get { return GoogleIAB.m_Owned; }
        }

        public static void init(string androidPublicKey)
        {
            GoogleIAB.init(androidPublicKey);
        }

        // T is the game's IAPProduct, built from each GoogleSkuInfo.
        public static void requestProductData<T>(string[] iosProductIdentifiers, string[] androidSkus, Action<List<T>> completionHandler)
        {
            List<T> products = new List<T>();
            foreach (string sku in androidSkus ?? new string[0])
            {
                GoogleSkuInfo info = new GoogleSkuInfo(sku, sku, "0.99", string.Empty, "USD");
                products.Add((T)Activator.CreateInstance(typeof(T), info));
            }
            if (completionHandler != null)
            {
                completionHandler(products);
            }
        }

        // T is the game's InAppTransaction, built from the GooglePurchase.
        public static void purchaseNonconsumableProduct<T>(string productId, Action<bool, string, T> completionHandler)
        {
            if (!TestPurchasesSucceed)
            {
                Debug.Log("IAP: purchase of " + productId + " cancelled (no billing here)");
                if (completionHandler != null)
                {
                    completionHandler(false, null, default(T));
                }
                return;
            }
            m_OrderCount++;
            string orderId = "GPA.0000-0000-0000-" + m_OrderCount.ToString("00000");
            string token = "local-token-" + m_OrderCount;
            long time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("productId", productId);
            dict.Add("orderId", orderId);
            dict.Add("signature", string.Empty);
            dict.Add("originalJson", "{\"orderId\":\"" + orderId + "\",\"productId\":\"" + productId + "\",\"purchaseTime\":" + time + ",\"purchaseState\":0,\"purchaseToken\":\"" + token + "\"}");
            GooglePurchase purchase = new GooglePurchase(dict);
            GoogleIAB.m_Owned.Add(purchase);
            if (completionHandler != null)
            {
                completionHandler(true, null, (T)Activator.CreateInstance(typeof(T), purchase));
            }
        }
    }
}

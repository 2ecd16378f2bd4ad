// Stands in for the Android billing plug-in (namespace Prime31), which can't be had here. Billing is
// not rebuilt: every purchase is answered unpaid on a later frame, and an inventory query answers
// with the purchases owned, which are none unless a test's own call adds one to owned. Nothing else
// marks a purchase paid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public class GooglePurchase
    {
        public string productId;

        public override string ToString()
        {
            return productId;
        }
    }

    public class GoogleSkuInfo
    {
        public string productId;

        public override string ToString()
        {
            return productId;
        }
    }

    public static class GoogleIABManager
    {
        public static Action<GooglePurchase> purchaseSucceededEvent;
        public static Action<string, int> purchaseFailedEvent;
        public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static Action<string> queryInventoryFailedEvent;
    }

    public static class GoogleIAB
    {
        // The product ids the player owns: only a test's own call adds to it.
        public static List<string> owned = new List<string>();

        public static void init(string publicKey)
        {
        }

        public static void queryInventory(string[] skus)
        {
            var purchases = skus.Where(owned.Contains).Select(s => new GooglePurchase { productId = s }).ToList();
            var infos = skus.Select(s => new GoogleSkuInfo { productId = s }).ToList();
            Application.NextFrame(() =>
            {
                if (GoogleIABManager.queryInventorySucceededEvent != null)
                    GoogleIABManager.queryInventorySucceededEvent(purchases, infos);
            });
        }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            Debug.Log("Billing: purchase of " + sku + " answered unpaid");
            Application.NextFrame(() =>
            {
                if (GoogleIABManager.purchaseFailedEvent != null)
                    GoogleIABManager.purchaseFailedEvent("unpaid", 1);
            });
        }
    }

    public static class Utils
    {
        public static void logObject(object obj)
        {
            var items = obj as IEnumerable;
            Debug.Log(items == null ? obj : "[" + string.Join(", ", items.Cast<object>()) + "]");
        }
    }
}

// Stand-in for the store's billing service (a billing service is not rebuilt): it answers unpaid,
// so every purchase fails with "unpaid". Only a test's own call to ApproveNextPurchase lets the next
// purchase through. Consume answers whether a paid purchase of that product was held.
using System;
using System.Collections.Generic;

public static class StoreBilling
{
    public class Purchase
    {
        public string productId;
        public string originalJson;
        public string signature;
    }

    static bool approveNext;
    static int sequence;
    static readonly Dictionary<string, Purchase> owned = new Dictionary<string, Purchase>();

    public static void Connect(Action<bool> onReady) { onReady(true); }

    /// <summary>For tests only: the next purchase is paid.</summary>
    public static void ApproveNextPurchase() { approveNext = true; }

    public static void Buy(string productId, Action<Purchase> onPaid, Action<string> onFailed)
    {
        if (!approveNext)
        {
            onFailed("unpaid");
            return;
        }
        approveNext = false;
        string token = "token-" + ++sequence;
        Purchase purchase = new Purchase
        {
            productId = productId,
            originalJson = "{\"productId\":\"" + productId + "\",\"purchaseToken\":\"" + token + "\"}",
            signature = "",
        };
        owned[productId] = purchase;
        onPaid(purchase);
    }

    public static bool Consume(string productId) { return owned.Remove(productId); }
}

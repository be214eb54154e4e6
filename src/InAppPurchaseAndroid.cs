using UnityEngine;

/// <summary>
/// The Android adapter: purchases go through the store's billing; a paid product is consumed by its
/// id through ConsumeProduct before it can be bought again.
/// </summary>
internal class InAppPurchaseAndroid : InAppPurchaseAdapter
{
    private bool connected = false;

    public override void DoInitialize()
    {
        StoreBilling.Connect(ready => connected = ready);
    }

    public override void DoPurchaseProduct(string productName)
    {
        if (!connected)
        {
            OnPurchaseFailed("billing not connected");
            return;
        }

        StoreBilling.Buy(productName,
            purchase => OnPurchaseSucceess(purchase.productId, purchase.signature, purchase.originalJson),
            error => OnPurchaseFailed(error));
    }

    public override void ConsumeProduct(string id)
    {
        if (!StoreBilling.Consume(id))
        {
            Debug.LogError("ConsumeProduct(" + id + "), Not purchased");
        }
    }
}

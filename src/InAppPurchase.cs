using UnityEngine;
using LuaInterface;

internal abstract class InAppPurchaseAdapter
{
    protected string[] products;
    protected string publicKey = string.Empty;
    LuaFunction onPurchaseSucceess = null;
    LuaFunction onPurchaseFailed = null;
    LuaFunction onPurchaseCancel = null;
    private bool initialization = false;

    protected InAppPurchaseAdapter()
    {}

    public void Initialize(string[] products,
        LuaFunction onPurchaseSucceess,
        LuaFunction onPurchaseFailed,
        LuaFunction onPurchaseCancel,
        string publicKey = "")
    {
        if(this.initialization)
        {
            return;
        }

        this.initialization = true;

        if(products == null)
        {
            Debug.LogError("Need products");
            return;
        }

        this.products = products;
        this.onPurchaseSucceess = onPurchaseSucceess;
        this.onPurchaseFailed = onPurchaseFailed;
        this.onPurchaseCancel = onPurchaseCancel;
        this.publicKey = publicKey;

        DoInitialize();
    }

    public void PurchaseProduct(string productName)
    {
        bool isProductName = false;
        foreach(var product in this.products)
        {
            if(product == productName)
            {
                isProductName = true;
                break;
            }
        }

        if(!isProductName)
        {
            Debug.LogError("product name(" + productName + "), Not on the products");
            return;
        }

        DoPurchaseProduct(productName);
    }

    #region Protected Methods

    protected void OnPurchaseSucceess(string productId, string signature, string originalJson)
    {
        if(onPurchaseSucceess == null)
        {
            return;
        }
        onPurchaseSucceess.Call(productId, signature, originalJson);
    }

    protected void OnPurchaseFailed(string error)
    {
        if(onPurchaseFailed == null)
        {
            return;
        }
        onPurchaseFailed.Call(error);
    }

    protected void OnPurchaseCancel()
    {
        if(onPurchaseCancel == null)
        {
            return;
        }
        onPurchaseCancel.Call();
    }
    #endregion Protected Methods

    #region Abstract Methods

    public abstract void DoInitialize();

    public abstract void DoPurchaseProduct(string productName);

    public abstract void ConsumeProduct(string id);

    #endregion Abstract Methods

}
public class InAppPurchase
{
    #region Singleton
    static InAppPurchaseAdapter instance = null;
    static readonly object singleton = new object();

    internal static InAppPurchaseAdapter Instance
    {
        get
        {
            if (instance == null)
            {
                lock(singleton)
                {
                    if(instance == null)
                    {
#if UNITY_ANDROID
                        instance = new InAppPurchaseAndroid();
#endif
                    }
                }
            }
            return instance;
        }
    }
    #endregion Singleton

    public static void Initialize(string[] products, LuaFunction onPurchaseSucceess, LuaFunction onPurchaseFailed, LuaFunction onPurchaseCancel, string publicKey = "")
    {
        if(Instance == null) return;
        Instance.Initialize(products, onPurchaseSucceess, onPurchaseFailed, onPurchaseCancel, publicKey);
    }

    public static void PurchaseProduct(string productName)
    {
        if(Instance == null) return;
        Instance.PurchaseProduct(productName);
    }

    public static void ConsumeProduct(string id)
    {
        if(Instance == null) return;
        Instance.ConsumeProduct(id);
    }
}

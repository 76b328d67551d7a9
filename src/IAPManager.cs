/*
 * Sets up Unity IAP with a single non-consumable product and records its purchase in the saved
 * data. Start begins store initialization unless a controller is already held. Buying works only
 * once OnInitialized has stored the controller and extensions. ProcessPurchase sets the
 * ads-removed flag, saves and reloads.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Set in Awake, so the last instance to wake is the one returned.
    /// </summary>
    public static IAPManager Instance { set; get;}

    /// <summary>
    /// Static, so the store connection outlives this component and is shared by every instance.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;
    public static string PRODUCT_ADS_REMOVED = "adsremoved";

    public SavingGameData savingGameData;

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        if (m_StoreController == null) { InitializePurchasing(); }
        // SavingGameData must sit on the same GameObject, and ProcessPurchase relies on it.
        savingGameData = GetComponent<SavingGameData>();
    }

    public void InitializePurchasing()
    {
        if (IsInitialized()) { return; }
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(PRODUCT_ADS_REMOVED, ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Both references come together from OnInitialized; until then purchases are refused.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyAdsRemoved()
    {
        BuyProductID(PRODUCT_ADS_REMOVED);
    }

    private void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Returning Complete tells the store the purchase is finished, for recognized and unrecognized
    /// products alike.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_ADS_REMOVED, StringComparison.Ordinal))
        {
            savingGameData.adsRemovedPurchased = true;
            savingGameData.SaveData();
            savingGameData.LoadSavedData();
            Debug.Log("Ads Removed Purchased");
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
                    product.definition.storeSpecificId, failureReason));
    }
}

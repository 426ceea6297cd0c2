using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Consumable product IDs, registered in Start; ProcessPurchase picks each reward by index
    /// position here, so reordering or inserting entries changes which reward a purchase grants.
    /// </summary>
    private string[] ProductsCon =
    {
        "cr_10000","cr_20000","cr_50000","cr_100000","fill_fuel"
    };
    /// <summary>
    /// Non-consumable IDs, also matched by index in ProcessPurchase and looked up by literal ID in
    /// OnInitialized, so a rename must change both places.
    /// </summary>
    private string[] ProductsNCon =
    {
        "episode_2","infinite_fuel","remove_ads"
    };
    /// <summary>
    /// Stays null until OnInitialized runs; buyProduct checks for that.
    /// </summary>
    private IStoreController controller;
    public bool Episode2 = false;
    /// <summary>
    /// Scene objects hidden once the matching non-consumable is owned, both on restore and on a new
    /// purchase.
    /// </summary>
    public GameObject episode2;
    public GameObject Infit;
    public GameObject ads;


    // Start is called before the first frame update
    void Start()
    {
        var module = StandardPurchasingModule.Instance();
        var builder = ConfigurationBuilder.Instance(module);
        foreach (var itemCon in ProductsCon)
        {
            builder.AddProduct(itemCon, ProductType.Consumable);
        }
        foreach (var itemNCon in ProductsNCon)
        {
            builder.AddProduct(itemNCon, ProductType.NonConsumable);
        }
        // Initialization is asynchronous: the store later calls OnInitialized or
        // OnInitializeFailed on this object.
        UnityPurchasing.Initialize(this, builder);
    }


    public void OnInitialized(IStoreController controllers, IExtensionProvider provider)
    {
        controller = controllers;
        print("Ready");
        Product per  = controller.products.WithID("episode_2");
        Product per1 = controller.products.WithID("infinite_fuel");
        Product per2 = controller.products.WithID("remove_ads");
        // For a non-consumable, a receipt means it is already owned, so this reapplies the unlock
        // and its saved PlayerPrefs keys on each start.
        if (per.hasReceipt)
        {
            PlayerPrefs.SetInt("Episode", 2);
            episode2.SetActive(false);
        }
        if (per1.hasReceipt)
        {
            PlayerPrefs.SetFloat("Fuel", 100);
            PlayerPrefs.SetInt("Infinity", 1);
            Infit.SetActive(false);
        }
        if(per2.hasReceipt)
        {
            PlayerPrefs.SetInt("ADS", 2);
            print("ssewer");
            ads.SetActive(false);
        }
    }
    public void OnInitializeFailed(InitializationFailureReason reason)
    {
        print("Failed : " + reason);
    }
    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        print("Purch Failed : " + product);
    }
    /// <summary>
    /// Balance additions read the stored value and write it back, so with no saved key GetInt
    /// returns 0 and the first purchase sets the balance to the added amount.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (String.Equals(args.purchasedProduct.definition.id, ProductsCon[0], StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("AccountBalance",PlayerPrefs.GetInt("AccountBalance") + 100000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, ProductsCon[1], StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("AccountBalance", PlayerPrefs.GetInt("AccountBalance") + 200000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, ProductsCon[2], StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("AccountBalance", PlayerPrefs.GetInt("AccountBalance") + 500000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, ProductsCon[3], StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("AccountBalance", PlayerPrefs.GetInt("AccountBalance") + 1000000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, ProductsCon[4], StringComparison.Ordinal))
        {
            PlayerPrefs.SetFloat("Fuel", 100);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, ProductsNCon[0], StringComparison.Ordinal))
        {
            Episode2 = true;
            PlayerPrefs.SetInt("Episode", 2);
            episode2.SetActive(false);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, ProductsNCon[1], StringComparison.Ordinal))
        {
            PlayerPrefs.SetFloat("Fuel", 100);
            PlayerPrefs.SetInt("Infinity", 1);
            Infit.SetActive(false);
            // The Player object may be absent, for example in a menu scene, so FuelConst is
            // changed only when one is found.
            if(GameObject.FindGameObjectWithTag("Player") != null)
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().FuelConst = 0f;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, ProductsNCon[2], StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("ADS", 2);
            ads.SetActive(false);
        }

        // Complete tells Unity IAP the purchase has been handled, so it is finished and not
        // delivered to this method again.
        return PurchaseProcessingResult.Complete;
    }
    /// <summary>
    /// Public entry point, for example for UI buttons, that forwards to the private method.
    /// </summary>
    public void BuyProduct(string ID)
    {
        buyProduct(ID);
    }
    private void buyProduct(string ID)
    {
        // Before initialization finishes, controller is null, so the purchase is refused and the
        // error branch logs it.
        var product = controller != null ? controller.products.WithID(ID) : null;
        if (product != null && product.availableToPurchase)
        {
            print("purhcasing...");
            controller.InitiatePurchase(ID);
        }
        else
        {
            print("purchase error");
        }
    }

}

using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Unity IAP listener that registers six consumable packs and adds gems when a purchase is
/// delivered.
/// </summary>
public class InAppPurchaseManager : MonoBehaviour, IStoreListener
{
	// Unity IAP objects 
	// A reference to our biggest class object with all its complicated base classes and interface methods
	private static IStoreController m_StoreController = null;		
  	private static IExtensionProvider m_StoreExtensionProvider;		// Allows our object to access Apple's App Store subsystem IAP functionality


    /// <summary>
    /// Assigned in Start, not Awake, so it stays null until this object's first frame.
    /// </summary>
    public static InAppPurchaseManager Instance;
	static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
	static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

    void Start () {
        Instance = this;
        // The store references are static, so a reloaded scene keeps an earlier successful
        // initialization and skips this call.
        if (m_StoreController == null)
        {
            InitializePurchasing();
	   	}
	}

    /// <summary>
    /// Reads the six pack IDs from ThePriceConfig, so those must hold the store IDs before this
    /// runs.
    /// </summary>
    public void InitializePurchasing()
    {
	    // Check if our object is already initialized
        if (IsInitialized())
        {
            // Yes, exit function
            return;
        }

	    // Create a code factory object which allows us to add each of our unique product identifiers for each platform that we will submit to their stores				
	    var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        //Inappsetting(ie id, type)
        builder.AddProduct(ThePriceConfig.ID_IN_APP_PRODUCT_PACK_1, ProductType.Consumable);   
        builder.AddProduct(ThePriceConfig.ID_IN_APP_PRODUCT_PACK_2, ProductType.Consumable); 
        builder.AddProduct(ThePriceConfig.ID_IN_APP_PRODUCT_PACK_3, ProductType.Consumable); 
        builder.AddProduct(ThePriceConfig.ID_IN_APP_PRODUCT_PACK_4, ProductType.Consumable); 
        builder.AddProduct(ThePriceConfig.ID_IN_APP_PRODUCT_PACK_5, ProductType.Consumable);
        builder.AddProduct(ThePriceConfig.ID_IN_APP_PRODUCT_PACK_6, ProductType.Consumable); 
        // Returns before the store answers; the result arrives in OnInitialized or
        // OnInitializeFailed, and purchases are refused until OnInitialized has run.
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Both references are assigned together only in OnInitialized, so either being null means
    /// initialization has not finished.
    /// </summary>
    private bool IsInitialized()
    {			
		// Return true if Unity IAP objects are initialized
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    //Buy Product_Coin_1
    public void Buy_Coin_1()
    {
        // Pack numbers here match ProcessPurchase; the gem amount is decided there, not at the
        // time of buying.
        BuyProductID(ThePriceConfig.ID_IN_APP_PRODUCT_PACK_1);
    }

    //Buy Product_Coin_2
    public void Buy_Coin_2()
    {
        BuyProductID(ThePriceConfig.ID_IN_APP_PRODUCT_PACK_2);
    }

    //Buy Product_Coin_3
    public void Buy_Coin_3()
    {
        BuyProductID(ThePriceConfig.ID_IN_APP_PRODUCT_PACK_3);
    }

    //Buy Product_Coin_4
    public void Buy_Coin_4()
    {
        BuyProductID(ThePriceConfig.ID_IN_APP_PRODUCT_PACK_4);
    }

    //Buy Product_Coin_5
    public void Buy_Coin_5()
    {
        BuyProductID(ThePriceConfig.ID_IN_APP_PRODUCT_PACK_5);
    }

    //Buy Product_Coin_6
    public void Buy_Coin_6()
    {
        BuyProductID(ThePriceConfig.ID_IN_APP_PRODUCT_PACK_6);
    }

    /// <summary>
    /// Failures are only logged; the caller gets no result and the player sees no message.
    /// </summary>
    void BuyProductID(string productId)
    {
	    // If Purchasing has been initialized ...
        if (IsInitialized())
        {	
			// ... look up the Product reference with the general product identifier and the Purchasing 
			// system's products collection.
            Product product = m_StoreController.products.WithID(productId);
		   
		    // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
				// Nothing is credited here; gems are added only when the store calls
				// ProcessPurchase.
				m_StoreController.InitiatePurchase(product);
            }
            else{
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }						
        }
        else{
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or retry initialization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }
    
    // Restore purchases previously made by this customer. Some platforms automatically restore purchases. Apple currently requires explicit purchase restoration for IAP.
    public void RestorePurchases()
    {	
		// If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {// ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }
        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer){// ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");
			// Fetch the Apple store-specific subsystem
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			// Begin the asynchronous process of restoring purchases. Expect a confirmation response in the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
               // The first phase of restoration. If no more responses are received on ProcessPurchase then no purchases are available to be restored.
               Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore."); });
        }
        // Otherwise ...
        else{// We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

	static Action<bool> bt;
    // --- IStoreListener

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");
		
       // Overall Purchasing system, configured with products for this application.
	   m_StoreController = controller;	
        // Store specific subsystem, for accessing device-specific store features.
	   m_StoreExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {// Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        // Initialization is not retried here; buys and restores keep logging "Not initialized"
        // until InitializePurchasing is called again.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Product IDs are matched by exact ordinal comparison, and each pack N adds SELL_COIN_N to the
    /// gem balance; pack 3 adds 400.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
	    if (String.Equals(args.purchasedProduct.definition.id, ThePriceConfig.ID_IN_APP_PRODUCT_PACK_1, StringComparison.Ordinal))
        {
            TheCoinAndGem.Instance.GEM_USER += ThePriceConfig.SELL_COIN_1;
            // Saved at once because Complete is returned below, and the store will not deliver
            // this purchase again.
            TheCoinAndGem.Instance.SaveGemUser(TheCoinAndGem.Instance.GEM_USER);
            TheBarTop.Instance.ShowGem();

            TheBarTop.Instance.TurnOnAnimationText(ThePriceConfig.SELL_COIN_1, true);

            // Switching off then on makes the message run its disable and enable handling again,
            // even if it is still showing from an earlier purchase.
            Screen_IAP.Instance.m_txtSeccess.gameObject.SetActive (false);

            Screen_IAP.Instance.m_txtSeccess.gameObject.SetActive (true);

            GoogleAnalyticsV4.instance.LogEvent("IAP", "Buy Coin 01)", "", 0);
        }
	    else if (String.Equals (args.purchasedProduct.definition.id, ThePriceConfig.ID_IN_APP_PRODUCT_PACK_2, StringComparison.Ordinal))
        {
            TheCoinAndGem.Instance.GEM_USER += ThePriceConfig.SELL_COIN_2;
            TheCoinAndGem.Instance.SaveGemUser(TheCoinAndGem.Instance.GEM_USER);
            TheBarTop.Instance.ShowGem();

            TheBarTop.Instance.TurnOnAnimationText(ThePriceConfig.SELL_COIN_2, true);

            Screen_IAP.Instance.m_txtSeccess.gameObject.SetActive (false);

            Screen_IAP.Instance.m_txtSeccess.gameObject.SetActive (true);

            GoogleAnalyticsV4.instance.LogEvent("IAP", "Buy Coin 02", "", 0);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, ThePriceConfig.ID_IN_APP_PRODUCT_PACK_3, StringComparison.Ordinal))
        {
            TheCoinAndGem.Instance.GEM_USER += ThePriceConfig.SELL_COIN_3;
            TheCoinAndGem.Instance.SaveGemUser(TheCoinAndGem.Instance.GEM_USER);
            TheBarTop.Instance.ShowGem();

            TheBarTop.Instance.TurnOnAnimationText(ThePriceConfig.SELL_COIN_3, true);

            Screen_IAP.Instance.m_txtSeccess.gameObject.SetActive (false);

            Screen_IAP.Instance.m_txtSeccess.gameObject.SetActive (true);

            GoogleAnalyticsV4.instance.LogEvent("IAP", "Buy Coin 03", "", 0);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, ThePriceConfig.ID_IN_APP_PRODUCT_PACK_4, StringComparison.Ordinal))
        {
            TheCoinAndGem.Instance.GEM_USER += ThePriceConfig.SELL_COIN_4;
            TheCoinAndGem.Instance.SaveGemUser(TheCoinAndGem.Instance.GEM_USER);
            TheBarTop.Instance.ShowGem();

            TheBarTop.Instance.TurnOnAnimationText(ThePriceConfig.SELL_COIN_4, true);

            Screen_IAP.Instance.m_txtSeccess.gameObject.SetActive (false);

            Screen_IAP.Instance.m_txtSeccess.gameObject.SetActive (true);

            GoogleAnalyticsV4.instance.LogEvent("IAP", "Buy Coin 04", "", 0);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, ThePriceConfig.ID_IN_APP_PRODUCT_PACK_5, StringComparison.Ordinal))
        {
            TheCoinAndGem.Instance.GEM_USER += ThePriceConfig.SELL_COIN_5;
            TheCoinAndGem.Instance.SaveGemUser(TheCoinAndGem.Instance.GEM_USER);
            TheBarTop.Instance.ShowGem();

            TheBarTop.Instance.TurnOnAnimationText(ThePriceConfig.SELL_COIN_5, true);

            Screen_IAP.Instance.m_txtSeccess.gameObject.SetActive (false);

            Screen_IAP.Instance.m_txtSeccess.gameObject.SetActive (true);

            GoogleAnalyticsV4.instance.LogEvent("IAP", "Buy Coin 05", "", 0);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, ThePriceConfig.ID_IN_APP_PRODUCT_PACK_6, StringComparison.Ordinal))
        {
            TheCoinAndGem.Instance.GEM_USER += ThePriceConfig.SELL_COIN_6;
            TheCoinAndGem.Instance.SaveGemUser(TheCoinAndGem.Instance.GEM_USER);
            TheBarTop.Instance.ShowGem();

            TheBarTop.Instance.TurnOnAnimationText(ThePriceConfig.SELL_COIN_6, true);

            Screen_IAP.Instance.m_txtSeccess.gameObject.SetActive (false);

            Screen_IAP.Instance.m_txtSeccess.gameObject.SetActive (true);

            GoogleAnalyticsV4.instance.LogEvent("IAP", "Buy Coin 06", "", 0);
        }

        else
        {
		    // This path still reaches Complete below, so an unknown ID is acknowledged with
		    // nothing credited.
		    Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }
		
       // Return a flag indicating whether this product has completely been received, or if the application needs to be reminded of this purchase at next app launch.
       // Is useful when saving purchased products to the cloud, and when that save is delayed.
        return PurchaseProcessingResult.Complete;
    }
    
    /// <summary>
    /// Only logs; gems and the success message are left untouched.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing reason with user.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}

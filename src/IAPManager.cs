using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
    /// <summary>
    /// Unity IAP store listener; the store reports back through OnInitialized, ProcessPurchase and
    /// the failure callbacks, never synchronously.
    /// </summary>
    public class IAPManager : MonoBehaviour, IStoreListener
    {
        public static IAPManager instance { get; set; }

	void Awake()
	{
	
		// The most recent instance to wake replaces this reference, so only the latest manager is
		// reachable through it.
		instance = this;

	}

        void Start()
        {
            // The controller is static, so managers created after a successful initialisation skip
            // registering with the store again.
            if (m_StoreController == null)
            {
                InitializePurchasing();
            }
        }

        public void InitializePurchasing()
        {
            // Prevents handing the store a second listener and product set.
            if (IsInitialized())
            {
                return;
            }

            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            // Add a product to sell / restore by way of its identifier.

            builder.AddProduct(productNoAds, ProductType.NonConsumable);
			

            // Initialisation completes later; until OnInitialized runs, purchases only log a
            // failure.
            UnityPurchasing.Initialize(this, builder);
        }


        private static IStoreController m_StoreController;          // The Unity Purchasing system.
        private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

        /// <summary>
        /// Must match the product identifier set up in the store, or the product lookup returns
        /// nothing.
        /// </summary>
        public static string productNoAds = "buynoads";


        private bool IsInitialized()
        {
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }


        public void BuyNoAd()
        {
            BuyProductID(productNoAds);
        }



        void BuyProductID(string productId)
        {
            // Nothing on this path notifies the main menu, so its AdsNotPurchased handler does not
            // run.
            if (IsInitialized())
            {
                // ... look up the Product reference with the general product identifier and the Purchasing 
                // system's products collection.
                Product product = m_StoreController.products.WithID(productId);

                // If the look up found a product for this device's store and that product is ready to be sold ... 
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                    m_StoreController.InitiatePurchase(product);
                }
            }
            // Otherwise ...
            else
            {
        
                Debug.Log("BuyProductID FAIL. Not initialized.");

            }
        }

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
        Debug.Log("OnInitialized: PASS");
		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;
	}


	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{

		// Ordinal, case-sensitive match; any other product is only logged and still reported as
		// complete.
		if (string.Equals(args.purchasedProduct.definition.id, productNoAds, System.StringComparison.Ordinal))
        {
            PlayerPrefsX.SetBool(AppConstants.RemoveAds, false);
            // The menu script is looked up only in the MainMenu scene; elsewhere just the stored
            // flag changes.
            if (SceneManager.GetActiveScene().name == "MainMenu")
            {
                GameObject.FindWithTag("mainmenu").GetComponent<main_menu_script>().CheckForBanner();
                GameObject.FindWithTag("mainmenu").GetComponent<main_menu_script>().AdsPurchased();
            }

        } else {
 
			Debug.Log ("Any think Purchased Gold Purchased");
		}
		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
		// saving purchased products to the cloud, and when that save is delayed. 
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
		// this reason with the user to guide their troubleshooting actions.
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        // The menu is told about the failure only while MainMenu is the active scene.
        if (SceneManager.GetActiveScene().name == "MainMenu")
            GameObject.FindWithTag("mainmenu").GetComponent<main_menu_script>().AdsNotPurchased();
	}
    }

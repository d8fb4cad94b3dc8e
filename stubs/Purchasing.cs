// Stand-in for the Unity IAP billing service (UnityEngine.Purchasing): it initialises at once with the
// products that were added, and a purchase answers unpaid (PaymentDeclined). Only a test's own call sets
// UnityPurchasing.paysForTest to make it pay.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing {

	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

	public interface IPurchasingModule {}
	public interface IExtensionProvider {}

	public interface IStoreController {
		ProductCollection products { get; }
		void InitiatePurchase (Product product);
	}

	public interface IStoreListener {
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e);
		void OnPurchaseFailed (Product i, PurchaseFailureReason p);
	}

	public class ProductDefinition { public string id, storeSpecificId; }
	public class Product { public ProductDefinition definition; public bool availableToPurchase; }
	public class PurchaseEventArgs { public Product purchasedProduct; }

	public class ProductCollection {
		internal readonly List<Product> all = new List<Product> ();
		public Product WithID (string id) { return all.FirstOrDefault (p => p.definition.id == id); }
	}

	public class StandardPurchasingModule : IPurchasingModule {
		public static StandardPurchasingModule Instance () { return new StandardPurchasingModule (); }
	}

	public class ConfigurationBuilder {
		internal readonly ProductCollection products = new ProductCollection ();

		public static ConfigurationBuilder Instance (IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder (); }

		public ConfigurationBuilder AddProduct (string id, ProductType type) {
			products.all.Add (new Product { definition = new ProductDefinition { id = id, storeSpecificId = id }, availableToPurchase = true });
			return this;
		}
	}

	public static class UnityPurchasing {
		internal static bool paysForTest;

		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder) {
			var store = new Store { listener = listener, products = builder.products };
			// This stub answers inside this call, whereas Unity IAP reports initialisation later,
			// once the store replies.
			listener.OnInitialized (store, store);
		}

		class Store : IStoreController, IExtensionProvider {
			public IStoreListener listener;
			public ProductCollection products { get; set; }

			public void InitiatePurchase (Product product) {
				if (paysForTest) {
					listener.ProcessPurchase (new PurchaseEventArgs { purchasedProduct = product });
					return;
				}
				Console.WriteLine ("store: " + product.definition.id + " not paid");
				listener.OnPurchaseFailed (product, PurchaseFailureReason.PaymentDeclined);
			}
		}
	}
}

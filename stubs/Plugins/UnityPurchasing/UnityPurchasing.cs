// Stand-in for Unity IAP (UnityEngine.Purchasing): the store. It answers on the next frame, and
// unpaid: every purchase fails through OnPurchaseFailed, unless a test has set
// UnityPurchasing.PaymentsSucceed = true; only then is ProcessPurchase called.
using UnityEngine.SceneManagement;

namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		// Set by tests only.
		public static bool PaymentsSucceed { get; set; }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			StoreController controller = new StoreController(listener, new ProductCollection(builder.products));
			SceneManager.Defer(() => listener.OnInitialized(controller));
		}

		private class StoreController : IStoreController
		{
			private readonly IStoreListener listener;

			public StoreController(IStoreListener listener, ProductCollection products)
			{
				this.listener = listener;
				this.products = products;
			}

			public ProductCollection products { get; private set; }

			public void InitiatePurchase(Product product)
			{
				SceneManager.Defer(() => {
					if (product == null || products.WithID(product.id) != product) {
						Debug.Log("Store: product unavailable");
						listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
					} else if (!PaymentsSucceed) {
						Debug.Log("Store: payment declined for " + product.id);
						listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
					} else {
						Debug.Log("Store: paid for " + product.id);
						listener.ProcessPurchase(new PurchaseEventArgs(product));
					}
				});
			}
		}
	}
}

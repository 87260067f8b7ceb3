using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Stores;

namespace CompleteProject
{
	/// <summary>
	/// Sells the question packs as non-consumables. A paid pack is recorded as "Y" in the purchases
	/// file and its questions are downloaded by the PurchaserProcessController on "_Manager".
	/// </summary>
	public class PurchaserController : MonoBehaviour, IStoreListener
	{
		public static class Constants
		{
			/// <summary>
			/// One field per pack, read by reflection in this order: keep nothing else here.
			/// </summary>
			public class ProductIDs
			{
				public string packageSimpsons = "com.unity3d.questionspack.packagesimpsons";
				public string packageMarvel = "com.unity3d.questionspack.packagemarvel";
			}

			/// <summary>
			/// The prefix of each pack's question file (prefix + language code), under the same
			/// field name as its product id, in the same order.
			/// </summary>
			public class FilesNames
			{
				public string packageSimpsons = "2_TheSimpsons_";
				public string packageMarvel = "3_Marvel_";
			}
		}

		private IStoreController storeController;

		void Start()
		{
			ConfigurationBuilder builder = new ConfigurationBuilder();
			Constants.ProductIDs productIDs = new Constants.ProductIDs();
			foreach (FieldInfo field in typeof(Constants.ProductIDs).GetFields())
			{
				builder.AddProduct(field.GetValue(productIDs).ToString(), ProductType.NonConsumable);
			}
			UnityPurchasing.Initialize(this, builder);
		}

		/// <summary>
		/// '.' and '-' become '_', so a product id can be a key of the settings and purchases files.
		/// </summary>
		public static string GetProductIDWithValidConfigCharacters(string id)
		{
			return id.Replace('.', '_').Replace('-', '_');
		}

		public void BuyQuestionsPackByProductID(string productID)
		{
			if (string.IsNullOrEmpty(productID))
			{
				Debug.Log("BuyQuestionsPackByProductID: no product selected");
				return;
			}
			if (storeController == null)
			{
				Debug.Log("BuyQuestionsPackByProductID: store not initialized, " + productID);
				return;
			}
			Product product = storeController.products.WithID(productID);
			if (product == null)
			{
				Debug.Log("BuyQuestionsPackByProductID: unknown product " + productID);
				return;
			}
			Debug.Log("Buying product: " + productID);
			storeController.InitiatePurchase(product);
		}

		public void OnInitialized(IStoreController controller)
		{
			Debug.Log("Store initialized");
			storeController = controller;
		}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
		{
			string productID = e.purchasedProduct.id;
			Debug.Log("Purchase completed: " + productID);
			Configuracion.changePurchase(GetProductIDWithValidConfigCharacters(productID), "Y");
			GameObject.Find("_Manager").GetComponent<PurchaserProcessController>().DownloadQuestionsFile(productID, true);
			return PurchaseProcessingResult.Complete;
		}

		public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
		{
			Debug.Log("Purchase failed: " + (product != null ? product.id : "no product") + ", " + reason);
		}
	}
}

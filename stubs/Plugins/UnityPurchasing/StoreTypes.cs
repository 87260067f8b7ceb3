// Stand-in for Unity IAP (UnityEngine.Purchasing): the products, the store listener and the
// store controller that PurchaserController uses.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	/// <summary>
	/// Only NonConsumable is defined in this stub; Unity IAP also has Consumable and Subscription.
	/// </summary>
	public enum ProductType
	{
		NonConsumable,
	}

	/// <summary>
	/// Unity IAP also has Pending, which this stub lacks.
	/// </summary>
	public enum PurchaseProcessingResult
	{
		Complete,
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined,
		ProductUnavailable,
	}

	public class Product
	{
		internal Product(string id, ProductType type)
		{
			this.id = id;
			this.type = type;
		}

		public string id { get; private set; }
		internal ProductType type { get; private set; }
	}

	public class ProductCollection
	{
		private readonly Dictionary<string, Product> products = new Dictionary<string, Product>();

		internal ProductCollection(IEnumerable<Product> products)
		{
			foreach (Product product in products)
				this.products[product.id] = product;
		}

		// null for an id the store was not configured with.
		public Product WithID(string id)
		{
			Product product;
			return id != null && products.TryGetValue(id, out product) ? product : null;
		}
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}

		public Product purchasedProduct { get; private set; }
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public class ConfigurationBuilder
	{
		internal readonly List<Product> products = new List<Product>();

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new Product(id, type));
			return this;
		}
	}
}

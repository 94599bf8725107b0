/*
 * Holds one store product. The constructor sets only the shared id and type, and the store IDs,
 * price and text fields are assigned afterwards.
 */
namespace Nortavik.IAP
{
	public class IAPProduct
	{
		public string id;

		public string appleProductId;

		public string googleProductId;

		public string amazonProductId;

		public IAPProductType productType;

		public string isoCurrencyCode;

		public decimal price;

		public string priceString;

		public string title;

		public string description;

		public IAPProduct(string id, IAPProductType type)
		{
			this.id = id;
			productType = type;
		}
	}
}

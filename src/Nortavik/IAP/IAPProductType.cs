namespace Nortavik.IAP
{
	/// <summary>
	/// Same order as the store's ProductType, so IAPManager passes it over by a cast.
	/// </summary>
	public enum IAPProductType
	{
		Consumable,
		NonConsumable,
		Subscription
	}
}

/*
 * A serializable setting for one product, editable in the Inspector. It holds the type, a shared
 * product ID, optional per-store IDs and the FairyGUI button that starts the purchase.
 */
using System;
using FairyGUI;
using UnityEngine;

namespace Nortavik.IAP
{
	[Serializable]
	public class IAPProductSetting
	{
		public IAPProductType productType;

		public string productId;

		/// <summary>
		/// The Header order values place this heading before the one on buyButton.
		/// </summary>
		[Header("Please specify id for each store if they are different than above.", order = 0)]
		public string appleProductId;

		public string googleProductId;

		public string amazonProductId;

		[Header("Button which acts as buy button", order = 1)]
		public GButton buyButton;

		public IAPProductSetting(string id, IAPProductType type)
		{
			productId = id;
			productType = type;
		}
	}
}

/*
 * Purchase products: a base that holds the store ID, a default product that carries its own title,
 * description, price, disabled flag and sprite, and a class attribute that names a product type.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

namespace WelbeVel.IAP{
	public class IAPProduct {
		public string ID;
	}

	public class DefaultProduct : IAPProduct {
		public string Title;
		public string Description;
		public string Price;
		public bool Disabled;
		public Sprite Sprite;

		/// <summary>
		/// Calls back at once with the product's own fields as the localized metadata, so no store
		/// is asked.
		/// </summary>
		public void GetProductMetadata (Action<ProductMetadata> callback)
		{
			callback (new ProductMetadata {
				localizedPriceString = this.Price,
				localizedTitle = this.Title,
				localizedDescription = this.Description
			});
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class IAPProductMenuAttribute : Attribute {
		public readonly Type ProductType;

		public IAPProductMenuAttribute (Type productType)
		{
			this.ProductType = productType;
		}
	}
}

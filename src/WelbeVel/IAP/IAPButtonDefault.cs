/*
 * Shows a DefaultProduct on a Unity button and keeps the button's interactability in step with the
 * product's Disabled flag. Awake caches the required UIButton for Start and ProductPurchase. Start
 * passes SetProductInfo to GetProductMetadata as a callback to fill the labels.
 */
using UnityEngine;
using WelbeVel.UI;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace WelbeVel.IAP{
	[RequireComponent (typeof(UIButton))]
	[IAPProductMenu(typeof(DefaultProduct))]
	public class IAPButtonDefault : IAPButton {

		public Text PriceText;
		public Text TitleText;
		public Text DescriptionText;
		public Image Image;

		protected UIButton button;

		protected override void Awake ()
		{
			base.Awake ();
			// RequireComponent makes sure a UIButton is present to fetch here.
			this.button = this.GetComponent<UIButton> ();
		}

		protected override void Start ()
		{
			base.Start ();
			DefaultProduct iapProduct = this.IAPProduct as DefaultProduct;

			// Products that are not DefaultProduct get no labels, image or interactability change.
			if (iapProduct == null) return;

			iapProduct.GetProductMetadata (this.SetProductInfo);

			this.button.Interactable = !iapProduct.Disabled;

			if (this.Image != null && iapProduct.Sprite != null) {
				this.Image.sprite = iapProduct.Sprite;
			}
		}
		
		/// <summary>
		/// Any Text field left unassigned is skipped.
		/// </summary>
		public virtual void SetProductInfo (ProductMetadata metadata)
		{
			if (PriceText != null) {
				PriceText.text = metadata.localizedPriceString;
			}

			if (TitleText != null) {
				TitleText.text = metadata.localizedTitle;
			}

			if (DescriptionText != null) {
				DescriptionText.text = metadata.localizedDescription;
			}
		}

		public override void ProductPurchase ()
		{
			DefaultProduct iapProduct = this.IAPProduct as DefaultProduct;
			// Re-read after a purchase, because the product's Disabled state may have changed.
			this.button.Interactable = !iapProduct.Disabled;
		}

		public override void FailPurchaseProduct (string errorMessage)
		{
			
		}
	}
}

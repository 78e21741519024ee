/*
 * The base for purchase buttons. Purchase asks Store to buy IAPProduct's ID, then calls
 * ProductPurchase on success or FailPurchaseProduct with the returned message; subclasses supply
 * both methods.
 */
using UnityEngine;
using UnityEngine.Purchasing;

namespace WelbeVel.IAP{
	public abstract class IAPButton : MonoBehaviour {

		public IAPProduct IAPProduct;

		protected virtual void Awake ()
		{
		}

		protected virtual void Start ()
		{
		}

		public void Purchase ()
		{
			string failureMessage;
			// IAPProduct must be set first, because a null product throws here.
			if (Store.Purchase (this.IAPProduct.ID, out failureMessage)) {
				ProductPurchase ();
			} else {
				FailPurchaseProduct (failureMessage);
			}
		}

		public abstract void ProductPurchase ();

		public abstract void FailPurchaseProduct (string errorMessage);
	}
}

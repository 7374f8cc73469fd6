/*
 * Declares what a platform in-app purchase bridge must provide: setup with an optional listener
 * object, product lookup, consumable purchase, validation and transaction consumption, with
 * results returned through callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public abstract class BridgeIAP
{
    public abstract void Init(GameObject listener = null);
    public abstract void RequestProductData(string[] storeProductsIds, System.Action<List<IAPProduct>> completionHandler);
    public abstract void SendProductsForValidation(System.Action<InAppTransaction> purchaseValidationHandler);
    public abstract void PurchaseConsumableProduct(string productId, System.Action<bool, string, InAppTransaction> completionHandler);
    public abstract void PuchaseFinishedEvent();
    public abstract void ConsumePurchase(InAppTransaction transaction);
}

/*
 * Adapts the BridgeIAP calls that IAPStoreManager makes onto the Prime31 Android billing API. Each
 * override forwards to Prime31.IAP or Prime31.GoogleIAB and logs around the call, and results come
 * back through the callbacks passed in rather than through return values.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class ComboBridge : BridgeIAP
{

    public override void Init(GameObject notUsed)
    {
		// The active key is read from IAPSettings on every call, so the value current at that
		// moment is the one used.
		string productKey = IAPSettings.Instance.IAPActiveKey;
        Debug.Log("iap>>init> --------");
        Prime31.IAP.init(productKey);
        Debug.Log("iap>>initOK>");
    }

    public override void RequestProductData(string[] storeProductsIds, Action<List<IAPProduct>> completionHandler)
    {
		Debug.Log("iap>>RequestProductData>");
        // The same id array is passed for both id parameters, and completionHandler receives the
        // product list.
        Prime31.IAP.requestProductData(storeProductsIds, storeProductsIds, completionHandler);
        Debug.Log("iap>>RequestProductData OK>");
    }

    public override void SendProductsForValidation(Action<InAppTransaction> purchaseValidationHandler)
    {
        Debug.Log("iap>>vp> validating transactions that are purchased but not consumed; this list of unprocessed transactions, come from play store");
        Debug.Log("iap>>vp> no of already purchased transactions: " + Prime31.IAP.androidPurchasedItems.Count);

        // Each purchase the Play store reports as owned is wrapped and handed to the handler in
        // turn; if there are none, the handler is never called.
        foreach (GooglePurchase purchase in Prime31.IAP.androidPurchasedItems)
        {
            InAppTransaction tr = new InAppTransaction(purchase);
            purchaseValidationHandler(tr);
        }
    }

    public override void PurchaseConsumableProduct(string productId, System.Action<bool, string, InAppTransaction> completionHandler)
    {

        Debug.Log("iap>>purchase consumable>");
        Prime31.IAP.purchaseNonconsumableProduct(productId, completionHandler);
        Debug.Log("iap>>purchase consumable> | finished");
    }

    public override void PuchaseFinishedEvent()
    {
        GoogleIAB.unbindService();
        Debug.Log("iap>>purchase finished>");
    }

    public override void ConsumePurchase(InAppTransaction transaction)
    {
        Debug.Log("iap>>consume>");
        // Consumption is keyed by product id alone.
        Prime31.GoogleIAB.consumeProduct(transaction.Transaction.productId);
    }
}

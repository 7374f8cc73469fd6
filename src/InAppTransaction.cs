/*
 * Wraps a Google Play purchase so the bridge and store manager can pass it around, and can rebuild
 * one from saved or server data. The PartialSetUp methods fill only the fields they are given and
 * return the same instance, so a call can be chained onto the constructor.
 */
using Prime31;
using SimpleJson;
using System.Collections.Generic;
using UnityEngine;

public class InAppTransaction
{
	private GooglePurchase _transaction;

	/// <summary>
	/// Leaves the purchase null until a PartialSetUp call fills it.
	/// </summary>
	public InAppTransaction()
	{
	}
	
	// Android
	public InAppTransaction(GooglePurchase purchase)
	{
		_transaction = purchase;
	}

	/// <summary>
	/// The transaction object used by the native billing bridge (android -> Prime31.GoogleIAB)
	/// </summary>
	public GooglePurchase Transaction
	{
		get
		{
			return _transaction;
		}
	}

	/* Setup methods */
	public InAppTransaction PartialSetUp(JSONNode jsonPayment)
	{
		// Backend field names are mapped to GooglePurchase keys: productCode to productId,
		// originalPurchaseAsJsonText to originalJson and paymentSeq to orderId; absent fields are
		// left out.
		Dictionary<string, object> dict = new Dictionary<string, object>();
		object jsonValue;
		if (jsonPayment.TryGetValue("productCode", out jsonValue))
		{
			dict.Add("productId", ConvertJson.ToString(jsonValue));
		}
		if (jsonPayment.TryGetValue("signature", out jsonValue))
		{
			dict.Add("signature", ConvertJson.ToString(jsonValue));
		}
		if (jsonPayment.TryGetValue("originalPurchaseAsJsonText", out jsonValue))
		{
			dict.Add("originalJson", ConvertJson.ToString(jsonValue));
		}
		if (jsonPayment.TryGetValue("paymentSeq", out jsonValue))
		{
			dict.Add("orderId", ConvertJson.ToString(jsonValue));
		}
		_transaction = new GooglePurchase(dict);
		return this;
	}
	
	/* Returns in app purchase transaction: android. Partial objects are also available from the selection screen because the purchase call
	was sent to play store*/
	public InAppTransaction PartialSetUp(string productId, string purchaseData, string signatureData)
	{
		// No orderId is set here, only the id, signature and original JSON.
		_transaction = new GooglePurchase (new Dictionary<string, object>{ 
			{ "productId", productId },
			{ "signature", signatureData },
			{ "originalJson", purchaseData }});
        
		return this;
	}
}

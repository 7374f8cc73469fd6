/*
 * Fills one in-app purchase card from an IAPStoreProduct: its name, price, gold amount and one
 * offering line per bundle entry. When the product has a timer, the card refreshes the countdown
 * once a second. SetProduct also wires the buy button to the stored product and logs the detail
 * view.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIStoreIAPProduct : MonoBehaviour
{
	public UILabel packName;
	public UILabel price;
	public UILabel goldAmount;
	public UILabel offering;
	public UILabel timeLeft;
	public UIButton buyButton;
	public UIButton moreButtonScript;

	private IAPStoreProduct m_Product;

	public void Set(IAPStoreProduct product, GameObject moreButton, bool addButtonCallback)
	{
		m_Product = product;
		// A special title replaces the pack name with the localized text of its key plus "Title".
		packName.text = string.IsNullOrEmpty(product.SpecialTitle) ? product.PackName : I2.Loc.ScriptLocalization.Get(product.SpecialTitle + "Title");
		price.text = product.Price;
		goldAmount.text = Utils.FormatNumber(product.GoldAmount);
		List<string> lines = new List<string>();
		if (product.ProductOffering != null)
		{
			foreach (StoreProductDisplay display in product.ProductOffering)
			{
				lines.Add(display.Amount + " " + display.Name);
			}
		}
		offering.text = string.Join("\n", lines.ToArray());
		NGUITools.SetActive(moreButtonScript.gameObject, addButtonCallback);
		// Stops any countdown left from a previous product before the card is reused.
		CancelInvoke("UpdateTimeLeft");
		NGUITools.SetActive(timeLeft.gameObject, product.HasTimer);
		if (product.HasTimer)
		{
			InvokeRepeating("UpdateTimeLeft", 0f, 1f);
		}
	}

	public void SetProduct(IAPStoreProduct product)
	{
		Set(product, null, false);
		EventDelegate.Set(buyButton.onClick, () => GameManager.Instance.BuyPackage(m_Product));
		GameManager.Instance.LogEnterMoreDetailsStorePack(product.ProductId);
	}

	private void UpdateTimeLeft()
	{
		// A negative time left shows as zero.
		timeLeft.text = Utils.FormatTime(Mathf.Max(0, m_Product.TimeLeft));
	}
}

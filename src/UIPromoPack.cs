/*
 * Fills a promo pack card from a store product, keeps its countdown ticking each second, and buys
 * the product on click.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPromoPack : MonoBehaviour
{
	public UILabel title;
	public UILabel description;
	public UILabel price;
	public UILabel offering;
	public UILabel timeLeft;
	public UIButton buyButton;

	private IAPStoreProduct m_Product;

	private void Awake()
	{
		EventDelegate.Set(buyButton.onClick, () => GameManager.Instance.BuyPackage(m_Product));
	}

	public void Set(string promoPackName, IAPStoreProduct product, bool isPopUp)
	{
		m_Product = product;
		gameObject.name = promoPackName;
		// Without a special title, the pack name is shown; otherwise the localization key is
		// SpecialTitle followed by "Title".
		title.text = string.IsNullOrEmpty(product.SpecialTitle) ? product.PackName : I2.Loc.ScriptLocalization.Get(product.SpecialTitle + "Title");
		description.text = product.SpecialDescription;
		price.text = product.Price;
		List<string> lines = new List<string>();
		if (product.ProductOffering != null)
		{
			foreach (StoreProductDisplay display in product.ProductOffering)
			{
				lines.Add(display.Amount + " " + display.Name);
			}
		}
		offering.text = string.Join("\n", lines.ToArray());
		if (isPopUp)
		{
			// Only the pop-up presentation logs the details view.
			GameManager.Instance.LogEnterMoreDetailsStorePack(product.ProductId);
		}
		// Cancelled first so calling Set again doesn't stack a second repeating update. The first
		// tick runs at once, and negative time shows as 0.
		CancelInvoke("UpdateTimeLeft");
		InvokeRepeating("UpdateTimeLeft", 0f, 1f);
	}

	private void UpdateTimeLeft()
	{
		timeLeft.text = Utils.FormatTime(Mathf.Max(0, m_Product.TimeLeft));
	}
}

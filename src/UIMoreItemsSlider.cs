/*
 * Lets the player pick how many of one item to buy or use. The action button passes the chosen
 * amount to the caller's callback, and cancel passes 0. SetAsBuy and SetAsUse set the mode and
 * then share Set, which resets the amount to 1.
 */
using System;
using UnityEngine;

public class UIMoreItemsSlider : MonoBehaviour
{
	public UILabel title;
	public UISprite icon;
	public UILabel amountLabel;
	public UILabel costLabel;
	public UIProgressBar slider;
	public UIButton minusButton;
	public UIButton plusButton;
	public UIButton maxButton;
	public UIButton actionButton;
	public UILabel actionLabel;
	public UIButton cancelButton;

	private Action<uint> m_Callback;
	private Item m_Item;
	private uint m_Max;
	private uint m_Amount;
	private bool m_IsBuy;

	private void Awake()
	{
		// Minus stops at 1; plus and max go through the clamp to m_Max in SetAmount.
		EventDelegate.Set(minusButton.onClick, () => SetAmount(m_Amount > 1 ? m_Amount - 1 : m_Amount));
		EventDelegate.Set(plusButton.onClick, () => SetAmount(m_Amount + 1));
		EventDelegate.Set(maxButton.onClick, () => SetAmount(m_Max));
		EventDelegate.Set(actionButton.onClick, () => m_Callback(m_Amount));
		EventDelegate.Set(cancelButton.onClick, () => m_Callback(0));
	}

	public void SetAsBuy(Action<uint> callback, bool fromAlliance, Item item, uint maxItems)
	{
		// The mode is set before Set because SetAmount reads it to show and fill the cost label.
		m_IsBuy = true;
		Set(callback, item, maxItems, I2.Loc.ScriptLocalization.Get("Buy"));
	}

	public void SetAsUse(Action<uint> callback, Item item, uint maxItems)
	{
		m_IsBuy = false;
		Set(callback, item, maxItems, I2.Loc.ScriptLocalization.Use);
	}

	private void Set(Action<uint> callback, Item item, uint maxItems, string action)
	{
		m_Callback = callback;
		m_Item = item;
		m_Max = maxItems;
		title.text = item.GetTitle();
		icon.spriteName = item.GetIconSpriteName();
		actionLabel.text = action;
		NGUITools.SetActive(costLabel.gameObject, m_IsBuy);
		SetAmount(1);
	}

	private void SetAmount(uint amount)
	{
		// Clamped to 0..m_Max and raised to 1 when any item is available. With m_Max 5, plus at 5
		// stays 5; with m_Max 0, the amount is 0, the bar empty and the action disabled.
		m_Amount = Math.Min(amount, m_Max);
		if (m_Amount == 0 && m_Max > 0)
		{
			m_Amount = 1;
		}
		amountLabel.text = m_Amount + "/" + m_Max;
		slider.value = m_Max > 0 ? (float)m_Amount / m_Max : 0f;
		if (m_IsBuy)
		{
			// Total gold is the unit cost times the amount: 3 items at 50 gold show 150.
			uint price = (uint)m_Item.GoldCost;
			costLabel.text = Utils.FormatNumber((long)(price * m_Amount));
		}
		actionButton.isEnabled = m_Amount > 0;
	}
}

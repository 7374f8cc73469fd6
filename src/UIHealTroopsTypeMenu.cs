/*
 * Popup for choosing how many injured troops of one tier and type to heal, from zero up to the
 * injured count; it opens at the full count, and OK hides it and passes the choice to the
 * hospital's SetSelected.
 */
using UnityEngine;

public class UIHealTroopsTypeMenu : MonoBehaviour
{
	public UILabel troopName;
	public UILabel amountLabel;
	public UIButton minusButton;
	public UIButton plusButton;
	public UIButton maxButton;
	public UIButton okButton;

	private string m_Tier;
	private string m_Type;
	private uint m_Max;
	private uint m_Amount;

	private void Awake()
	{
		// Without the guard, 0 - 1 on the unsigned amount would wrap to uint.MaxValue, which
		// SetAmount would then clamp to the maximum.
		EventDelegate.Set(minusButton.onClick, () => SetAmount(m_Amount > 0 ? m_Amount - 1 : 0));
		EventDelegate.Set(plusButton.onClick, () => SetAmount(m_Amount + 1));
		EventDelegate.Set(maxButton.onClick, () => SetAmount(m_Max));
		EventDelegate.Set(okButton.onClick, () =>
		{
			NGUITools.SetActive(gameObject, false);
			GameManager.Instance.uiScripts.uiHospital.SetSelected(m_Tier, m_Type, m_Amount);
		});
	}

	public void Show(string tier, string type, uint injured)
	{
		m_Tier = tier;
		m_Type = type;
		m_Max = injured;
		troopName.text = TroopTypes.GetNameFromTierAndType(ConvertJson.ToByte(tier), ConvertJson.ToByte(type));
		NGUITools.SetActive(gameObject, true);
		SetAmount(injured);
	}

	private void SetAmount(uint amount)
	{
		// Clamping caps every button at the injured count; for example, plus at 5/5 stays at 5/5.
		m_Amount = System.Math.Min(amount, m_Max);
		amountLabel.text = m_Amount + "/" + m_Max;
	}
}

using SimpleJson;
using UnityEngine;

public class UITrainTroopsMenu : MonoBehaviour
{
	public UISprite troopIcon;
	public UILabel troopName;
	public UILabel ownedAmount;
	public UILabel amountLabel;
	public UIButton minusButton;
	public UIButton plusButton;
	public UIButton maxButton;
	public UIButton trainButton;
	public UIButton infoButton;

	private Troop m_Troop;
	private uint m_Amount;

	private void Awake()
	{
		EventDelegate.Set(minusButton.onClick, () => SetAmount(m_Amount > 1 ? m_Amount - 1 : 1));
		EventDelegate.Set(plusButton.onClick, () => SetAmount(m_Amount + 1));
		EventDelegate.Set(maxButton.onClick, () => SetAmount(Game.Instance.TrainCapacity));
		EventDelegate.Set(trainButton.onClick, Train);
		EventDelegate.Set(infoButton.onClick, () => GameManager.Instance.uiModals.troopStats.Show(m_Troop));
	}

	public void ShowTrainMenu()
	{
		if (UIButton.current == null || !UIBarracksWindow.troopMenuEntries.TryGetValue(UIButton.current.gameObject, out m_Troop))
		{
			return;
		}
		troopName.text = m_Troop.Name;
		troopIcon.spriteName = "troop_tier_" + m_Troop.Tier + "_" + m_Troop.Type;
		ownedAmount.text = Utils.FormatNumber((long)OwnedAmount(Game.Instance.UserTroops, m_Troop.Tier, m_Troop.Type));
		NGUITools.SetActive(gameObject, true);
		SetAmount(1);
	}

	public static uint OwnedAmount(JSONNode troops, object tier, object type)
	{
		object amount;
		if (troops == null || troops[tier.ToString()] == null || !troops[tier.ToString()].TryGetValue(type.ToString(), out amount))
		{
			return 0;
		}
		return ConvertJson.ToUInt32(amount);
	}

	private void SetAmount(uint amount)
	{
		m_Amount = System.Math.Max(1u, System.Math.Min(amount, Game.Instance.TrainCapacity));
		amountLabel.text = m_Amount.ToString();
		trainButton.isEnabled = Game.Instance.TrainCapacity > 0 && (Game.Instance.TrainTimer == null || Game.Instance.TrainTimer.TimeLeft <= 0);
	}

	private void Train()
	{
		GameManager.Instance.StartTrain((uint)m_Troop.Tier, (uint)m_Troop.Type, m_Amount);
		NGUITools.SetActive(gameObject, false);
	}
}

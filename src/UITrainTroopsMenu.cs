/*
 * Trains a chosen troop kind. ShowTrainMenu looks up the troop for the pressed barracks button,
 * fills both panels and starts at an amount of 1. The plus, minus and max buttons, the slider and
 * the typed field all go through SetAmount. SetAmount clamps the amount, redraws costs, upkeep and
 * time, and syncs the slider and field. It enables training only when the cost is affordable and
 * no training is running. Train sends the tier, type and amount and hides the menu.
 */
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
	public TrainTroopsDisplay display;

	private Troop m_Troop;
	private uint m_Amount;

	private void Awake()
	{
		// Minus never goes below 1.
		EventDelegate.Set(minusButton.onClick, () => SetAmount(m_Amount > 1 ? m_Amount - 1 : 1));
		EventDelegate.Set(plusButton.onClick, () => SetAmount(m_Amount + 1));
		EventDelegate.Set(maxButton.onClick, () => SetAmount(Game.Instance.TrainCapacity));
		EventDelegate.Set(trainButton.onClick, Train);
		EventDelegate.Set(infoButton.onClick, () => GameManager.Instance.uiModals.troopStats.Show(m_Troop));
		EventDelegate.Set(display.trainButton.onClick, Train);
		// The slider maps 0 to 1 onto 0 to TrainCapacity; with a capacity of 100, a value of 0.25
		// gives 25.
		EventDelegate.Set(display.amountSlider.onChange, () => SetAmount((uint)Mathf.RoundToInt(display.amountSlider.value * Game.Instance.TrainCapacity)));
		EventDelegate.Set(display.amount.onChange, () =>
		{
			uint typed;
			// Text that is not a non-negative whole number is ignored and the amount stays as it
			// was.
			if (uint.TryParse(display.amount.value, out typed))
			{
				SetAmount(typed);
			}
		});
	}

	public void ShowTrainMenu()
	{
		// Does nothing unless it was called from a button registered in
		// UIBarracksWindow.troopMenuEntries, whose lookup fills m_Troop.
		if (UIButton.current == null || !UIBarracksWindow.troopMenuEntries.TryGetValue(UIButton.current.gameObject, out m_Troop))
		{
			return;
		}
		troopName.text = m_Troop.Name;
		troopIcon.spriteName = "troop_tier_" + m_Troop.Tier + "_" + m_Troop.Type;
		ownedAmount.text = Utils.FormatNumber((long)OwnedAmount(Game.Instance.UserTroops, m_Troop.Tier, m_Troop.Type));
		string[] against;
		display.name.text = m_Troop.Name;
		display.type.text = TroopTypes.names[m_Troop.Type];
		display.troopIcon.spriteName = troopIcon.spriteName;
		display.troopStrong.text = Game.Instance.TroopStrongAgainst.TryGetValue(m_Troop.Type, out against) ? string.Concat(against) : string.Empty;
		display.troopWeak.text = Game.Instance.TroopWeakAgainst.TryGetValue(m_Troop.Type, out against) ? string.Concat(against) : string.Empty;
		NGUITools.SetActive(gameObject, true);
		SetAmount(1);
	}

	/// <summary>
	/// Reads troops[tier][type], keyed by the string forms of tier and type; a null tree, a missing
	/// tier or a missing type gives 0.
	/// </summary>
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
		// Clamps to 1 through TrainCapacity: with capacity 40, 0 becomes 1 and 55 becomes 40. With
		// capacity 0 the amount is still 1, and the capacity check below keeps training off.
		m_Amount = System.Math.Max(1u, System.Math.Min(amount, Game.Instance.TrainCapacity));
		amountLabel.text = m_Amount.ToString();
		// The costs of the amount, by resource id (stone, wood, iron, food, silver); the train button is off when one exceeds the city's stock.
		UILabel[] costs = { null, display.stoneResourceAmount, display.woodResourceAmount, display.ironResourceAmount, display.foodResourceAmount, display.silverResourceAmount };
		bool affordable = true;
		for (int resource = ResourcesTypes.STONE; resource <= ResourcesTypes.SILVER; resource++)
		{
			// The product is taken in ulong, so for example a cost of 50 at amount 300 gives
			// 15000.
			ulong cost = (ulong)m_Troop.Cost(resource) * m_Amount;
			costs[resource].text = Utils.FormatNumber(cost);
			affordable &= cost <= Game.Instance.getResource(resource).Amount;
		}
		display.upkeep.text = Utils.FormatNumber((ulong)m_Troop.Upkeep * m_Amount);
		display.trainDuration.text = Utils.FormatTime((float)m_Troop.TrainTime * m_Amount);
		display.amountSlider.value = (float)m_Amount / Game.Instance.TrainCapacity;
		display.amount.value = m_Amount.ToString();
		// Training also needs a free queue, meaning no train timer or one that has run out.
		trainButton.isEnabled = affordable && Game.Instance.TrainCapacity > 0 && (Game.Instance.TrainTimer == null || Game.Instance.TrainTimer.TimeLeft <= 0);
		display.trainButton.isEnabled = trainButton.isEnabled;
	}

	private void Train()
	{
		GameManager.Instance.StartTrain((uint)m_Troop.Tier, (uint)m_Troop.Type, m_Amount);
		NGUITools.SetActive(gameObject, false);
	}
}

// An active boost of the player; a player "boosts" node is {"timeLeft": seconds, "bonus": percent}. Counts down.
using System;
using SimpleJson;

public class Booster
{
	/// <summary>
	/// An absolute expiry lets TimeLeft keep counting down without further updates.
	/// </summary>
	private DateTime m_ExpireAt;

	public Booster(int timeLeft, int bonusValue, string boosterName)
	{
		m_ExpireAt = DateTime.UtcNow.AddSeconds(timeLeft);
		BonusValue = bonusValue;
		BoosterName = boosterName;
	}

	public Booster(JSONNode data, string boosterName) : this(ConvertJson.ToInt32(data.GetValue("timeLeft")), ConvertJson.ToInt32(data.GetValue("bonus")), boosterName)
	{
	}

	public int BonusValue { get; private set; }
	public string BoosterName { get; private set; }

	public int TimeLeft
	{
		get
		{
			double seconds = (m_ExpireAt - DateTime.UtcNow).TotalSeconds;
			// Rounds up, so 0.2 s left still reads 1; after expiry it stays 0.
			return seconds > 0 ? (int)Math.Ceiling(seconds) : 0;
		}
	}

	public bool IsPeaceShield()
	{
		return BoosterName == "peaceShield";
	}

	public bool IsKingdomPassBooster()
	{
		// Compares against the name AvailableBoosts holds under the kingdomPass key, not against a
		// literal.
		return BoosterName == ItemsHandler.AvailableBoosts["kingdomPass"];
	}
}

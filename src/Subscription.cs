// A store subscription of the player: its pack, daily rewards (items, gold), end, special title and whether today's reward is collected.
using System;
using SimpleJson;

public class Subscription
{
	private JSONArray m_Items;
	private int m_Gold;
	private DateTime m_FinishAt;
	private string m_SpecialTitle;

	public Subscription(int packId, JSONArray items, int gold, object finishAt, string specialTitle, bool collected)
	{
		PackId = packId;
		m_Items = items;
		m_Gold = gold;
		if (finishAt is DateTime)
		{
			m_FinishAt = (DateTime)finishAt;
		}
		else
		{
			DateTime? date = Utils.GetDateValue(finishAt);
			m_FinishAt = date.HasValue ? date.Value : DateTime.MinValue;
		}
		m_SpecialTitle = specialTitle;
		IsCollected = collected;
	}

	public int PackId { get; private set; }
	public bool IsCollected { get; set; }
}

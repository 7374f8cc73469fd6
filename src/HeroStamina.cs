/*
 * Holds one stamina snapshot read from JSON (amount, hourly production, capacity, update time) and
 * works out the current stamina from the time elapsed since that snapshot.
 */
using System;
using SimpleJson;

public class HeroStamina {

	private int m_Amount;
	private int m_Production;
	private int m_Capacity;
	private DateTime m_UpdatedAt;

	public HeroStamina() {}

	public HeroStamina(JSONNode json)
    {
		m_Amount = ConvertJson.ToInt32(json.GetValue("amount"));
		m_Production = ConvertJson.ToInt32(json.GetValue("production"));
		m_Capacity = ConvertJson.ToInt32(json.GetValue("capacity"));

		string updatedAt = ConvertJson.ToString(json.GetValue("updatedAt"));
		DateTime tempoDateTime;
		// Accepts only UTC timestamps with exactly three fractional digits; on any other text
		// m_UpdatedAt keeps its default value.
		if (DateTime.TryParseExact(updatedAt, "yyyy-MM-dd'T'HH:mm:ss.fff'Z'", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal, out tempoDateTime)) {
			m_UpdatedAt = tempoDateTime;
		}
		}

	public int Amount
    {
		get{
			// A stored amount at or above capacity reports capacity. Otherwise regeneration is
			// seconds elapsed times hourly production over 3600, truncated and capped: production
			// 60 after 90 seconds adds 1 (1.5 truncated).
			if(m_Amount >= m_Capacity)
            {
				return m_Capacity;
			}
            else
            {
				DateTime now = DateTime.UtcNow + Game.Instance.TimeOffset;
				TimeSpan span = now - m_UpdatedAt;

				if(m_Amount < m_Capacity)
                {
					int amount = (int)(span.TotalSeconds * m_Production / 3600);

					if(m_Amount + amount < m_Capacity)
                    {
						return m_Amount + amount;
					}
                    else
                    {
						return m_Capacity;
					}
				}
                else
                {
					return m_Amount;
				}
			}
		}
	}

	public int Production
    {
		get{ return m_Production; }
	}

	public int Capacity
    {
		get{ return m_Capacity; }
	}

	public DateTime UpdatedAt{
		get{ return m_UpdatedAt; }
	}
}

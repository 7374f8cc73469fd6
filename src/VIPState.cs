// The player's VIP state ("vip", onRefreshVip): {level, expireAt (ISO date)}; active while expireAt lies ahead.
using System;
using SimpleJson;

public class VIPState
{
	private DateTime m_ExpireAt = DateTime.MinValue;

	public VIPState()
	{
	}

	public VIPState(JSONNode data)
	{
		Level = ConvertJson.ToUInt32(data.GetValue("level"));
		DateTime? expireAt = Utils.GetDateValue(data.GetValue("expireAt"));
		if (expireAt.HasValue)
		{
			m_ExpireAt = expireAt.Value;
		}
	}

	public uint Level { get; private set; }

	public bool IsActive
	{
		get { return Utils.GetTimeLeft(m_ExpireAt) > 0; }
	}
}

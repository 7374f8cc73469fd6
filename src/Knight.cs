// A knight of the config "knights" ({"<id>": node}); the player's hired knights ({id, finishAt}) set IsHired and ExpireTime.
using System;
using SimpleJson;

public class Knight
{
	private uint m_Id;

	public Knight(uint id, JSONNode data)
	{
		m_Id = id;
	}

	public bool IsHired { get; set; }
	public DateTime ExpireTime { get; set; }
}

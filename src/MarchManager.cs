using System.Collections.Generic;
using SimpleJson;

// The marches shown on the kingdom map, by march "id".
public class MarchManager
{
	private static MarchManager instance;

	private List<ulong> m_MarchIds = new List<ulong>();

	public List<March> Marches = new List<March>();

	public static MarchManager Instance
	{
		get
		{
			if (instance == null)
				instance = new MarchManager();
			return instance;
		}
	}

	public void AddMarch(JSONNode marchJson)
	{
		ulong id = ConvertJson.To_UInt64(marchJson.GetValue("id"));
		int index = m_MarchIds.IndexOf(id);
		March march = new March(marchJson);
		if (index >= 0)
		{
			Marches[index] = march;
		}
		else
		{
			m_MarchIds.Add(id);
			Marches.Add(march);
		}
	}

	public void ClearMarches()
	{
		m_MarchIds.Clear();
		Marches.Clear();
	}

	// March slots: one, plus the march slot research, less the player's marches, gatherings, reinforcements and rallies.
	public int NrOfAvailableMarchesLeft
	{
		get
		{
			int slots = 1 + Game.Instance.Requirements.ResearchRequirements.GetExtraMarchSlot();
			int used = GameManager.Instance.PlayerMarchesInfo.Count + GameManager.Instance.PlayerGatheringsInfo.Count + Game.Instance.ActiveReinforcements.Count + OffensiveRalliesInvolved;
			return slots - used;
		}
	}

	public int OffensiveRalliesInvolved
	{
		get
		{
			return Game.Instance.Rallies.Count;
		}
	}
}

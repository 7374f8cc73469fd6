// A hero equipment item of the config "heroEquipment" ({"<rarity>": {"<item>": node}}): {id, type (helmet, weapon, ...),
// group (a HeroEquipmentState.EquipmentGroups name), bonuses: {"<bonusId>": [bonus at level 1, level 2, ...]}}.
using System.Collections.Generic;
using SimpleJson;

public class EquipmentItemDefinition
{
	/// <summary>
	/// Bonus id -&gt; one value per item level, index 0 being level 1.
	/// </summary>
	private Dictionary<int, float[]> m_Bonuses = new Dictionary<int, float[]>();

	public int EquipmentId { get; private set; }
	public string ItemType { get; private set; }
	public string ItemGroup { get; private set; }

	/// <summary>
	/// Fills the definition from one config node and returns this, so it can be chained after new.
	/// </summary>
	public EquipmentItemDefinition Init(JSONNode data)
	{
		EquipmentId = ConvertJson.ToInt32(data.GetValue("id"));
		ItemType = ConvertJson.ToString(data.GetValue("type"));
		ItemGroup = ConvertJson.ToString(data.GetValue("group"));
		// Clearing first lets Init be called again without keeping bonuses from an earlier node.
		m_Bonuses.Clear();
		JSONNode bonuses = data.GetValue("bonuses");
		if (bonuses != null)
		{
			foreach (KeyValuePair<string, JSONNode> bonus in bonuses.NodesWithKeys)
			{
				// One float per array entry of this bonus, in config order.
				float[] values = new float[bonus.Value.Count];
				for (int i = 0; i < values.Length; i++)
				{
					values[i] = ConvertJson.ToFloat(bonus.Value[i]);
				}
				// Keys are parsed to ints, and a repeated id keeps the last array read.
				m_Bonuses[ConvertJson.ToInt32(bonus.Key)] = values;
			}
		}
		return this;
	}

	/// <summary>
	/// Looks up the bonus array by the enum's int value and picks the entry for the item level.
	/// </summary>
	internal float GetBonus(Bonuses.Type type, int level)
	{
		float[] values;
		// A level below 1, an unknown bonus or an empty array gives 0.
		if (level < 1 || !m_Bonuses.TryGetValue((int)type, out values) || values.Length == 0)
		{
			return 0f;
		}
		// Levels past the array use its last value: with [5, 10, 15], level 2 gives 10 and level 7
		// gives 15.
		return values[level > values.Length ? values.Length - 1 : level - 1];
	}
}

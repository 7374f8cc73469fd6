/*
 * Two plain holders pair a preset slot number and display name with an int-to-int value map.
 * MarchPresetDefinition and the three-argument PresetDefinition.Init store the caller's map as
 * given. The JSON overload of PresetDefinition.Init builds the map from a node's "name" and
 * "preset" entries. Each Init returns the instance, so a call reads new
 * PresetDefinition().Init(...).
 */
using System.Collections.Generic;
using SimpleJson;

public class MarchPresetDefinition
{
    public int SlotId { get; set; }

    public string SlotName { get; set; }

    public Dictionary<int, int> PresetValues { get; set; }

    public MarchPresetDefinition Init(int slot, string name, Dictionary<int, int> presetValues)
    {
        PresetValues = new Dictionary<int, int>();
        
        this.SlotId = slot;
        this.SlotName = name;
        this.PresetValues = presetValues;

        return this;
    }
}

public class PresetDefinition
{
	public int PresetSlot { get; set; }

	public string PresetName { get; set; }

    public Dictionary<int, int> PresetsValues { get; set; }

	/// <summary>
	/// Reads the display name from "name" and fills PresetsValues from the children of "preset",
	/// converting each key and value with ConvertJson.ToInt32.
	/// </summary>
	public PresetDefinition Init(int presetSlot, JSONNode data)
	{
		PresetsValues = new Dictionary<int, int>();
		
		this.PresetSlot = presetSlot;
		this.PresetName = ConvertJson.ToString(data.GetValue("name"));

		object introPresetValues;
		data.TryGetValue("preset", out introPresetValues);

		// When no "preset" value comes back, PresetsValues stays an empty map, not null.
		if (introPresetValues != null)
		{
			var items = (introPresetValues as JSONNode).NodesWithKeys.GetEnumerator();
            
            while (items.MoveNext())
            {
                int index = ConvertJson.ToInt32(items.Current.Key);
                int value = ConvertJson.ToInt32(items.Current.Value);
                // The indexer overwrites, so two JSON keys that convert to the same int, such as
                // "1" and "01", keep only the later value.
                this.PresetsValues[index] = value;
            }
		}

		return this;
	}

    public PresetDefinition Init(int presetSlot, string presetName, Dictionary<int, int> presetValues)
	{
		PresetsValues = new Dictionary<int, int>();
		
		this.PresetSlot = presetSlot;
		this.PresetName = presetName;
		this.PresetsValues = presetValues;

		return this;
	}
}

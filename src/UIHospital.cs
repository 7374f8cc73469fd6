/*
 * Lists injured troops per tier and type, and heals a chosen amount of each, either normally or
 * instantly for gold. Selections are kept in m_Selected under "<tier>_<type>" keys. Enabling the
 * view preselects every injured troop, the per-type popup changes one entry through SetSelected,
 * and UpdateView clamps all of them to the current injured counts. While enabled, the view redraws
 * on GameManager.UpdateInjuredTroops.
 */
using System.Collections.Generic;
using SimpleJson;
using UnityEngine;

// Injured troops: Game.UserInjuredTroops { "<tier>": { "<type>": count } }; heals the same shape.
public class UIHospital : MonoBehaviour
{
	public UIGrid grid;
	public GameObject rowPrefab;
	public UILabel totalLabel;
	public UIButton healButton;
	public UIButton instantHealButton;
	public UILabel instantHealCostLabel;

	public const int GoldPerTroop = 2;

	private Dictionary<string, uint> m_Selected = new Dictionary<string, uint>();

	private void Awake()
	{
		EventDelegate.Set(healButton.onClick, () => Heal(false));
		EventDelegate.Set(instantHealButton.onClick, () => Heal(true));
	}

	private void OnEnable()
	{
		GameManager.UpdateInjuredTroops += UpdateView;
		m_Selected.Clear();
		foreach (KeyValuePair<string, JSONNode> tier in Injured())
		{
			foreach (KeyValuePair<string, JSONNode> type in tier.Value.NodesWithKeys)
			{
				m_Selected[tier.Key + "_" + type.Key] = ConvertJson.ToUInt32(type.Value);
			}
		}
		UpdateView();
	}

	private void OnDisable()
	{
		GameManager.UpdateInjuredTroops -= UpdateView;
	}

	private IEnumerable<KeyValuePair<string, JSONNode>> Injured()
	{
		JSONNode injured = Game.Instance.UserInjuredTroops;
		// A null troop record is treated as no injured troops.
		return injured != null ? injured.NodesWithKeys : new List<KeyValuePair<string, JSONNode>>();
	}

	public void SetSelected(string tier, string type, uint amount)
	{
		m_Selected[tier + "_" + type] = amount;
		UpdateView();
	}

	public void UpdateView()
	{
		Utils.ClearChildren(grid.transform);
		uint total = 0;
		Dictionary<string, uint> selectedNow = new Dictionary<string, uint>();
		foreach (KeyValuePair<string, JSONNode> tier in Injured())
		{
			foreach (KeyValuePair<string, JSONNode> type in tier.Value.NodesWithKeys)
			{
				string tierKey = tier.Key;
				string typeKey = type.Key;
				uint injured = ConvertJson.ToUInt32(type.Value);
				uint selected;
				m_Selected.TryGetValue(tierKey + "_" + typeKey, out selected);
				// Clamping keeps a selection valid after the counts drop; for example, 10 selected
				// with 7 injured becomes 7.
				selected = System.Math.Min(selected, injured);
				selectedNow[tierKey + "_" + typeKey] = selected;
				total += selected;
				GameObject row = NGUITools.AddChild(grid.gameObject, rowPrefab);
				row.name = tierKey + "_" + typeKey;
				row.GetComponent<UIInjuredTroopButton>().Set(injured, selected, ConvertJson.ToUInt32(tierKey), ConvertJson.ToUInt32(typeKey), TroopTypes.GetNameFromTierAndType(ConvertJson.ToByte(tierKey), ConvertJson.ToByte(typeKey)), "troop_tier_" + tierKey + "_" + typeKey);
				// tierKey, typeKey and injured are declared inside the loop, so each row's popup
				// opens for its own troop type.
				EventDelegate.Set(row.GetComponent<UIButton>().onClick, () => GameManager.Instance.uiScripts.uiHealTroopsTypeMenu.Show(tierKey, typeKey, injured));
			}
		}
		// Replacing the map drops selections for pairs that are no longer injured, so Heal never
		// sends them.
		m_Selected = selectedNow;
		grid.Reposition();
		totalLabel.text = Utils.FormatNumber((long)total);
		instantHealCostLabel.text = Utils.FormatNumber((long)(total * GoldPerTroop));
		// Both heal buttons stay disabled while a heal timer is still running or when nothing is
		// selected.
		bool healing = Game.Instance.HealTimer != null && Game.Instance.HealTimer.TimeLeft > 0;
		healButton.isEnabled = instantHealButton.isEnabled = total > 0 && !healing;
	}

	private void Heal(bool instant)
	{
		uint total = 0;
		foreach (uint amount in m_Selected.Values)
		{
			total += amount;
		}
		// An instant heal costs GoldPerTroop per troop, so 25 troops cost 50 gold; without enough
		// gold, nothing is sent.
		if (instant && !GameManager.Instance.CheckIfEnoughGoldAvailable((int)(total * GoldPerTroop)))
		{
			return;
		}
		JSONClass troops = new JSONClass();
		foreach (KeyValuePair<string, uint> selected in m_Selected)
		{
			if (selected.Value == 0)
			{
				continue;
			}
			// Zero amounts are skipped; each key is split back into tier and type, and each tier
			// object is created the first time it is needed.
			string[] key = selected.Key.Split('_');
			if (troops[key[0]] == null)
			{
				troops.Add(key[0], new JSONClass());
			}
			((JSONClass)troops[key[0]]).Add(key[1], new JSONData((int)selected.Value));
		}
		GameManager.Instance.StartHeal(troops, instant);
	}
}

/*
 * Chooses troops either for a march to a target or for a saved preset slot. The mode is set by
 * m_PresetSlot: -1 marches, and 0 and up edits that slot. Both entry points end in Open, which
 * switches the buttons and preset name field for the mode, clears the grid and lists the player's
 * troops with one input per tier and type. Inputs write into m_Selected and refresh the totals;
 * StartMarch, SavePreset and ResetPreset read m_Selected through TroopsJson.
 */
using System.Collections;
using System.Collections.Generic;
using SimpleJson;
using UnityEngine;

// Troops picked per "<tier>_<type>"; march presets are Game.MarchPresets[slot] = { "name", "troops": { "<tier>": { "<type>": n } }, "hero": 1 }.
public class UISelectMarchTroops : MonoBehaviour
{
	public UILabel title;
	public UIGrid grid;
	public GameObject troopRowPrefab;
	public UILabel marchSize;
	public UILabel marchTime;
	public GameObject lordSelectorHolder;
	public UIInput presetName;
	public UIButton marchButton;
	public UIButton saveButton;
	public UIButton resetButton;

	private March.Type m_Type = March.Type.Attack;
	private Vector2 m_Target;
	private uint m_MaxSize;
	/// <summary>
	/// -1 means march mode; set by ShowSelectMarchTroops and OnEnablePresets.
	/// </summary>
	private int m_PresetSlot = -1;
	/// <summary>
	/// Rally wait time passed to StartRally; changed only by SetRallyMinutes.
	/// </summary>
	private int m_RallyMinutes = 5;
	/// <summary>
	/// Amount per "&lt;tier&gt;_&lt;type&gt;" key, cleared by ClearView and filled by ListTroops.
	/// </summary>
	private Dictionary<string, uint> m_Selected = new Dictionary<string, uint>();

	private void Awake()
	{
		EventDelegate.Set(marchButton.onClick, StartMarch);
		EventDelegate.Set(saveButton.onClick, SavePreset);
		EventDelegate.Set(resetButton.onClick, ResetPreset);
	}

	public void ShowSelectMarchTroops()
	{
		ShowSelectMarchTroops(March.Type.None, Vector2.zero, 0);
	}

	// Type None and no target: the march goes to the active tile, its kind by what stands there.
	public void ShowSelectMarchTroops(March.Type marchType, Vector2 targetCoordinates, uint maxTargetMarchSize)
	{
		WorldTile tile = GameManager.Instance.activeKingdomTile;
		if (marchType == March.Type.None)
		{
			// A monster tile gives AttackMonster, a gather point gives Gather, and any other tile
			// or no tile gives Attack.
			marchType = tile == null ? March.Type.Attack : tile.cacheResource is MonsterCacheResource ? March.Type.AttackMonster : tile.cacheResource is GatherPointCacheResource ? March.Type.Gather : March.Type.Attack;
		}
		// A zero vector counts as no target.
		if (targetCoordinates == Vector2.zero && tile != null)
		{
			targetCoordinates = tile.GetGridPosition();
		}
		m_Type = marchType;
		m_Target = targetCoordinates;
		m_MaxSize = maxTargetMarchSize;
		// Clears any preset slot so the window opens in march mode.
		m_PresetSlot = -1;
		Open();
	}

	public void OnEnablePresets(int slotIndex)
	{
		// The type and target from the last march call stay as they were.
		m_PresetSlot = slotIndex;
		Open();
	}

	public void SetRallyMinutes(int minutes)
	{
		m_RallyMinutes = minutes;
	}

	private void Open()
	{
		bool editingPreset = m_PresetSlot >= 0;
		title.text = editingPreset ? I2.Loc.ScriptLocalization.Get("MarchPresets") : m_Type.ToString();
		NGUITools.SetActive(marchButton.gameObject, !editingPreset);
		NGUITools.SetActive(saveButton.gameObject, editingPreset);
		// Reset is offered only for a slot that already holds a preset.
		NGUITools.SetActive(resetButton.gameObject, editingPreset && Game.Instance.MarchPresets.ContainsKey(m_PresetSlot));
		NGUITools.SetActive(presetName.gameObject, editingPreset);
		JSONNode preset;
		presetName.value = editingPreset && Game.Instance.MarchPresets.TryGetValue(m_PresetSlot, out preset) ? ConvertJson.ToString(preset.GetValue("name")) : string.Empty;
		UIWindow.Show(GetComponent<UIPanel>());
		// Cleared before listing so m_Selected holds only the rows now shown.
		ClearView();
		ListTroops(m_PresetSlot);
		lordSelectorHolder.GetComponent<UILordSelectorTroopsMenu>().ShouldShowLordActive(m_PresetSlot);
	}

	public void ClearView()
	{
		Utils.ClearChildren(grid.transform);
		m_Selected.Clear();
	}

	public void ListTroops(int presetIndex)
	{
		JSONNode preset;
		JSONNode presetTroops = Game.Instance.MarchPresets.TryGetValue(presetIndex, out preset) ? preset.GetValue("troops") : null;
		JSONNode troops = Game.Instance.UserTroops;
		if (troops == null)
		{
			return;
		}
		foreach (KeyValuePair<string, JSONNode> tier in troops.NodesWithKeys)
		{
			foreach (KeyValuePair<string, JSONNode> type in tier.Value.NodesWithKeys)
			{
				uint owned = ConvertJson.ToUInt32(type.Value);
				// Without a preset, troops the player has none of are skipped. With one, every
				// type is listed so the preset can name troops not yet owned.
				if (owned == 0 && presetTroops == null)
				{
					continue;
				}
				string key = tier.Key + "_" + type.Key;
				uint wanted = presetTroops != null ? UITrainTroopsMenu.OwnedAmount(presetTroops, tier.Key, type.Key) : 0;
				// Preset editing keeps the wanted amount, while marching caps it at what is owned:
				// a preset of 500 with 300 owned gives 500 and 300 respectively.
				m_Selected[key] = m_PresetSlot >= 0 ? wanted : System.Math.Min(wanted, owned);
				GameObject row = NGUITools.AddChild(grid.gameObject, troopRowPrefab);
				row.name = key;
				row.GetComponent<UILabel>().text = TroopTypes.GetNameFromTierAndType(ConvertJson.ToByte(tier.Key), ConvertJson.ToByte(type.Key)) + " (" + Utils.FormatNumber((long)owned) + ")";
				UIInput input = row.GetComponent<UIInput>();
				input.value = m_Selected[key].ToString();
				EventDelegate.Set(input.onChange, () =>
				{
					uint amount;
					// Text that doesn't parse counts as 0.
					uint.TryParse(input.value, out amount);
					m_Selected[key] = m_PresetSlot >= 0 ? amount : System.Math.Min(amount, owned);
					UpdateTotals();
				});
			}
		}
		grid.Reposition();
		UpdateTotals();
	}

	private uint Total
	{
		get
		{
			uint total = 0;
			foreach (uint amount in m_Selected.Values)
			{
				total += amount;
			}
			return total;
		}
	}

	/// <summary>
	/// Keys are split back into tier and type and zero amounts are dropped, so {"1_2": 100, "2_1":
	/// 0} becomes {"1": {"2": 100}}.
	/// </summary>
	private JSONClass TroopsJson()
	{
		JSONClass troops = new JSONClass();
		foreach (KeyValuePair<string, uint> selected in m_Selected)
		{
			if (selected.Value == 0)
			{
				continue;
			}
			string[] key = selected.Key.Split('_');
			// Creates the tier object the first time that tier appears.
			if (troops[key[0]] == null)
			{
				troops.Add(key[0], new JSONClass());
			}
			((JSONClass)troops[key[0]]).Add(key[1], new JSONData((int)selected.Value));
		}
		return troops;
	}

	private float Duration
	{
		get
		{
			// Speed is the bonus-adjusted factor for a base of 1 and this march type. The time
			// runs from the player's city to the target.
			float speed = Game.Instance.Bonuses.GetMarchRealSpeed(1f, false, m_Type);
			return March.GetMarchTotalTimePreview(new Vector2(Game.Instance.User.X, Game.Instance.User.Y), m_Target, speed);
		}
	}

	private void UpdateTotals()
	{
		uint total = Total;
		// With a limit, the size reads total/limit, for example 800/1000 before number formatting.
		marchSize.text = Utils.FormatNumber((long)total) + (m_MaxSize > 0 ? "/" + Utils.FormatNumber((long)m_MaxSize) : string.Empty);
		marchTime.text = m_PresetSlot >= 0 ? string.Empty : Utils.FormatTime(Duration);
		// A march needs at least one troop and, when m_MaxSize is non-zero, no more than that
		// limit: 1200 against 1000 disables it.
		marchButton.isEnabled = total > 0 && (m_MaxSize == 0 || total <= m_MaxSize);
		saveButton.isEnabled = total > 0;
	}

	private bool LordActive
	{
		get { return lordSelectorHolder.GetComponent<UILordSelectorTroopsMenu>().LordActive; }
	}

	private void StartMarch()
	{
		// Both rally types start a rally with the chosen wait minutes; every other type is a
		// direct march.
		if (m_Type == March.Type.RallyStart || m_Type == March.Type.Rally)
		{
			GameManager.Instance.StartRally(m_RallyMinutes, m_Target, TroopsJson(), LordActive);
		}
		else
		{
			GameManager.Instance.StartMarch(m_Target, m_Type, Duration, TroopsJson(), LordActive);
		}
		UIWindow.ShowClean(null, true);
	}

	private void SavePreset()
	{
		StartCoroutine(ISavePreset());
	}

	// The preset is kept here only once the server has saved it.
	private IEnumerator ISavePreset()
	{
		// Built once, so the same troops object is sent and stored.
		JSONClass troops = TroopsJson();
		Response response = new Response();
		yield return StartCoroutine(RequestManager.Instance.SaveMarchPreset(response, "march", presetName.value, m_PresetSlot, troops, LordActive));
		JSONClass preset = new JSONClass();
		preset.Add("name", presetName.value);
		preset.Add("troops", troops);
		// The hero flag is written only when the lord is active.
		if (LordActive)
		{
			preset.Add("hero", new JSONData(1));
		}
		if (response.Code == Response.STATUS_OK)
		{
			Game.Instance.MarchPresets[m_PresetSlot] = preset;
		}
		// Goes back whether or not the save succeeded.
		UIWindow.GoBack();
	}

	private void ResetPreset()
	{
		// An owned reset item is spent on this slot. With none owned, the store's reset item is
		// offered and the window stays open.
		Item item = Game.Instance.Items.GetMyItems("resetMarchPreset").Find(x => x is ItemResetMarchPreset);
		if (item == null)
		{
			Item storeItem = Game.Instance.Items.GetMyAndStoreItems(ItemsHandler.ItemCategory.Special).Find(x => x is ItemResetMarchPreset);
			if (storeItem != null)
			{
				GameManager.Instance.uiScripts.uiShowItems.ShowSpecialItems(1, storeItem);
			}
			return;
		}
		GameManager.Instance.ResetMarchPreset((ItemResetMarchPreset)item, m_PresetSlot);
		UIWindow.GoBack();
	}
}

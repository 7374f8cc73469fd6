/*
 * Lets the player add skill points one click at a time into a pending map, then sends them to the
 * server or stores them in a hero preset. In live mode (m_PresetSlot -1), rows show the current
 * level plus pending points, and the budget is the hero's unspent points. OnEnablePresets switches
 * to preset mode, where the budget also counts points already invested. Disabling the view drops
 * pending points and returns to live mode.
 */
using System.Collections.Generic;
using SimpleJson;
using UnityEngine;

// Points picked here go to the server (AddHeroSkillPoints: { "<skill id>": points }), or into a hero preset's local skills.
public class UIHeroSkillTree : MonoBehaviour
{
	public UILabel availablePoints;
	public UIGrid grid;
	public GameObject skillRowPrefab;
	public UIButton confirmButton;
	public UIButton resetButton;

	private int m_PresetSlot = -1;
	private Dictionary<int, int> m_Pending = new Dictionary<int, int>();

	private void Awake()
	{
		EventDelegate.Set(confirmButton.onClick, Confirm);
		EventDelegate.Set(resetButton.onClick, () =>
		{
			m_Pending.Clear();
			UpdateView();
		});
	}

	private void OnEnable()
	{
		GameManager.UpdateHeroSkillPoints += UpdateView;
		UpdateView();
	}

	private void OnDisable()
	{
		GameManager.UpdateHeroSkillPoints -= UpdateView;
		m_PresetSlot = -1;
		m_Pending.Clear();
	}

	public void OnEnablePresets(int slotIndex)
	{
		m_PresetSlot = slotIndex;
		m_Pending.Clear();
		SkillsPresetDefinition presets = Game.Instance.HeroPresets.SkillsPresetDefinition;
		if (presets.LocalSkillsPresets.ContainsKey(slotIndex))
		{
			foreach (KeyValuePair<int, int> skill in presets.LocalSkillsPresets[slotIndex])
			{
				m_Pending[skill.Key] = skill.Value;
			}
		}
		UpdateView();
	}

	private int Budget
	{
		get
		{
			Hero hero = Game.Instance.HeroHandler.Hero;
			if (m_PresetSlot < 0)
			{
				return hero.AvailableSkillPoints;
			}
			int total = hero.AvailableSkillPoints;
			// The preset budget is the unspent points plus every current skill level; for example,
			// 3 unspent with levels 2 and 4 gives 9.
			foreach (HeroSkillTypes.Type type in HeroSkillTypes.HeroSkillDetails.Keys)
			{
				if (type != HeroSkillTypes.Type.None)
				{
					total += (int)hero.GetSkillCurrentLevel((int)type);
				}
			}
			return total;
		}
	}

	private int Remaining
	{
		get
		{
			int spent = 0;
			foreach (int points in m_Pending.Values)
			{
				spent += points;
			}
			return Budget - spent;
		}
	}

	private void UpdateView()
	{
		Utils.ClearChildren(grid.transform);
		Hero hero = Game.Instance.HeroHandler.Hero;
		foreach (KeyValuePair<HeroSkillTypes.Type, HeroSkillTypes.HeroSkillDetail> skill in HeroSkillTypes.HeroSkillDetails)
		{
			if (skill.Key == HeroSkillTypes.Type.None)
			{
				continue;
			}
			int skillId = (int)skill.Key;
			int pending;
			m_Pending.TryGetValue(skillId, out pending);
			// In preset mode levels are left out, matching a budget that already counts them.
			int level = m_PresetSlot < 0 ? (int)hero.GetSkillCurrentLevel(skillId) : 0;
			GameObject row = NGUITools.AddChild(grid.gameObject, skillRowPrefab);
			row.name = skillId.ToString();
			row.GetComponent<UILabel>().text = skill.Value.Name + ": " + (level + pending);
			EventDelegate.Set(row.GetComponent<UIButton>().onClick, () =>
			{
				// Remaining is recomputed on each click, so points stop at the budget; in this
				// view only Reset removes pending points, and it removes all of them.
				if (Remaining > 0)
				{
					int current;
					m_Pending.TryGetValue(skillId, out current);
					m_Pending[skillId] = current + 1;
					UpdateView();
				}
			});
		}
		grid.Reposition();
		availablePoints.text = Remaining.ToString();
		confirmButton.isEnabled = m_Pending.Count > 0;
	}

	private void Confirm()
	{
		if (m_PresetSlot >= 0)
		{
			SkillsPresetDefinition presets = Game.Instance.HeroPresets.SkillsPresetDefinition;
			List<KeyValuePair<int, int>> skills = new List<KeyValuePair<int, int>>();
			foreach (KeyValuePair<int, int> pending in m_Pending)
			{
				skills.Add(pending);
			}
			presets.LocalSkillsPresets[m_PresetSlot] = skills;
			// The leftover budget is stored per preset slot alongside the chosen skills.
			presets.RemainingSkillPoints[m_PresetSlot] = Remaining;
			UIWindow.GoBack();
			return;
		}
		JSONClass skillPoints = new JSONClass();
		foreach (KeyValuePair<int, int> pending in m_Pending)
		{
			skillPoints.Add(pending.Key.ToString(), new JSONData(pending.Value));
			// The hero's local skill points are updated for each skill before the single server
			// request is sent.
			Game.Instance.HeroHandler.Hero.UpdateSkillPoints(pending.Key, pending.Value);
		}
		GameManager.Instance.AddHeroSkillPoints(skillPoints);
		m_Pending.Clear();
		UpdateView();
	}
}

/*
 * Lists the hero's owned equipment, marks equipped pieces with a trailing " *", and lets the
 * player select one to equip, unequip or upgrade. Each action tells the server through
 * GameManager, updates the local HeroCurrentEquipment state and rebuilds the list. Enabling the
 * window clears the selection, so all action buttons start disabled.
 */
using System;
using System.Linq;
using UnityEngine;

// Owned equipment: equip (to its definition's ItemGroup slot), unequip, or open the upgrade overlay.
public class UIHeroEquipmentWindow : MonoBehaviour
{
	public UIGrid grid;
	public GameObject rowPrefab;
	public UILabel selectedLabel;
	public UIButton equipButton;
	public UIButton unequipButton;
	public UIButton upgradeButton;

	private EquipmentItemState m_Selected;

	private void Awake()
	{
		EventDelegate.Set(equipButton.onClick, Equip);
		EventDelegate.Set(unequipButton.onClick, Unequip);
		EventDelegate.Set(upgradeButton.onClick, () => GameManager.Instance.uiScripts.uiUpgradeEquipmentOverlay.Show(m_Selected));
	}

	private void OnEnable()
	{
		m_Selected = null;
		UpdateView();
	}

	// The item goes to its own slot; the one there comes off (as HeroCurrentEquipment commits it).
	private void Equip()
	{
		GameManager.Instance.EquipEquipment(m_Selected.EquipmentId, m_Selected.Slot);
		Game.Instance.HeroCurrentEquipment.EquipItem(m_Selected, m_Selected.Slot);
		Game.Instance.HeroCurrentEquipment.CommitModifiedState(true);
		UpdateView();
	}

	private void Unequip()
	{
		GameManager.Instance.UnequipEquipment(m_Selected.EquipmentId, m_Selected.Slot);
		m_Selected.Unequip();
		UpdateView();
	}

	public void UpdateView()
	{
		Utils.ClearChildren(grid.transform);
		foreach (EquipmentItemState item in Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems)
		{
			// A per-iteration copy that each row's click handler captures, so every row selects
			// its own item.
			EquipmentItemState state = item;
			GameObject row = NGUITools.AddChild(grid.gameObject, rowPrefab);
			row.name = state.EquipmentId.ToString();
			row.GetComponent<UILabel>().text = UIHeroItems.EquipmentName(state.EquipmentId) + (state.IsEquipped ? " *" : string.Empty);
			EventDelegate.Set(row.GetComponent<UIButton>().onClick, () =>
			{
				m_Selected = state;
				UpdateButtons();
			});
		}
		grid.Reposition();
		// The selection survives the rebuild, so after Equip or Unequip the buttons reflect the
		// selected item's new IsEquipped state.
		UpdateButtons();
	}

	private void UpdateButtons()
	{
		bool selected = m_Selected != null;
		selectedLabel.text = selected ? UIHeroItems.EquipmentName(m_Selected.EquipmentId) : string.Empty;
		equipButton.isEnabled = selected && !m_Selected.IsEquipped;
		unequipButton.isEnabled = selected && m_Selected.IsEquipped;
		// Upgrading is offered for equipped and unequipped items alike, but not while GameManager
		// reports an equipment upgrade already running.
		upgradeButton.isEnabled = selected && !GameManager.isEquipmentUpgradeInProgress;
	}
}

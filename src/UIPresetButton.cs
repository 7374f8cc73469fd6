/*
 * Shortcut button for one hero or march preset slot. SetItem marks it configured when a saved
 * preset exists for its type and wires the click. A click on a configured button equips it;
 * otherwise it opens the window where the preset is set up.
 */
using UnityEngine;

public class UIPresetButton : MonoBehaviour 
{
	public UILabel label;
	public GameObject lockedButton;
	public GameObject activeButton;
	public UILabel slotLabel;

	private int presetIndex;
	private UIPresetsHolder.PresetType presetType = UIPresetsHolder.PresetType.None;
	private bool isPresetConfigured = false;
    public const string PLAYER_PREFS_PRESET_INDEX = "PresetIndex";
    /// <summary>
    /// -1 matches no slot, since slots are numbered from 1.
    /// </summary>
    public const int UI_PRESET_DEFAULT_INDEX = -1;
	private void OnDisable()
	{
		EventDelegate.Remove(GetComponent<UIButton>().onClick, OnEquipClick);
	}

	/// <summary>
	/// With type None, isPresetConfigured keeps its earlier value. EventDelegate.Set replaces any
	/// earlier click handlers, and OnDisable removes this one.
	/// </summary>
	public void SetItem(int index, UIPresetsHolder.PresetType presetType = UIPresetsHolder.PresetType.None)
	{
		presetIndex = index;
		this.presetType = presetType;
		slotLabel.text = presetIndex.ToString();

		if (presetType == UIPresetsHolder.PresetType.Hero)
		{
			EquipmentPresetDefinition availableEquipmentPreset = Game.Instance.HeroPresets.AvailableEquipmentPresets
				.Find(x => x.SlotId == presetIndex);

			isPresetConfigured = availableEquipmentPreset != null;
		}
        else if (presetType == UIPresetsHolder.PresetType.March)
		{
			isPresetConfigured = Game.Instance.MarchPresets.ContainsKey(presetIndex);
		}
        
        NGUITools.SetActive(activeButton.gameObject, isPresetConfigured);
        NGUITools.SetActive(lockedButton.gameObject, !isPresetConfigured);

		UIButton button = GetComponent<UIButton>();
		EventDelegate.Set(button.onClick, OnEquipClick);
	}

	public void SetAvailableForUnlock()
	{
		NGUITools.SetActive(lockedButton, true);
	}

	/// <summary>
	/// Unlike SetAvailableForUnlock, this also disables the collider so the button takes no clicks.
	/// </summary>
	public void SetLocked()
	{
		NGUITools.SetActive(lockedButton, true);
		GetComponent<BoxCollider>().enabled = false;
	}

	public void OnEquipClick() 
	{
		if (isPresetConfigured)
		{
			EquipPreset();
		} else {
			SetPreset();
		}
	}

	private void EquipPreset()
	{
		// The same PlayerPrefs key as UIHeroPresetItem, so clicking the slot already stored does
		// nothing.
		int presetIndex = PlayerPrefs.HasKey(PLAYER_PREFS_PRESET_INDEX) ? PlayerPrefs.GetInt(PLAYER_PREFS_PRESET_INDEX) : UI_PRESET_DEFAULT_INDEX;
		if (this.presetIndex == presetIndex) return;

		if (this.presetType == UIPresetsHolder.PresetType.Hero)
		{
			ItemEquipHeroPreset item = Game.Instance.Items.GetEquipHeroPresetItem() as ItemEquipHeroPreset;

			GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(
			() =>
			{
				if (item == null) 
				{
					GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.EquipHeroPresetItem, I2.Loc.ScriptLocalization.ActionNotCompleted, I2.Loc.ScriptLocalization.NoEquipHeroPresetItem, true);
					return;
				}
				// After the equip request, the shared hero preset row applies the skills and gear
				// locally, and then the index is stored.
				GameManager.Instance.EquipHeroPreset(item, this.presetIndex);
				GameManager.Instance.uiScripts.uiHeroPresetItem.EquipPresetItems(this.presetIndex);
                PlayerPrefs.SetInt(PLAYER_PREFS_PRESET_INDEX, this.presetIndex);
            },
			() =>
			{
				GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
			},
			I2.Loc.ScriptLocalization.HeroPreset,
			I2.Loc.ScriptLocalization.EquipHeroPresetConfirmationDescription, false);

			UIModal.Instance.Show(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject);
		}
		else
		{
			// March presets skip the modal: the troop selector is cleared, relisted for this
			// preset, and the lord selector is updated for it.
			GameManager.Instance.uiScripts.uiSelectMarchTroops.ClearView();
			GameManager.Instance.uiScripts.uiSelectMarchTroops.ListTroops(this.presetIndex);
			GameManager.Instance.uiScripts.uiSelectMarchTroops.lordSelectorHolder.GetComponent<UILordSelectorTroopsMenu>().ShouldShowLordActive(this.presetIndex);
		}
	}

	private void SetPreset()
	{
        if (presetType == UIPresetsHolder.PresetType.Hero)
		{
			UIWindow.Show(GameManager.Instance.uiWindows.uiHeroPresetsWindow, true);
		}
		else
		{
			UIWindow.Show(GameManager.Instance.uiWindows.marchTroopSelector, true);
		}
	}
}

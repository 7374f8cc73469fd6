/*
 * Drives one hero preset row: its slot label, its name, its equipment placeholders and its
 * buttons. Set decides whether the slot has a saved preset, and that decision picks which buttons
 * show. Saving gathers the unsaved equipment and skill choices for the slot from
 * Game.Instance.HeroPresets and sends them to GameManager.SaveHeroPreset. Equipping and resetting
 * both go through a confirmation modal that needs an inventory item. EquipPresetItems applies a
 * saved preset to the hero's live skills and gear.
 */
using System.Collections.Generic;
using I2.Loc;
using System;
using System.Linq;
using SimpleJson;
using UnityEngine;

public class UIHeroPresetItem : MonoBehaviour 
{
	public UILabel slotLabel;
	public UILabel nameLabel;
	public GameObject equipmentParent;
	public UIGrid equipmentGrid;

	[Header("Buttons")]
	public UIButton saveButton;
	public UIButton equipButton;
	public UIButton resetButton;
	public UIButton boostsButton;
	public UIButton changeNameButton;
	public UIButton skillPointsButton;

	/// <summary>
	/// These are static, so every row shares one set; Set and SaveHeroPreset replace them with
	/// fresh instances before use.
	/// </summary>
	private static JSONClass skillsJSONClass;
	private static JSONClass equipmentJSONClass;
	private static JSONNode equipmentJSONNode;

	public Dictionary<string, int> selectedEquipment = new Dictionary<string, int>();
	private int slotIndex;
	public int[] PresetNames = new int[10];
	private bool isPresetSaved = false;

	/// <summary>
	/// isPresetSaved must be cleared before SetHeroPresetName runs, because the name lookup sets it
	/// to true when the slot has a saved preset. A saved slot hides save and rename, enables reset
	/// and boosts, disables skill points and shows equip; an unsaved slot gets the reverse.
	/// </summary>
	public void Set(int index)
	{
		skillsJSONClass = new JSONClass();
		equipmentJSONClass = new JSONClass();
		equipmentJSONNode = new JSONNode();
		slotIndex = index;

		slotLabel.text = index.ToString();
		isPresetSaved = false;

		SetHeroPresetName();
		NGUITools.SetActive(saveButton.gameObject, !isPresetSaved);
		NGUITools.SetActive(changeNameButton.gameObject, !isPresetSaved);
		resetButton.isEnabled = isPresetSaved;
		boostsButton.isEnabled = isPresetSaved;
		skillPointsButton.isEnabled = !isPresetSaved;
		NGUITools.SetActive(equipButton.gameObject, isPresetSaved);

		SetHeroEquipment(index);
	}

	private void SetHeroPresetName()
	{
		nameLabel.text = GetHeroPresetName();
	}

	/// <summary>
	/// The lookup order is the saved preset's name, then an unsaved name typed in the rename modal,
	/// then the localized label plus a space and the slot number, e.g. slot 3 gives "&lt;label&gt;
	/// 3".
	/// </summary>
	private string GetHeroPresetName()
	{
		EquipmentPresetDefinition availableEquipmentPreset = Game.Instance.HeroPresets.AvailableEquipmentPresets
			.Find(x => x.SlotId == slotIndex);

		if (availableEquipmentPreset != null)
		{
			isPresetSaved = true;
			return availableEquipmentPreset.SlotName;
		}

		if (Game.Instance.HeroPresets.LocalEquipmentPresetsNames.ContainsKey(slotIndex))
		{
			return Game.Instance.HeroPresets.LocalEquipmentPresetsNames[slotIndex];
		}

		return ScriptLocalization.HeroPreset + " " + slotIndex;
	}

	public void SetHeroEquipment(int index)
	{
		GameManager.Instance.uiScripts.uiHeroItems.SetupItemsPlaceHolders(equipmentGrid.gameObject, true, index);
	}

	/// <summary>
	/// Equipment counts as complete only when the slot's local map holds exactly 7 entries with the
	/// extra slot unlocked, or 6 without it. Skills count as complete only when the slot's
	/// remaining points are exactly 0. For example, 6 items with the extra slot unlocked is
	/// incomplete and opens the warning.
	/// </summary>
	public void OnSaveClick()
	{
		bool equipmentIncomplete = false;
		bool skillsIncomplete = false;
		int equipmentCount = Game.Instance.Requirements.ResearchRequirements.ExtraEquipmentSlotUnlocked() ? 7 : 6;

		Dictionary<int, Dictionary<int, int>> localEquipmentPresets = Game.Instance.HeroPresets.LocalEquipmentPresets;
		Dictionary<int, int> localSkillsPresets = Game.Instance.HeroPresets.SkillsPresetDefinition.RemainingSkillPoints;

		if (localEquipmentPresets.ContainsKey(slotIndex))
		{
			equipmentIncomplete = localEquipmentPresets[slotIndex].Count != equipmentCount;
		}
		else
		{
			equipmentIncomplete = true;
		}

		skillsIncomplete = !localSkillsPresets.ContainsKey(slotIndex) || localSkillsPresets[slotIndex] != 0;

		if (equipmentIncomplete || skillsIncomplete)
		{
			// Confirming the warning still saves, so an incomplete preset can be stored.
			GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(() => { SaveHeroPreset(); }, () => {GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();}, ScriptLocalization.EquipHeroPresetItem, ScriptLocalization.EquipmentOrSkillsMissingNotification, false);
			UIModal.Instance.Show(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject);
		}
		else
		{
			SaveHeroPreset();
		}
	}

	/// <summary>
	/// Both JSON objects hold keys and values as strings, taken from the slot's local equipment map
	/// and its local skill list. The equipment map is also registered locally through
	/// AddEquipmentPreset under the current label text.
	/// </summary>
	private void SaveHeroPreset()
	{
		skillsJSONClass = new JSONClass();
		equipmentJSONClass = new JSONClass();
		foreach (KeyValuePair<int, Dictionary<int, int>> key in Game.Instance.HeroPresets.LocalEquipmentPresets)
	    {
	        if (slotIndex == key.Key)
	        {
	            Dictionary<int, int> EquipmentJsonData = new Dictionary<int, int>();
	            EquipmentJsonData = key.Value;
	            foreach (KeyValuePair<int, int> entry in key.Value)
	            {
	                equipmentJSONClass[entry.Key.ToString()] = entry.Value.ToString();
	            }
	            PresetDefinition item = new PresetDefinition().Init(key.Key, nameLabel.text, key.Value);
	            Game.Instance.HeroPresets.AddEquipmentPreset(item);
	        }
	    }

	    foreach (KeyValuePair<int, List<KeyValuePair<int, int>>> key in Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets)
	    {
	        if (slotIndex == key.Key)
	        {
	            foreach (KeyValuePair<int, int> entry in key.Value)
	            {
	                skillsJSONClass[entry.Key.ToString()] = entry.Value.ToString();
	            }
	        }
	    }
		
	    UIModal.Instance.HideAll();
	    // The string "hero" and the current label text go to the server call along with the slot
	    // and both JSON objects.
	    GameManager.Instance.SaveHeroPreset("hero", nameLabel.text, slotIndex, skillsJSONClass, equipmentJSONClass);
        // This clears unsaved equipment for every slot, not only the one just saved.
        Game.Instance.HeroPresets.LocalEquipmentPresets.Clear();

        // The {PRESET_NAME} placeholder in the localized message is replaced by the label text.
        var message = ScriptLocalization.SaveHeroPresetSuccess.Replace("{PRESET_NAME}", nameLabel.text);
	    
		UINotification.Instance.Show(ScriptLocalization.HeroPreset, message, "advisor_circle");

        if (GameManager.Instance.uiWindows.uiHeroPresetsWindow.gameObject.activeSelf)
        {
	        UIWindow.GoBack();
        }
	}

    /// <summary>
    /// The skill tree is reset first. Unsaved local points for the slot are applied next, then the
    /// saved preset's points, so both sets go through UpdateSkillPoints when both exist.
    /// </summary>
    private void ApplyPresetSkills(int slotId)
    {
        Game.Instance.HeroHandler.Hero.ResetHeroSkillTree();

        if (Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets.ContainsKey(slotId))
        {
            foreach (var preset in Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets[slotId])
            {
                Game.Instance.HeroHandler.Hero.UpdateSkillPoints(preset.Key, preset.Value);
            }
        }

        if (Game.Instance.HeroPresets.AvailableSkillsPresets.Exists(x => x.SlotId == slotId))
        {
            SkillsPresetDefinition skillPreset = Game.Instance.HeroPresets.AvailableSkillsPresets.Find(x => x.SlotId == slotId);
            foreach (var preset in skillPreset.AvailablePresetsSkills)
            {
                Game.Instance.HeroHandler.Hero.UpdateSkillPoints(preset.Key, preset.Value);
            }
        }
    }

    public void OnEquipClick()
	{
		// The last equipped slot comes from PlayerPrefs, defaulting to -1, which matches no slot;
		// clicking the slot that is already equipped does nothing.
		int presetIndex = PlayerPrefs.HasKey(UIPresetButton.PLAYER_PREFS_PRESET_INDEX) ? PlayerPrefs.GetInt(UIPresetButton.PLAYER_PREFS_PRESET_INDEX) : UIPresetButton.UI_PRESET_DEFAULT_INDEX;
		if (slotIndex == presetIndex) return;

		// The item is fetched before the modal opens; the confirm callback checks it, and when
		// none is held it shows an explanatory modal instead of equipping.
		ItemEquipHeroPreset item = Game.Instance.Items.GetEquipHeroPresetItem() as ItemEquipHeroPreset;

		GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(
		() =>
		{
			if (item == null) 
			{
				GameManager.Instance.ShowGeneralModal(ScriptLocalization.EquipHeroPresetItem, ScriptLocalization.ActionNotCompleted, ScriptLocalization.NoEquipHeroPresetItem, true);
				return;
			}
			GameManager.Instance.EquipHeroPreset(item, slotIndex);
			PlayerPrefs.SetInt(UIPresetButton.PLAYER_PREFS_PRESET_INDEX, slotIndex);
		},
		() =>
		{
			GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
		},
		ScriptLocalization.HeroPreset,
		ScriptLocalization.EquipHeroPresetConfirmationDescription, false);

		UIModal.Instance.Show(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject);
	}

    /// <summary>
    /// Skills are applied first, then everything currently equipped is taken off. After that, each
    /// entry of the saved preset for the slot is matched by EquipmentId against the current items.
    /// Every match is equipped with the entry's value and committed straight away, one item at a
    /// time.
    /// </summary>
    public void EquipPresetItems(int slotId)
    {
        ApplyPresetSkills(slotId);

        foreach (EquipmentItemState itemstate in Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.Where(x => x.IsEquipped))
        {
            itemstate.Unequip();
        }

        foreach (EquipmentPresetDefinition item in Game.Instance.HeroPresets.AvailableEquipmentPresets)
        {
            if (slotId == item.SlotId)
            {
                foreach (KeyValuePair<int,int> entry in item.PresetValues)
                {
                    foreach (EquipmentItemState itemState in Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems)
                    {
                        if (itemState.EquipmentId == entry.Key)
                        {
                            Game.Instance.HeroCurrentEquipment.EquipItem(itemState, entry.Value);
                            Game.Instance.HeroCurrentEquipment.CommitModifiedState(true);
                        }
                    }
                }
            }
        }
    }

	public void OnSkillsButtonClick()
	{
		GameManager.Instance.uiWindows.uiHeroSkillTree.GetComponent<UIHeroSkillTree>().OnEnablePresets(slotIndex);
		UIWindow.Show(GameManager.Instance.uiWindows.uiHeroSkillTree, true);
	}

	public void OnChangeNameClick()
	{
		// SetDetails has to run before Show, because the modal's OnEnable reads the label given
		// here to prefill its input.
		GameManager.Instance.uiModals.modalChangePresetName.SetDetails(slotIndex, nameLabel);
		UIModal.Instance.Show(GameManager.Instance.uiModals.modalChangePresetName.gameObject);
		GameManager.Instance.uiModals.modalChangePresetName.presetNameLabel = nameLabel;
	}

	public void OnResetClick()
	{
		var itemResetHeroPreset = Game.Instance.Items.GetResetHeroPresetItem() as ItemResetHeroPreset;

		GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(
		() =>
		{
			if (itemResetHeroPreset == null) 
			{	
				GameManager.Instance.ShowGeneralModal(ScriptLocalization.ResetHeroPresetItem, ScriptLocalization.ActionNotCompleted, ScriptLocalization.NoResetHeroPresetItem, true);
				return;
			}
			GameManager.Instance.ResetHeroPreset(itemResetHeroPreset, slotIndex);
		},
		() => 
		{
			GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
		}
		,ScriptLocalization.HeroPreset, ScriptLocalization.ResetHeroPresetConfirmationDescription, false);

		UIModal.Instance.Show(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject);
	}

    /// <summary>
    /// The overlay is filled with this slot's boosts before its panel is shown.
    /// </summary>
    public void OnLordBoostsClick()
    {
            GameManager.Instance.uiScripts.buildingInformationOverlay.ShowPresetHeroBoosts(slotIndex);
            UIWindow.Show(GameManager.Instance.uiScripts.buildingInformationOverlay.GetComponent<UIPanel>(), false);
    }

	/// <summary>
	/// UIHeroPresetsWindow wires this to the locked placeholder's button.
	/// </summary>
	public void OpenResearchBuilding()
	{
		GameManager.Instance.uiScripts.uiMoreMenu.OpenBuildingView(11, false);
	}
}

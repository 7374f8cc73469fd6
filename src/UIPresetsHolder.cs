/*
 * Builds a strip of 10 preset shortcut buttons when enabled and clears it when disabled. OnEnable
 * picks the hero type if the user profile window is open, else the march type if the troop
 * selector is open; otherwise the existing value is kept. Each button's state comes from the
 * unlocked count for that type. The grid is repositioned after the frame ends.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIPresetsHolder : MonoBehaviour 
{
	public enum PresetType {
		None,
		Hero,
		March
	}

	public UIGrid grid;
	public GameObject presetButtonPrefab;
	public PresetType presetType;

	private void OnEnable()
	{
		ClearView();

		if (GameManager.Instance.uiWindows.userProfile.gameObject.activeSelf)
		{
			presetType = PresetType.Hero;
		}
		else if (GameManager.Instance.uiWindows.marchTroopSelector.gameObject.activeSelf)
		{
			presetType = PresetType.March;
		}
		SetUpPresetShortcuts();
	}

	private void OnDisable()
	{
		ClearView();
	}
	
	public static string GetObjectName(int index)
	{
		return "preset_" + index;
	}

	/// <summary>
	/// The button lookup by name is not used; every index gets a new button from
	/// AddHeroPresetButton.
	/// </summary>
	public void SetUpPresetShortcuts()
	{
		int maxPresets = 10;

	    for (int index = 1; index <= maxPresets; index++)
		{
			UIPresetButton shortcut = GetComponentsInChildren<UIPresetButton>(true).FirstOrDefault(x => x.name == GetObjectName(index));
			AddHeroPresetButton(index);
		}
	    StartCoroutine(RepositionGrid());
	}

    private IEnumerator RepositionGrid()
    {
        yield return new WaitForEndOfFrame();
        grid.Reposition();
    }

    public GameObject AddHeroPresetButton(int slot)
    {
		int availablePresets = 0;
		
		GameObject newItem = NGUITools.AddChild(grid.gameObject, presetButtonPrefab);

		UIPresetButton shortcut = newItem.GetComponent<UIPresetButton>();
	    UIWidget widget = newItem.GetComponent<UIWidget>();
	    widget.depth = 200;

		// Type None leaves availablePresets at 0, so slot 1 becomes available for unlock and the
		// rest stay locked.
		switch (presetType)
		{
			case PresetType.Hero:
				availablePresets = Game.Instance.Requirements.ResearchRequirements.GetUnlockedHeroPresets();
				break;
			case PresetType.March:
				availablePresets = Game.Instance.Requirements.ResearchRequirements.GetUnlockedMarchPresets();
				break;
		}

		// With 3 unlocked, slots 1-3 are set up, slot 4 is shown as available for unlock and slots
		// 5-10 are locked.
		if (slot <= availablePresets)
		{
			if (shortcut == null)
			{
				return null;
			}

			shortcut.SetItem(slot, presetType);
		}
        else if (slot == availablePresets + 1)
		{
			shortcut.SetAvailableForUnlock();
		}
		else
		{
			shortcut.SetLocked();
		}

		return newItem;
    }

	private void ClearView()
	{
		// The loop ends only because each destroyed child leaves the grid's transform.
		while (grid.transform.childCount > 0)
	    {
	        NGUITools.Destroy(grid.transform.GetChild(0).gameObject);
	    }
	}
}

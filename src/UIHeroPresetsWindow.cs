/*
 * Builds the hero preset list each time the window is enabled and destroys it when disabled.
 * SetUpPresets asks the research requirements how many slots are unlocked and adds a
 * UIHeroPresetItem for each. Anchors stretch every row to the scroll view's width.
 */
using UnityEngine;

public class UIHeroPresetsWindow : MonoBehaviour 
{
    public UIScrollView scrollView;
    public UITable presetsTable;
    public GameObject presetPrefab;
    public GameObject lockedPresetPrefab;

    private int maxPresets = 10;

    private void OnEnable()
    {
        SetUpPresets();
    }

    private void OnDisable()
    {
        ClearView();
    }

    /// <summary>
    /// With n slots unlocked, slots 1..n get preset rows and slot n+1 gets one locked placeholder,
    /// e.g. n=4 gives four rows and one placeholder. With n of 10 or more, no placeholder appears.
    /// </summary>
    public void SetUpPresets()
    {
        var availablePresets = Game.Instance.Requirements.ResearchRequirements.GetUnlockedHeroPresets();

        ClearView();
        for (var i = 1; i <= maxPresets; i++)
        {
            if (i <= availablePresets)
            {
                AddHeroPresetItem(i);
            }
            else if (i == (availablePresets + 1))
            {
                AddLockedPresetItem();
            }
        }
        presetsTable.Reposition();
    }

    public GameObject AddHeroPresetItem(int slot)
    {
        GameObject newItem = NGUITools.AddChild(presetsTable.gameObject, presetPrefab);
        // This "preset_<slot>" name matches the format of UIPresetsHolder.GetObjectName.
        newItem.name = "preset_" + slot;
        UIHeroPresetItem uiHeroPresetItem = newItem.GetComponent<UIHeroPresetItem>();
        UIWidget widget = newItem.GetComponent<UIWidget>();
        uiHeroPresetItem.Set(slot);
        
        // Both anchors target the scroll view with zero offsets, so the row matches its width;
        // preset rows re-anchor every update, while the locked row anchors once.
        widget.leftAnchor.target = scrollView.transform;
        widget.rightAnchor.target = scrollView.transform;
        widget.leftAnchor.absolute = 0;
        widget.rightAnchor.absolute = 0;
        widget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
        widget.ResetAndUpdateAnchors();
        return newItem;
    }

    public GameObject AddLockedPresetItem()
    {
        GameObject newItem = NGUITools.AddChild(presetsTable.gameObject, lockedPresetPrefab);
        UIWidget widget = newItem.GetComponent<UIWidget>();

        UIButton button = newItem.gameObject.GetComponentInChildren<UIButton>();
        EventDelegate.Set(button.onClick, GameManager.Instance.uiScripts.uiHeroPresetItem.OpenResearchBuilding);

        widget.leftAnchor.target = scrollView.transform;
        widget.rightAnchor.target = scrollView.transform;
        widget.leftAnchor.absolute = 0;
        widget.rightAnchor.absolute = 0;
        widget.ResetAndUpdateAnchors();
        return newItem;
    }

    private void ClearView()
    {
        // The loop ends only because each destroyed child leaves the table's transform, which
        // lowers childCount.
        while (presetsTable.transform.childCount > 0)
	    {
	        NGUITools.Destroy(presetsTable.transform.GetChild(0).gameObject);
	    }
    }

    /// <summary>
    /// Drops unsaved equipment and names for all slots.
    /// </summary>
    public void ClearUnsavedPresets()
    {
        Game.Instance.HeroPresets.LocalEquipmentPresets.Clear();
        Game.Instance.HeroPresets.LocalEquipmentPresetsNames.Clear();
    }
}

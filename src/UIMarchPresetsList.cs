/*
 * Fills a grid with all 10 march preset slots each time it is enabled and empties it when
 * disabled. Slots beyond the unlocked count are added as locked, e.g. 2 unlocked gives slots 1-2
 * open and 3-10 locked.
 */
using UnityEngine;

public class UIMarchPresetsList : MonoBehaviour
{
    public UIGrid grid;
    public GameObject marchPresetPrefab;

    private int maxPresets = 10;

    private void OnEnable()
    {
        ClearView();
        SetUpPresets();
    }

    private void OnDisable()
    {
        ClearView();
    }

    public void SetUpPresets()
    {
        var availablePresets = Game.Instance.Requirements.ResearchRequirements.GetUnlockedMarchPresets();

        ClearView();
        for (var i = 1; i <= maxPresets; i++)
        {
            if (i <= availablePresets)
            {
                AddMarchPresetItem(i, false);
            }
            else
            {
                AddMarchPresetItem(i, true);
            }
        }

        grid.Reposition();
    }

    public GameObject AddMarchPresetItem(int slot, bool isLocked = true)
    {
        GameObject newItem = NGUITools.AddChild(grid.gameObject, marchPresetPrefab);
        UIMarchPresetItem uiMarchPresetItem = newItem.GetComponent<UIMarchPresetItem>();

        uiMarchPresetItem.Set(slot, isLocked);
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

/*
 * Handlers for the More menu: opening a building's details, a link, or one window of the More
 * windows group.
 */
using UnityEngine;

public class UIMoreMenu : MonoBehaviour
{
	public void OpenBuildingView(int buildingType, bool openResearch)
	{
		// Asking for research on the university goes straight to the research trees instead of the
		// building.
		if (openResearch && buildingType == BuildingsTypes.UNIVERSITY)
		{
			UIWindow.Show(GameManager.Instance.uiWindows.researchTrees);
			return;
		}
		// Opens the first tile holding the requested building type, setting activeTileId before
		// the details are shown.
		for (int tileId = 0; GameManager.buildingTiles != null && tileId < GameManager.buildingTiles.Length; tileId++)
		{
			Building building = GameManager.buildingTiles[tileId];
			if (building != null && building.Type == buildingType)
			{
				GameManager.activeTileId = tileId;
				GameManager.Instance.uiWindows.buildingDetails.GetComponent<UIBuildingDetails>().ShowDetails(tileId);
				UIWindow.Show(GameManager.Instance.uiWindows.buildingDetails);
				return;
			}
		}
		// With no such building in the city, a notification names the building type.
		UINotification.Instance.Show(I2.Loc.ScriptLocalization.ActionNotCompleted, BuildingsTypes.names[buildingType], "error_icon");
	}

	public void OpenUrl(string url)
	{
		Utils.OpenUrl(url);
	}

	public void OpenWindow(GameObject window)
	{
		UIWindow.Show(GameManager.Instance.uiScripts.uiMoreWindows.GetComponent<UIPanel>());
		// Among the window's siblings, only the requested one stays active.
		Transform parent = window.transform.parent;
		for (int i = 0; i < parent.childCount; i++)
		{
			GameObject child = parent.GetChild(i).gameObject;
			NGUITools.SetActive(child, child == window);
		}
	}
}

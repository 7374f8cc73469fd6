/*
 * Shows a watchtower button whose icon reflects the most pressing incoming march type, and hides
 * the button when no marches are incoming. While the button is enabled it stays subscribed to
 * GameManager.UpdateIncomingMarches, so every change to the march list re-runs UpdateView.
 * Enabling and disabling it also switches the "Watchtower FX" child on the watchtower's city tile
 * on and off. Clicking it opens the building details window for that tile.
 */
using UnityEngine;

public class UIIncomingMarchesButton : MonoBehaviour
{
	public UISprite icon;
	
	public void OnEnable()
	{
		GameManager.UpdateIncomingMarches += UpdateView;
		// UpdateView can deactivate this object when the list is empty, so the effect is only
		// switched on if the button is still active afterwards.
		UpdateView();
		if (!gameObject.activeSelf)
			return;

		// A tile id of -1 means there is no watchtower, and the guard keeps it from being used as
		// an index.
		int watchtowerTileId = Game.Instance.GetWatchtowerTileId();
		if (watchtowerTileId != -1 && GameManager.cityTiles[watchtowerTileId] != null)
			GameManager.cityTiles[watchtowerTileId].transform.Find("Watchtower FX").gameObject.SetActive(true);
	}
	
	public void OnDisable()
	{
		GameManager.UpdateIncomingMarches -= UpdateView;

		int watchtowerTileId = Game.Instance.GetWatchtowerTileId();
		if (watchtowerTileId != -1 && GameManager.cityTiles[watchtowerTileId] != null)
			GameManager.cityTiles[watchtowerTileId].transform.Find("Watchtower FX").gameObject.SetActive(false);
	}
	
	public void UpdateView()
	{
		if (GameManager.Instance.PlayerIncomingMarches.Count == 0)
		{
			gameObject.SetActive(false);
			return;
		}
		else
		{
			// Each flag records whether at least one march of that type is present, and the
			// if/else chain below picks the icon by fixed priority: Rally, Attack, Scout,
			// Reinforce, RallyJoin, Trade.
			bool redIcon = false, teal = false, red = false, orange = false, purple = false, green = false;

			foreach (IncomingMarch incomingMarch in GameManager.Instance.PlayerIncomingMarches)
			{
				if (incomingMarch.MarchType == March.Type.Rally)
				{
					// Rally has the highest priority, so the loop can stop at the first one found.
					purple = true;
					break;
				}
				if (incomingMarch.MarchType == March.Type.Attack)
				{
					redIcon = true;
					continue;
				}
				if (incomingMarch.MarchType == March.Type.Scout)
				{
					teal = true;
					continue;
				}
				if (incomingMarch.MarchType == March.Type.Reinforce)
				{
					orange = true;
					continue;
				}
				if (incomingMarch.MarchType == March.Type.RallyJoin)
				{
                    green = true;
					continue;
				}
				if (incomingMarch.MarchType == March.Type.Trade)
				{
					red = true;
					continue;
				}
			}

            // If no march matches a listed type, the sprite keeps its previous name.
            if (purple)
				icon.spriteName = "watchtower_offensive_rally_icon";
            else if (redIcon)
				icon.spriteName = "watchtower_attack_icon";
			else if (teal)
				icon.spriteName = "watchtower_scout_icon";
			else if (orange)
				icon.spriteName = "watchtower_reinforcements";
			else if (green)
				icon.spriteName = "watchtower_defensive_rally_icon";
			else if (red)
				icon.spriteName = "watchtower_trade_icon";
		}
	}
	
	public void OnClick()
	{
		int watchtowerTileId = Game.Instance.GetWatchtowerTileId();
		if (watchtowerTileId != -1)
		{
			// The details window reads the selected tile from activeTileId, so it is set before
			// the window is shown.
			GameManager.activeTileId = watchtowerTileId;
            UIWindow.Show(GameManager.Instance.uiWindows.buildingDetails, true);
		}
	}
}

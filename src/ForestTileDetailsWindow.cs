/*
 * Fills the empty-tile popup each time it is enabled. It reads the active world tile's cached
 * resource, counts the player's teleport items and shows or hides the peace-shield warning. It
 * then fills the labels and enables the teleport button from the tile's kingdom position, and
 * StartTeleport hands the action to MilitaryManager.
 */
using UnityEngine;

public class ForestTileDetailsWindow : MonoBehaviour
{
	public UILabel kingdomLabel;
	public UILabel coordinatesLabel;
	public UILabel numberOfTeleportsLabel;
	public UIButton teleportButton;
    public UIWidget activeShieldWarning;

    public UIWidget content;

	private MapCacheResource cacheResource;

	void OnEnable()
	{
		if (GameManager.Instance.activeKingdomTile != null)
		{
			cacheResource = GameManager.Instance.activeKingdomTile.cacheResource;

			if (cacheResource != null)
			{
				int numberOfTeleports = 0;
				
				// Only the first special item that is an ItemTeleport is counted; its Amount
				// becomes the count, and the count stays 0 when no such item is found.
				Item teleportItem = Game.Instance.Items.GetMyItems(ItemsHandler.ItemCategory.Special).Find(x => x is ItemTeleport);
				
				if (teleportItem != null)
				{
					numberOfTeleports = teleportItem.Amount;
				}

                // A peace shield counts only while TimeLeft is above zero. When the warning is
                // hidden, its height is added to the content's bottom anchor, so a 40-high warning
                // gives 55 instead of 15.
                Booster activeBooster = Game.Instance.ActiveBoosts.Find(x => x.IsPeaceShield());
                if (activeBooster != null && activeBooster.TimeLeft > 0)
                {
                    NGUITools.SetActive(activeShieldWarning.gameObject, true);
                    content.bottomAnchor.absolute = 15; 
                }
                else
                {
                    NGUITools.SetActive(activeShieldWarning.gameObject, false);
                    content.bottomAnchor.absolute = 15 + activeShieldWarning.height;
                }

				string kingdomName = Game.Instance.Kingdoms.GetDisplayKingdomName(cacheResource.GridPosition);
				kingdomLabel.text = "[b]" + I2.Loc.ScriptLocalization.Kingdom + ": [/b][121212]" + kingdomName + "[-]";
				coordinatesLabel.text = "[b]" + I2.Loc.ScriptLocalization.KingdomCoord + " [/b][121212]" + Game.Instance.Kingdoms.GetDisplayCoordinatesWithKingdomString(cacheResource.GridPosition) + "[-]";
				numberOfTeleportsLabel.text = "[b]" + I2.Loc.ScriptLocalization.NumberOfTeleportsAvailable + ": [/b][121212]" + numberOfTeleports + "[-]";

                Game.Instance.Kingdoms.IsKingdomDefined(cacheResource.GridPosition);
				// Teleporting is blocked on a kingdom border tile and on a position with no
				// defined kingdom.
				if (Game.Instance.Kingdoms.IsOnKingdomBorder(cacheResource.GridPosition) || !Game.Instance.Kingdoms.IsKingdomDefined(cacheResource.GridPosition))
				{
					teleportButton.isEnabled = false;
				}
				else
				{
					teleportButton.isEnabled = true;
				}
			}
			else
			{
				teleportButton.isEnabled = false;
			}
		}
        // This is logged on every enable, including when there is no active tile or no cached
        // resource.
        MetricsManagerHandler.Log_ActionKingdomView(new string[] {"Empty Tile", "Open Empty Tile Popup"});
	}

	public void StartTeleport()
	{
		MilitaryManager.StartTeleport();
	}
}

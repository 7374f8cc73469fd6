/*
 * Fills one prize row from a JSON entry by looking the id up in the game's item catalogue.
 */
using SimpleJson;
using UnityEngine;

// A prize row; item keys: "id" (game item id), "amount".
public class UIGameEventPrizeListing : MonoBehaviour
{
	public UISprite icon;
	public UILabel itemName;
	public UILabel multiplierLabel;
	public GameObject border;

	public void SetItem(JSONNode item)
	{
		Item gameItem = Game.Instance.Items.GetItem(ConvertJson.ToString(item.GetValue("id")));
		int amount = ConvertJson.ToInt32(item.GetValue("amount"));
		// An unknown id leaves the title, icon and object name unchanged, but the amount is still
		// written, e.g. "3x".
		if (gameItem != null)
		{
			itemName.text = gameItem.GetTitle();
			icon.spriteName = gameItem.GetIconSpriteName();
			gameObject.name = gameItem.Id;
		}
		multiplierLabel.text = amount + "x";
	}
}

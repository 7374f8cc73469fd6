/*
 * Titles one prize block, adds a row to its grid for each JSON prize, and then repositions the
 * grid. Each row's amount is shown as, for example, "5x". The name and icon come from the item
 * catalogue or the alliance gift table, depending on prizeType.
 */
using SimpleJson;
using UnityEngine;

// Prize rows: Item prizes {"id", "amount"}; Gift prizes {"giftType", "amount"} (config allianceGifts).
public class UIGameEventRewardDisplay : MonoBehaviour
{
	public UILabel title;
	public UIGrid grid;

	public void Set(string titleText, JSONArray items, GameObject rowPrefab, GameEventPrize.EventPrizeType prizeType)
	{
		title.text = titleText;
		foreach (JSONNode prize in items)
		{
			GameObject row = NGUITools.AddChild(grid.gameObject, rowPrefab);
			UIGameEventLeaderboardsPrizeDisplay display = row.GetComponent<UIGameEventLeaderboardsPrizeDisplay>();
			display.multiplier.text = ConvertJson.ToInt32(prize.GetValue("amount")) + "x";
			if (prizeType == GameEventPrize.EventPrizeType.Item)
			{
				Item item = Game.Instance.Items.GetItem(ConvertJson.ToString(prize.GetValue("id")));
				// A prize whose id or gift type is not found keeps the prefab's default name and
				// icon.
				if (item != null)
				{
					display.prizeName.text = item.GetTitle();
					display.icon.spriteName = item.GetIconSpriteName();
				}
			}
			else
			{
				AllianceGiftItem gift;
				if (Game.AllianceGifts.TryGetValue(ConvertJson.ToUInt32(prize.GetValue("giftType")), out gift))
				{
					display.prizeName.text = gift.Name;
					display.icon.spriteName = gift.Icon;
				}
			}
		}
		grid.Reposition();
	}
}

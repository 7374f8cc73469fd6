/*
 * Opens the prizes panel for one event and rebuilds its table with one reward block per ranked
 * prize group from the event's details. When no event object is passed, it uses the first loaded
 * event of the requested type. The table is cleared before the checks, so a missing event or
 * missing details leaves it empty.
 */
using System.Collections.Generic;
using System.Linq;
using SimpleJson;
using UnityEngine;

public class UIGameEventLeaderboardPrizes : MonoBehaviour
{
	public UILabel title;
	public UITable table;
	public GameObject prizePrefab;
	public GameObject rewardRowPrefab;

	public void PickEvent(GameEvent.EventType eventType, GameEvent gameEvent, bool isUserKind)
	{
		if (gameEvent == null)
		{
			gameEvent = Game.Instance.GameEvents.FirstOrDefault(x => x.GameEventType == eventType);
		}
		UIWindow.Show(GetComponent<UIPanel>());
		Utils.ClearChildren(table.transform);
		if (gameEvent == null)
		{
			title.text = string.Empty;
			return;
		}
		title.text = gameEvent.Title;
		GameEventComponent details = UIGameEventWindow.GetDetails(gameEvent, isUserKind);
		if (details == null)
		{
			return;
		}
		// isUserKind selects the Item form of each prize ("id"), otherwise the Gift form
		// ("giftType"), matching the side that GetDetails returned.
		GameEventPrize.EventPrizeType prizeType = isUserKind ? GameEventPrize.EventPrizeType.Item : GameEventPrize.EventPrizeType.Gift;
		foreach (KeyValuePair<string, JSONArray> rankPrizes in details.TopPrizes)
		{
			GameObject prize = NGUITools.AddChild(table.gameObject, prizePrefab);
			prize.name = rankPrizes.Key;
			prize.GetComponent<UIGameEventRewardDisplay>().Set(I2.Loc.ScriptLocalization.Rank + " " + rankPrizes.Key, rankPrizes.Value, rewardRowPrefab, prizeType);
		}
		table.Reposition();
	}
}

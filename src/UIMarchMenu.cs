/*
 * Rebuilds the march list from scratch on enable and whenever any of four GameManager events
 * fires. It subscribes in OnEnable and unsubscribes in OnDisable. Marches and gatherings need a
 * running timer to get a row; rallies and reinforcements are listed as they are.
 */
using System.Collections.Generic;
using UnityEngine;

// The march menu window (uiWindows.marchMenu): one row a march, gathering, rally and reinforcement of the player, rebuilt when they change.
public class UIMarchMenu : MonoBehaviour
{
	public UIGrid grid;
	public UIScrollView scrollView;
	public UILabel emptyLabel;

	void OnEnable()
	{
		GameManager.UpdateActiveMarchesViews += Refresh;
		GameManager.UpdateMarchMenu += Refresh;
		GameManager.UpdateRally += Refresh;
		GameManager.UpdateReinforcements += Refresh;
		Refresh();
	}

	void OnDisable()
	{
		GameManager.UpdateActiveMarchesViews -= Refresh;
		GameManager.UpdateMarchMenu -= Refresh;
		GameManager.UpdateRally -= Refresh;
		GameManager.UpdateReinforcements -= Refresh;
	}

	private UIMarchMenuItem AddRow(string name)
	{
		GameObject row = new GameObject(name);
		row.transform.SetParent(grid.transform, false);
		row.AddComponent<UIDragScrollView>().scrollView = scrollView;
		return row.AddComponent<UIMarchMenuItem>();
	}

	public void Refresh()
	{
		// Rows are destroyed immediately, walking backward as childCount shrinks, so the old rows
		// are gone before the new ones are laid out.
		for (int i = grid.transform.childCount - 1; i >= 0; i--)
			DestroyImmediate(grid.transform.GetChild(i).gameObject);
		// The player's city coordinates serve as the start point of every march and gathering row.
		string city = Game.Instance.Kingdoms.GetDisplayCoordinatesWithKingdomString(new Vector2(Game.Instance.User.X, Game.Instance.User.Y));
		int rows = 0;
		foreach (PlayerMarchCacheResource march in GameManager.Instance.PlayerMarchesInfo)
		{
			MarchTimer timer = Game.Instance.MarchTimers.Find(x => x.MarchID == march.MarchID);
			// Marches with no matching timer, or whose timer has run out, are left out.
			if (timer == null || timer.TimeLeft <= 0)
				continue;
			// RealTime is floored at 1 so a row never gets a zero total duration.
			AddRow("march_" + march.MarchID).SetValuesMarch(march.MarchID, march.MarchType, city, march.CoordFinish, march.TroopsCount, Mathf.Max(1, timer.RealTime), timer.TimeLeft, march.HasHero);
			rows++;
		}
		foreach (PlayerGatheringCacheResource gathering in GameManager.Instance.PlayerGatheringsInfo)
		{
			GatheringTimer timer = Game.Instance.GatheringTimers.Find(x => x.GahteringId == gathering.gatheringId);
			if (timer == null || timer.TimeLeft <= 0)
				continue;
			// Resources per second. 6000 total over a RealTime of 600 gives 10, and with 200
			// seconds left the row shows (600 - 200) * 10 = 4000 gathered.
			float speed = gathering.TotalResources / Mathf.Max(1, timer.RealTime);
			AddRow("gathering_" + gathering.gatheringId).SetValuesGathering(gathering.gatheringId, city, gathering.ResourceType, gathering.GridPosition, gathering.TroopsCount, gathering.TotalResources, (timer.RealTime - timer.TimeLeft) * speed, speed, gathering.HasHero);
			rows++;
		}
		foreach (KeyValuePair<uint, Rally> rally in Game.Instance.Rallies)
		{
			AddRow("rally_" + rally.Key).SetRallyMarch(rally.Value);
			rows++;
		}
		foreach (KeyValuePair<int, ActiveReinforcement> reinforcement in Game.Instance.ActiveReinforcements)
		{
			AddRow("reinforcement_" + reinforcement.Key).SetReinforcementMarch(reinforcement.Value);
			rows++;
		}
		// The empty message appears only when no row of any kind was added.
		emptyLabel.text = rows == 0 ? I2.Loc.ScriptLocalization.Get("NoActiveMarches") : string.Empty;
		grid.Reposition();
	}
}

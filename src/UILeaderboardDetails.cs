/*
 * Shows a leaderboard whose type and level are set in the static fields before the window is
 * enabled. OnEnable sets the title and clears the list, and the rows arrive through
 * GameManager.UpdateLeaderboardDetails.
 */
using System.Collections.Generic;
using UnityEngine;

public class UILeaderboardDetails : MonoBehaviour
{
	public static UILeaderboardButton.LeaderboardActionType typeOfLeaderboard;
	public static UILeaderboardButton.LeaderboardRequestFor levelOfLeaderboard;

	public UILabel title;
	public UIGrid grid;
	public GameObject rowPrefab;

	private void OnEnable()
	{
		GameManager.UpdateLeaderboardDetails += OnUpdateLeaderboard;
		title.text = typeOfLeaderboard + " - " + levelOfLeaderboard;
		Utils.ClearChildren(grid.transform);
	}

	private void OnDisable()
	{
		GameManager.UpdateLeaderboardDetails -= OnUpdateLeaderboard;
	}

	private void OnUpdateLeaderboard(List<AllianceMember> entries)
	{
		Utils.ClearChildren(grid.transform);
		int rank = 0;
		foreach (AllianceMember entry in entries)
		{
			rank++;
			GameObject row = NGUITools.AddChild(grid.gameObject, rowPrefab);
			row.name = rank.ToString();
			// An entry's own Rank is used when it is positive, otherwise its position in the list;
			// highlighted entries get a trailing " *".
			row.GetComponent<UILabel>().text = (entry.Rank > 0 ? entry.Rank : rank) + ". " + entry.Name + " " + Utils.FormatNumber(entry.Value) + (entry.IsHighlighted ? " *" : string.Empty);
		}
		grid.Reposition();
	}
}

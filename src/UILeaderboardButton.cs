/*
 * On click it waits for the end of the frame. Then it writes the leaderboard type and scope to
 * UILeaderboardDetails' static fields, shows the window and asks GameManager for the data.
 */
using UnityEngine;
using System.Collections;

public class UILeaderboardButton : MonoBehaviour
{
	public LeaderboardActionType leaderboardActionType;
	public UILabel leaderName;
	public UILabel valueLabel;
	public UIPanel window;
	public LeaderboardRequestFor leaderboardRequestFor = LeaderboardRequestFor.Kingdom;

	public void OnClick()
	{
		StartCoroutine(OnClickAtEndOfFrame());
	}

	IEnumerator OnClickAtEndOfFrame()
	{
		yield return new WaitForEndOfFrame();

		// The static fields are set before the window is shown and the request is sent.
		UILeaderboardDetails.typeOfLeaderboard = leaderboardActionType;
		UILeaderboardDetails.levelOfLeaderboard = leaderboardRequestFor;

		UIWindow.Show(window, true);
		GameManager.Instance.GetLeaderboard(leaderboardActionType, leaderboardRequestFor);
	}

	public enum LeaderboardActionType
	{
		Power = 0,
		ResourceGathered = 1,
		TroopsKilled = 2,
		MonstersKilled = 3,
		/// <summary>
		/// Player is an alias for Power, both 0.
		/// </summary>
		Player = Power
	}

	public enum LeaderboardRequestFor
	{
		Alliance = 0,
		Kingdom = 1
	}
}

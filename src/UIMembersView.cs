/*
 * Lists alliance members. It requests them on enable when the user is in an alliance, and rebuilds
 * the rows when GameManager.UpdateAllianceMembers delivers them. Each row opens the member
 * management modal, and RemoveUserFromView drops one row by user id.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMembersView : MonoBehaviour
{
	public UIGrid grid;
	public GameObject rowPrefab;

	private void OnEnable()
	{
		GameManager.UpdateAllianceMembers += OnUpdateMembers;
		if (Game.Instance.User != null && Game.Instance.User.IsInAlliance)
		{
			GameManager.Instance.GetAllianceMembers();
		}
	}

	private void OnDisable()
	{
		GameManager.UpdateAllianceMembers -= OnUpdateMembers;
	}

	private void OnUpdateMembers(List<AllianceMember> members)
	{
		Utils.ClearChildren(grid.transform);
		// Sorts the received list in place: higher rank first, then higher Value. Rank 3 with
		// values 10 and 50 plus rank 1 orders as (3, 50), (3, 10), (1, ...).
		members.Sort((a, b) => b.Rank != a.Rank ? b.Rank.CompareTo(a.Rank) : b.Value.CompareTo(a.Value));
		foreach (AllianceMember member in members)
		{
			// A local copy, so each row's click handler opens its own member.
			AllianceMember m = member;
			GameObject row = NGUITools.AddChild(grid.gameObject, rowPrefab);
			// Named by user id so that RemoveUserFromView can find the row with Transform.Find.
			row.name = m.UserId.ToString();
			row.GetComponent<UILabel>().text = m.Name + " (" + m.Rank + ") " + Utils.FormatNumber(m.Value);
			EventDelegate.Set(row.GetComponent<UIButton>().onClick, () =>
			{
				GameManager.Instance.uiModals.manageAllianceMemberModal.SetUser(m, UIAllianceProfile.selectedAlliance);
				UIModal.Instance.Show(GameManager.Instance.uiModals.manageAllianceMemberModal.gameObject, 0f, true);
			});
		}
		grid.Reposition();
	}

	public void RemoveUserFromView(int userId)
	{
		Transform row = grid.transform.Find(userId.ToString());
		if (row != null)
		{
			NGUITools.Destroy(row.gameObject);
			grid.Reposition();
		}
	}
}

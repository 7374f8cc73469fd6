/*
 * Shows a member's rank and lets the player move it up or down by one. Both buttons are limited by
 * the player's own alliance rank, and the view changes only after the server confirms.
 */
using UnityEngine;

// Ranks 1 (lowest) to 4 can be given here; 5 is the leader (transfer leadership).
public class UIAllianceChangeUserRankModal : MonoBehaviour
{
	public UILabel userName;
	public UILabel rank;
	public UIButton promoteButton;
	public UIButton demoteButton;
	public UIRankDisplay[] rankRows = new UIRankDisplay[4];

	private AllianceMember m_Member;
	private int m_Rank;

	private void Awake()
	{
		EventDelegate.Set(promoteButton.onClick, () => ChangeRank(m_Rank + 1));
		EventDelegate.Set(demoteButton.onClick, () => ChangeRank(m_Rank - 1));
	}

	public void Set(AllianceMember member)
	{
		m_Member = member;
		m_Rank = member.Rank;
		userName.text = member.Name;
		UpdateView();
	}

	private void UpdateView()
	{
		rank.text = m_Rank.ToString();
		// Row i stands for rank i+1, so rank 1 selects rankRows[0].
		for (int i = 0; i < rankRows.Length; i++)
		{
			if (i + 1 == m_Rank)
			{
				rankRows[i].SetSelected();
			}
			else
			{
				rankRows[i].SetNormal();
			}
		}
		int myRank = Game.Instance.User.AllianceRank;
		// Promotion needs the new rank to stay below the player's and the current one below 4. For
		// example, a rank 4 player can raise rank 2 to 3 but not rank 3 to 4.
		promoteButton.isEnabled = m_Rank + 1 < myRank && m_Rank < 4;
		// Demotion needs the member above rank 1 and below the player's rank.
		demoteButton.isEnabled = m_Rank > 1 && m_Rank < myRank;
	}

	private void ChangeRank(int newRank)
	{
		GameManager.Instance.SetAllianceUserRank(m_Member.UserId, newRank, (bool ok) =>
		{
			if (ok)
			{
				m_Rank = newRank;
				UpdateView();
				// The members list is reloaded so that it shows the new rank.
				GameManager.Instance.GetAllianceMembers();
			}
		});
	}
}

/*
 * Draws one VIP level marker. Set stores the level and state, then activates only the parent
 * object matching that state and hides the other three. Focus shows or hides the not-focused
 * overlay on its own, without touching the state objects. The label shows the level as a plain
 * number.
 */
using UnityEngine;

public class UIVIPLevelBullet : MonoBehaviour
{
	public enum VipLevelState : int
	{
		Available,
		Current,
		Active,
		Locked
	}

	public byte Level { get; private set; }
	public VipLevelState VipState { get; private set; }
	public GameObject availableParent = null;
	public GameObject currentParent = null;
	public GameObject activeParent = null;
	public GameObject lockedParent = null;
	public GameObject notFocusedParent = null;
	public UILabel levelLabel = null;

	public void Set(VipLevelState levelState, byte level)
	{
		Level = level;
		VipState = levelState;

		NGUITools.SetActive(availableParent, levelState == VipLevelState.Available);
		NGUITools.SetActive(activeParent, levelState == VipLevelState.Active);
		NGUITools.SetActive(lockedParent, levelState == VipLevelState.Locked);
		NGUITools.SetActive(currentParent, levelState == VipLevelState.Current);
		levelLabel.text = Level.ToString();
	}

	public void Focus(bool on)
	{
		NGUITools.SetActive(notFocusedParent, !on);
	}
}

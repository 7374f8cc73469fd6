/*
 * Shows a friend's name and a per-second countdown; while the friend's GoldReceivedTimeLeft is
 * above zero the help button stays disabled and the remaining time is visible.
 */
using UnityEngine;

public class UIFBFriendListing : MonoBehaviour
{
	public UILabel userName;
	public UILabel timeLeft;
	public UIButton helpButton;
	public UIPreloaderButton preloaderButton;

	public FBUser FbUser;

	public void Set(FBUser user)
	{
		FbUser = user;
		userName.text = user.UserName;
		CheckTimeLeft();
	}

	public void CheckTimeLeft()
	{
		// Cancelling first keeps repeated calls from stacking timers that would each decrement the
		// same counter.
		CancelInvoke("CountDown");
		preloaderButton.SetInitialState();
		UpdateState();
		if (FbUser.GoldReceivedTimeLeft > 0)
		{
			InvokeRepeating("CountDown", 1f, 1f);
		}
	}

	private void CountDown()
	{
		FbUser.GoldReceivedTimeLeft--;
		UpdateState();
		if (FbUser.GoldReceivedTimeLeft <= 0)
		{
			CancelInvoke("CountDown");
		}
	}

	private void UpdateState()
	{
		bool waiting = FbUser.GoldReceivedTimeLeft > 0;
		helpButton.isEnabled = !waiting;
		NGUITools.SetActive(timeLeft.gameObject, waiting);
		timeLeft.text = Utils.FormatTime(Mathf.Max(0, FbUser.GoldReceivedTimeLeft));
	}
}

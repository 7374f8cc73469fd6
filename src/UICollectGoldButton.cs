/*
 * Counts down to when a Facebook gold gift expires, using server-offset time. The button hides
 * itself when that time passes or the collected count reaches the limit. A click opens the
 * collect-gold window, initializing Facebook and logging in first if needed, or shows the Facebook
 * modal when the account is not Facebook-authenticated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public class UICollectGoldButton : MonoBehaviour
{
	public UILabel timer;

	private DateTime collectGoldExpire;

	private void UpdateTimer()
	{
		// Adds the game's TimeOffset so the comparison uses server time rather than the device
		// clock.
		DateTime now = DateTime.UtcNow + Game.Instance.TimeOffset;
		TimeSpan delta = collectGoldExpire - now;

		// The button also hides when the collected count equals the limit, even if the gift has
		// not expired.
		if (collectGoldExpire <= now || Game.Instance.FBGoldCollectedCount == Game.Instance.GoldCollectLimit)
		{
			timer.text = "00:00:00";
			CancelInvoke("UpdateTimer");
			gameObject.SetActive(false);
		}
		else
		{
			timer.text = Utils.FormatTime((float)delta.TotalSeconds);
		}
	}

	private void StartTimer()
	{
		// Ticks once per second.
		InvokeRepeating("UpdateTimer", 0.001f, 1f);
	}

	public void UpdateCollectGoldTimer()
	{
		// With several gifts, the last one in list order that is still in the future sets the
		// expiry time.
		if (GameManager.Instance.fbGoldReceived.Count > 1)
		{
			foreach (FBGoldReceived goldRecievedInfo in GameManager.Instance.fbGoldReceived)
			{
				if (goldRecievedInfo.ExpireTime > DateTime.UtcNow + Game.Instance.TimeOffset)
					collectGoldExpire = goldRecievedInfo.ExpireTime;
			}
		}
		else
		{
			collectGoldExpire = GameManager.Instance.fbGoldReceived[0].ExpireTime;  //olny 1 friend so we can show the timer
		}
		StartTimer();
	}

	void OpenCollectWindow()
	{
		UIWindow.Show(GameManager.Instance.uiWindows.collectGold, false);
	}

	private void LoginCallback(Facebook.Unity.ILoginResult result)
	{
		string error;
		if (result.Error != null)
		{
			error = "Error Response:\n" + result.Error;
		}
		else if (!FB.IsLoggedIn)
		{
			error = "Login cancelled by Player";
		}
		else
		{
			error = "Login was successful!";
			GameManager.Instance.GetFBUserName();
			OpenCollectWindow();
		}
		// Only logs the outcome. The window opens only on successful login.
		Debug.Log(error);
	}

	void OnClick()
	{
		if (AccountManager.IsFbAuthentificated)
		{
			if (!FB.IsInitialized)
			{
				FB.Init(delegate
				{
					// After Init, a login with read permissions is requested only if needed. The
					// user name is fetched in both cases.
					if (!FB.IsLoggedIn)
					{
						FB.LogInWithReadPermissions(new List<string> { "public_profile", "email", "user_friends" }, LoginCallback);
					}
					else
					{
						OpenCollectWindow();
					}
					GameManager.Instance.GetFBUserName();
				});
			}
			else
			{
				OpenCollectWindow();
			}
		}
		else
		{
			UIModal.Instance.Show(GameManager.Instance.uiModals.facebookModal.gameObject);
		}
	}
}

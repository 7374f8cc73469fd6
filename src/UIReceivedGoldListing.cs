/*
 * Shows one received-gold entry. Set stores the record, starts a once-per-second expiry countdown
 * and queries the Facebook Graph API for the sender's name and picture. The reply handler adds the
 * sender to the collect-gold screen, fills the title and starts downloading the picture. It then
 * either marks the entry expired or fades it in. Expiring and collecting both stop the countdown
 * and fade the entry to half alpha.
 */
using UnityEngine;
using System.Collections;
using System;
using Facebook.Unity;

public class UIReceivedGoldListing : MonoBehaviour 
{
	public UITexture avatar;
	public UILabel title;
	public UILabel expireStatus;
	public UISprite collectStatus;
	
	private FBGoldReceived currentGoldReceived;
	private delegate void LoadPictureCallback(Texture texture);
	
	/// <summary>
	/// Up to two retries, so three requests in all: the first failure sends retry one, the second
	/// sends retry two, and after the third failure the entry keeps no title.
	/// </summary>
	const int maxFailRetry = 2;
	int currentRetries = 0;

	private string queryFriend = string.Empty;
	
	public void Set(FBGoldReceived goldReceived)
	{
		currentGoldReceived = goldReceived;

		StartTimer();

		GetPlayerInfo(goldReceived.SenderId);
	}
	
	void GetPlayerInfo(string userId)
	{
		queryFriend = userId + "/?fields=name,picture";
		
		FB.API(queryFriend, HttpMethod.GET, APICallback);
	}
	
	void APICallback(IGraphResult result)
	{
		if(result.Error != null)
		{
			if(currentRetries < maxFailRetry)
			{
				// The same query string is reused, so retries ask for the same fields of the same
				// sender.
				FB.API(queryFriend, HttpMethod.GET, APICallback);
				currentRetries += 1;
			}
			return;
		}

		var newResult = new FBUser(SimpleJson.JSON.Parse(result.RawResult));

		GameManager.Instance.uiScripts.uiCollectGold.sendingUsers.Add(newResult);	

		title.text = I2.Loc.ScriptLocalization.FriendSentGold.Replace("{FRIEND_NAME}", newResult.UserName);

		LoadPictureURL(newResult.UserPictureURL, (Texture texture) => { SetUserPicture(texture);});

		// Expiry is compared against the server-adjusted clock, local UTC plus the game's time
		// offset.
		if(currentGoldReceived.ExpireTime <= DateTime.UtcNow + Game.Instance.TimeOffset)
		{
			SetExpired();
		}
		else
		{
			//not expired, animate to grey to white
			TweenAlpha.Begin(gameObject, 0.1f, 1.0f, 0.0f);
		}
	}
	
	IEnumerator LoadPictureEnumerator(string url, LoadPictureCallback callback)
	{
		WWW www = new WWW(url);
		// The coroutine resumes only after the download finishes, so the texture is handed over
		// before the request is disposed.
		yield return www;
		
		callback(www.texture);
		www.Dispose();
	}
	
	void LoadPictureURL(string url, LoadPictureCallback callback)
	{
		StartCoroutine(LoadPictureEnumerator(url,callback));
	}
	
	void SetUserPicture(Texture texture)
	{
		avatar.mainTexture = texture;
	}
	
	void UpdateTimer()
	{
		System.DateTime currentTime = System.DateTime.UtcNow + Game.Instance.TimeOffset;
		System.TimeSpan dtTimeLeft = currentGoldReceived.ExpireTime-currentTime;
		// The remaining time is written before the expiry check, so the last tick shows the final
		// countdown value before being replaced by the expired text.
		expireStatus.text = I2.Loc.ScriptLocalization.ExpiresIn + ": [FAFBAA]" + Utils.FormatTime((float)dtTimeLeft.TotalSeconds) + "[-]";
		
		if(currentGoldReceived.ExpireTime <= DateTime.UtcNow + Game.Instance.TimeOffset)
		{
			CancelInvoke("UpdateTimer");
			SetExpired();
		}
	}
	
	void StartTimer()
	{
		InvokeRepeating("UpdateTimer", 0.001f, 1.0f);
	}
	
	public void SetExpired()
	{
		CancelInvoke("UpdateTimer");
		expireStatus.text = "[CC0000]EXPIRED[-]";
		
		//expired, animate to white to grey
		TweenAlpha.Begin(gameObject, 0.2f, 0.5f, 0.0f);
		
		// Lets the collect-gold screen re-evaluate its collect button once this entry can no
		// longer be collected.
		GameManager.Instance.uiScripts.uiCollectGold.CheckCollectButtonStatus();
	}
	
	public void SetCollected()
	{
		CancelInvoke("UpdateTimer");
		collectStatus.enabled = true;
		expireStatus.text = "[008C00]Gold Collected![-]";
		
		//animate to white to grey
		TweenAlpha.Begin(gameObject, 0.2f, 0.5f, 0.0f);
	}
}

using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SimpleJson;

using I2.Loc;

using Holoville.HOTween;
using Holoville.HOTween.Core;


public class UIDailyRewardsModal : MonoBehaviour
{
	public UIDailyReward[] rewards = new UIDailyReward[30]; // 30 is just enough. 30 days for reward...

	public UILabel		daysInARowText;
	public UILabel		doubleRewardText;
	public UIButton		collectButton;
	public UIButton		videoAdButton;
	public UIButton		likeButton;
	public UIWidget		threeButtons;
	public UIWidget		twoButtons;
	public bool 		isCollected;
	bool 				shouldShowFacebookLike;

	public UIGrid		grid;
	public GameObject	prefab;

	Dictionary<int, Item>	rewardItems = new Dictionary<int, Item>();

	Item				itemToCollect;
	UIDailyReward		rewardToCollect;

	int 				currentDay;

	// Use this for initialization
	private void Awake()
	{
		collectButton = null;
		videoAdButton = null;
		if (likeButton != null)
		{
			likeButton = null;
		}
	}

	private void SetButtons()
	{
		shouldShowFacebookLike = GameManager.shouldShowFacebookLike;
		NGUITools.SetActive(threeButtons.gameObject, shouldShowFacebookLike);
		NGUITools.SetActive(twoButtons.gameObject, !shouldShowFacebookLike);
		if (shouldShowFacebookLike)
		{
			collectButton = threeButtons.transform.Find("Collect Button").GetComponent<UIButton>();
			videoAdButton = threeButtons.transform.Find("Video Ad Button").GetComponent<UIButton>();
			likeButton = threeButtons.transform.Find("Like Button").GetComponent<UIButton>();
		}
		else
		{
			collectButton = twoButtons.transform.Find("Collect Button").GetComponent<UIButton>();
			videoAdButton = twoButtons.transform.Find("Video Ad Button").GetComponent<UIButton>();
		}
	}

	public void OnEnable()
	{
		SetButtons();
		Utils.ClearChildren(grid.transform);
		int i = 0;

		rewardItems = new Dictionary<int, Item>();

		Game.Instance.DailyRewards.ForEach(dataObject =>
		{
		    Item item = Game.Instance.Items.GetItem(ConvertJson.ToString(dataObject.GetValue("itemId")));
		    rewardItems.Add(dataObject.GetValue("day").ToInt32(), item);

		    var g = AddDailyReward(prefab);
		    g.name = "Day: " + (dataObject.GetValue("day").ToInt32());

		    UIDailyReward script = g.GetComponent<UIDailyReward>();
		    rewards[i] = script;
			i++;
		});

		Set();
		
		if (PlayerPrefs.HasKey("dailyRewardLike")) {
			CollectFacebookLikeReward();
		}
	}

	private void OnDisable()
	{
		Utils.ClearChildren(grid.transform);
	}

	private void Set()
	{
		int currentDayInARowForDailyReward = Game.Instance.CurrentDayInARowForDailyReward;
		int currentDayInARow = Game.Instance.CurrentDayInARow;
		int currentReward = (new List<int>(rewardItems.Keys))[0] == Game.Instance.CurrentRewardToBeCollectedForDailyReward ? 1 : 2; // Is this the first reward for today ?
		isCollected = !Game.Instance.isDailyBonusAvailable;
		collectButton.isEnabled = !isCollected;
		videoAdButton.isEnabled = !isCollected;
		if (likeButton != null)
		{
			likeButton.isEnabled = !isCollected;
		}

		if (currentReward == 1)
		{
			daysInARowText.text = ScriptLocalization.DailyRewardsInfoText; // First reward of first day
		}
		else
		{
			daysInARowText.text = ScriptLocalization.DailyRewardsDaysInARow.Replace("{DAYS}", currentDayInARow.ToString() + " " + ScriptLocalization.Days); // Any reward for the days after the first day
			currentDayInARowForDailyReward--;
		}

		bool found = false;
		int j = 0;
		foreach (KeyValuePair<int, Item> reward in rewardItems) // Foreach reward for this day
		{
			if (!found && reward.Key != Game.Instance.CurrentRewardToBeCollectedForDailyReward)
			{
				// This reward has already been collected
				if (isCollected)
				{
					// And the user just collected his daily reward
					rewards[j++].SetCollected(GetRewardForDay(reward.Key), currentDayInARowForDailyReward); // We set the reward without increasing the day, because the user already collected the daily reward for that day
				}
				else
				{
					// But the user hasn't collected his daily reward yet
					rewards[j++].SetCollected(GetRewardForDay(reward.Key), currentDayInARowForDailyReward++); // So we increase the day to collect
				}
			}
			else if (!found && reward.Key == Game.Instance.CurrentRewardToBeCollectedForDailyReward)
			{
				// Found the reward not yet collected
				itemToCollect = GetRewardForDay(reward.Key);
				rewardToCollect = rewards[j];
				
				// Set the UI
				if (shouldShowFacebookLike)
				{
					doubleRewardText.text = ScriptLocalization.Get("DailyRewardLikeFacebookWatchAdInfo", true, 50);
				}
				else
				{
					doubleRewardText.text = ScriptLocalization.Get("DailyRewardWatchAdInfo", true, 50);
				}

				if (isCollected)
				{
					// User just collected his daily reward
					rewards[j++].SetCollected(itemToCollect, currentDayInARow++); // Set with itentToCollect, but don't update day
				}
				else
				{
					// User has not collected his daily reward yet
					rewards[j++].SetToCollect(itemToCollect, currentDayInARowForDailyReward++); // Dispay with itemToCollect and update day
				}
				found = true;
			}
			else
			{
				// Daily Reward available in future
				if (isCollected)
				{
					// And the user collected his daily reward for today
					rewards[j++].SetLocked(GetRewardForDay(reward.Key), currentDayInARow++); // We display that days in the future are locked, and then don't do anything
				}
				else
				{
					// But the user hasn't collected his daily reward for today
					rewards[j++].SetLocked(GetRewardForDay(reward.Key), currentDayInARowForDailyReward++); // So we increase the day still locked, because the user hasn't collected his today daily reward yet
				}
			}
		}
	}

	/// <summary>
	/// Gets Item there are the daily reward of the day passed as argument.
	/// </summary>
	/// <returns>The reward item for the day.</returns>
	/// <param name="day">Day.</param>
	private Item GetRewardForDay(int day)
	{
		return rewardItems[day];
	}

	public void CollectDailyReward()
	{
		isCollected = !Game.Instance.isDailyBonusAvailable;
		if (!isCollected)
		{
			collectButton.isEnabled = false;
			videoAdButton.isEnabled = false;
			if (likeButton != null)
			{
				likeButton.isEnabled = false;
			}
			GameManager.Instance.CollectDailyBonus(() => { AnimateAndClose(); }, false, false, false);
		}
	}

	public void CloseAndCollectDailyReward()
	{
		isCollected = !Game.Instance.isDailyBonusAvailable;
		if (!isCollected)
		{
			collectButton.isEnabled = false;
			videoAdButton.isEnabled = false;
			if (likeButton != null)
			{
				likeButton.isEnabled = false;
			}
			GameManager.Instance.CollectDailyBonus(() => { Game.Instance.isDailyBonusAvailable = false; }, false, false, true);
		}
	}

	public void CollectVideoAdReward()
	{
		StartCoroutine(ICollectVideoAdReward());
	}
	
	IEnumerator ICollectVideoAdReward()
	{
		yield return new WaitForEndOfFrame();
		isCollected = !Game.Instance.isDailyBonusAvailable;
		if (!isCollected)
		{
			collectButton.isEnabled = false;
			videoAdButton.isEnabled = false;
			if (likeButton != null)
			{
				likeButton.isEnabled = false;
			}
			GameManager.Instance.CollectDailyBonus(() => { AnimateAndClose(true); }, true, false, false);
		}
	}

	public void CollectFacebookLikeReward()
	{
		StartCoroutine(ICollectFacebookLikeReward());
	}
	
	IEnumerator ICollectFacebookLikeReward()
	{
		yield return new WaitForEndOfFrame();
		isCollected = !Game.Instance.isDailyBonusAvailable;
		if (!isCollected)
		{
			collectButton.isEnabled = false;
			videoAdButton.isEnabled = false;
			if (likeButton != null)
			{
				likeButton.isEnabled = false;
			}
			GameManager.Instance.CollectDailyBonus(() => {
				if (PlayerPrefs.HasKey("dailyRewardLike")) {
					PlayerPrefs.DeleteKey("dailyRewardLike");
					PlayerPrefs.Save();
				}
				AnimateAndClose(true); 
			}, false, true, false);
		}
	}

	void AnimateAndClose(bool isDoubleReward = false)
	{
		AnimateCollectSucces(isDoubleReward);
		StartCoroutine("CloseDailyRewardsWindow");
		Game.Instance.isDailyBonusAvailable = false;
	}

	void AnimateCollectSucces(bool isDoubleReward = false)
	{
		rewardToCollect.rewardCollected.fillAmount = 0;
		rewardToCollect.rewardCollected.transform.localScale = 5*Vector3.one;
		NGUITools.SetActive(rewardToCollect.rewardCollected.gameObject, true);
		NGUITools.SetActive(rewardToCollect.rewardCollectedDoubleText.gameObject, isDoubleReward);
		NGUITools.SetActive(rewardToCollect.darkOverlay.gameObject, true);
		HOTween.To(rewardToCollect.rewardCollected, 1.4f, new TweenParms().Prop("fillAmount", 1).Ease(EaseType.EaseOutBack).Delay( 0.7f ));
		HOTween.To(rewardToCollect.rewardCollected.transform, 1.0f, new TweenParms().Prop("localScale", Vector3.one).Ease(EaseType.EaseOutBack).Delay( 0.7f ));

		// Comment the class TweenScale from the daily reward prefabs if you don't want crazy bugs
		if (rewardToCollect.gameObject.GetComponent<TweenScale>() != null)
		{
			rewardToCollect.gameObject.GetComponent<TweenScale>().style = UITweener.Style.Once;
			rewardToCollect.gameObject.GetComponent<TweenScale>().to 	= new Vector3(1, 1, 1);
		}

		rewardToCollect.GetComponent<UIButton>().isEnabled = false;
	}
	
	IEnumerator CloseDailyRewardsWindow()
	{
		yield return new WaitForSeconds(3.0f);
		yield return new WaitForEndOfFrame();
		UIWindow.Hide(GameManager.Instance.uiWindows.dailyRewardsModal);
	}

	GameObject AddDailyReward(GameObject _prefab)
	{
		GameObject obj = NGUITools.AddChild(grid.gameObject, _prefab);
		grid.Reposition();
		return(obj);
	}

	public void ShowVideoAd()
	{
		VideoAdHandler.ShowDailyRewardVideoAd();
	}

	public void LikeDailyReward()
	{
		PlayerPrefs.SetString("dailyRewardLike", "clicked");
		PlayerPrefs.Save();
		Utils.OpenUrl("https://www.facebook.com/examplegamepage/");
	}
}

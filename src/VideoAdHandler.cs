/*
 * Shows rewarded video ads for speed-ups and daily rewards and hands out the reward through
 * PlayerPrefs. Each Show method records the ad type, deletes any leftover key and asks GameManager
 * to play the ad, with HandleShowResult as the callback. A finished ad stores a key, which
 * CheckForVideoAdsCallback reads and deletes before granting the reward. Skipped or failed ads
 * delete the key. A cooldown built from Game's last-view time and interval decides when the next
 * ad may play.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public static class VideoAdHandler
{
	public enum VideoAdType
	{
		Default,
		SpeedUp,
		DailyReward
	}

    /// <summary>
    /// Set by HandleShowResult for the current ad type; CheckForVideoAdsCallback uses whichever key
    /// was set last.
    /// </summary>
    private static string playerPrefsString;
    private static VideoAdType videoAdType;
    private static string speedUpType = null;	// Used just for metrics

    public static void ShowSpeedUpVideoAd(QueueTimer timer)
    {
        videoAdType = VideoAdType.SpeedUp;
        speedUpType = null;
        if (timer != null)
        {
            // Maps the timer's runtime type to a metrics label. A null timer or an unlisted type
            // leaves the label null.
            if (timer is UpgradeBuildingTimer)
                speedUpType = "upgrade";
            else if (timer is UpgradeHeroEquipmentTimer)
                speedUpType = "equipment";
            else if (timer is TrainTroopsTimer)
                speedUpType = "train";
            else if (timer is ResearchTimer)
                speedUpType = "research";
            else if (timer is DailyQuestTimer)
                speedUpType = "dailyQuest";
            else if (timer is AllianceQuestTimer)
                speedUpType = "allianceQuest";
            else if (timer is VipQuestTimer)
                speedUpType = "vipQuest";
            else if (timer is HealTroopsTimer)
                speedUpType = "healTroops";
        }

        if (PlayerPrefs.HasKey("videoAdSpeedupType"))
            PlayerPrefs.DeleteKey("videoAdSpeedupType");

        // If the video ad doesn't call our callback (in the case of app putting into background), we'll just get it from PlayerPrefs when the App gets focus back
        GameManager.Instance.WatchVideoAd(HandleShowResult);
    }

    public static void ShowDailyRewardVideoAd()
    {
        videoAdType = VideoAdType.DailyReward;
        if (PlayerPrefs.HasKey("videoAdDailyReward"))
            PlayerPrefs.DeleteKey("videoAdDailyReward");

        GameManager.Instance.WatchVideoAd(HandleShowResult);
    }

    private static void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        if (videoAdType == VideoAdType.SpeedUp)
            playerPrefsString = "videoAdSpeedupType";
        else if (videoAdType == VideoAdType.DailyReward)
            playerPrefsString = "videoAdDailyReward";

        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
                // The key's presence, not its value, marks the reward as due. For a speed-up, the
                // value carries the timer label that is passed on to VideoAdSuccessView.
                PlayerPrefs.SetString(playerPrefsString, speedUpType);
                // While the game is still initialising, the reward is not granted here; the stored
                // key waits for a later CheckForVideoAdsCallback.
                if (!GameManager.isInitialising)
                    CheckForVideoAdsCallback();
                break;

            case UnityEngine.Advertisements.ShowResult.Skipped:
                if (PlayerPrefs.HasKey(playerPrefsString))
                    PlayerPrefs.DeleteKey(playerPrefsString);
                break;

            case UnityEngine.Advertisements.ShowResult.Failed:
                if (PlayerPrefs.HasKey(playerPrefsString))
                    PlayerPrefs.DeleteKey(playerPrefsString);
                break;
        }
    }

    public static void CheckForVideoAdsCallback()
    {
        // This is called when the Application comes back into focus
        if (!PlayerPrefs.HasKey(playerPrefsString))
            return;

        speedUpType = PlayerPrefs.GetString(playerPrefsString);
        // Deleting the key before granting means each stored result is rewarded at most once, even
        // if this method is called again.
        PlayerPrefs.DeleteKey(playerPrefsString);

        if (videoAdType == VideoAdType.SpeedUp)
            GameManager.Instance.VideoAdSuccessView(speedUpType);
        else if (videoAdType == VideoAdType.DailyReward)
            GameManager.Instance.uiScripts.uiDailyRewardsModal.CollectVideoAdReward();
    }

    private static TimeSpan TimeSinceLastView()
    {
        // Adds the game's time offset to UTC now before subtracting the last view time.
        return DateTime.UtcNow + Game.Instance.TimeOffset - Game.Instance.LastViewedVideoAd;
    }

    public static TimeSpan TimeLeftToNextVideo()
    {
        // With a 30-minute interval and 10 minutes since the last view, this returns 20 minutes.
        // Once the interval has passed it returns zero rather than a negative span.
        return CanShowVideoAd() ? new TimeSpan(0) : Game.Instance.VideoAdsInterval - TimeSinceLastView();
    }

    /// <summary>
    /// Reports each ad view as a 0.01 purchase to Facebook and to the app tracker. If Facebook is
    /// not yet initialized, the purchase is logged in the Init callback.
    /// </summary>
    public static void LogMetrics()
    {
        Dictionary<string, object> iapParameters = new Dictionary<string, object>();
        string itemNameNotAvailable = "VideoAd";

        string packageName = "unityRewardedVideoAds";
        iapParameters.Add("Package Name", packageName);
        iapParameters.Add("Package ID", itemNameNotAvailable);
       
        // FB.
        if (!Facebook.Unity.FB.IsInitialized)
            Facebook.Unity.FB.Init(delegate { Facebook.Unity.FB.LogPurchase(0.01f, IAPStoreManager.Instance.currencyCode, iapParameters); });
        else
            Facebook.Unity.FB.LogPurchase(0.01f, IAPStoreManager.Instance.currencyCode, iapParameters);

        // Mobile App Tracking (MAT)
        MobileAppTrackerHandler.TrackPurchaseCompleted("0.01", itemNameNotAvailable, packageName, IAPStoreManager.Instance.currencyCode);
    }

    public static bool CanShowVideoAd()
    {
        return TimeSinceLastView() >= Game.Instance.VideoAdsInterval;
    }
}

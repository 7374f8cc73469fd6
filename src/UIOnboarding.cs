/*
 * Runs one tutorial panel and records when it is finished. The panel's GameObject name picks the
 * PlayerPrefs key that marks it done. Enabling the panel flags onboarding as active and stores
 * that key in static state shared by every instance. Disabling it turns the modal holder,
 * overlays, scroll views and pinch zoom back on. OnboardingCompleted then saves the key, reports
 * it to tracking, highlights a quest, raises the completion event and, for the new-player
 * tutorials only, shows the daily reward. Because the key is static, only the most recently
 * enabled tutorial's key is written, so completion must run before another tutorial is enabled.
 */
using UnityEngine;

public class UIOnboarding : MonoBehaviour
{
	public PlayMakerFSM fsm;
	/// <summary>
	/// Read by UIOnboardingHolder: 2 selects newPlayerA, and any other value, including this
	/// default of 1, selects newPlayerB.
	/// </summary>
	public static int OnboardingType = 1;
	private string onboardingTitle = "";
	/// <summary>
	/// Empty until a tutorial is enabled. A panel name that matches no case leaves the previous
	/// tutorial's key in place.
	/// </summary>
	public static string onboardingCompletedText = "";
	public static string TutorialType = "";
	
	public static UnityEngine.Events.UnityEvent onOnbordingCompleted;
	
	void OnEnable()
	{
		GameManager.isOnboardingActive = true;
		
		onboardingTitle = gameObject.name;
		
		// Matching uses the exact GameObject name. Both new-player tutorials share one completion
		// key and set OnBoardingStep to 0 only when it was never saved, so a resumed tutorial
		// keeps its step.
		switch(onboardingTitle)
		{
			case "New Player New Tutorial":
				onboardingCompletedText = "onboardingCompleted";
				if(!PlayerPrefs.HasKey("OnBoardingStep"))
				{
					PlayerPrefs.SetInt("OnBoardingStep", 0);
				}
				break;
			case "New Player Old Tutorial":
				onboardingCompletedText = "onboardingCompleted";
				if(!PlayerPrefs.HasKey("OnBoardingStep"))
				{
					PlayerPrefs.SetInt("OnBoardingStep", 0);
				}
				break;
			case "Train":
				onboardingCompletedText = "onboardingTrainCompleted";
				TutorialType = "Train";
				break;
			case "Research":
				onboardingCompletedText = "onboardingResearchCompleted";
				TutorialType = "Research";
				break;
			case "Lumber Camp":
				onboardingCompletedText = "onboardingLumberCampCompleted";
				TutorialType = "LumberCamp";
				break;
			case "University":
				onboardingCompletedText = "onboardingUniversityCompleted";
				TutorialType = "University";
				break;
			case "Quarry":
				onboardingCompletedText = "onboardingQuarryCompleted";
				TutorialType = "Quarry";
				break;
			case "Iron Mine":
				onboardingCompletedText = "onboardingIronMineCompleted";
				TutorialType = "IronMine";
				break;
			case "House":
				onboardingCompletedText = "onboardingHouseCompleted";
				TutorialType = "House";
				break;
			case "Barracks":
				onboardingCompletedText = "onboardingUBarracksCompleted";
				TutorialType = "Barracks";
				break;
		}
	}
	
	public void OnDisable()
	{
		// Skipped while GameManager reports shutdown, because every step below reaches into its UI
		// objects.
		if(!GameManager.isShuttingDown)
		{
			GameManager.Instance.uiComponents.uiModalHolder.SetActive(true);
			GameManager.Instance.uiComponents.overlayHolder.GetComponent<UIRect>().alpha = 1;
			GameManager.Instance.uiComponents.notificationHolder.GetComponent<UIRect>().alpha = 1;
			
			GameManager.Instance.uiComponents.cityScrollView.GetComponent<UIScrollView>().enabled = true;
			UICenterOnChild cityViewScrollCenter = GameManager.Instance.uiComponents.cityScrollView.GetComponent<UICenterOnChild>();
			// Turning centering off lets the city view scroll freely instead of snapping to a
			// child.
			if(cityViewScrollCenter != null)
				cityViewScrollCenter.enabled = false;
			
			
			GameManager.Instance.uiComponents.kindomScrollView.GetComponent<UIScrollView>().enabled = true;
			UICenterOnChild kingdomViewScrollCenter = GameManager.Instance.uiComponents.kindomScrollView.GetComponent<UICenterOnChild>();
			if(kingdomViewScrollCenter != null)
				kingdomViewScrollCenter.enabled = false;
			
			GameManager.Instance.uiScripts.cityViewPinchZoom.enabled = true;
			GameManager.Instance.uiScripts.cityViewPinchZoom.gameObject.GetComponent<Camera>().orthographicSize = 1;

			// Makes the PlayMaker FSM start again from its start state the next time this panel is
			// enabled.
			fsm.Fsm.RestartOnEnable = true;
		}
	}
	
	public static void OnboardingCompleted()
	{
		// The key's presence is what matters: IsOnboardCompleted checks only HasKey, not the
		// stored 1.
		PlayerPrefs.SetInt(onboardingCompletedText, 1);
		PlayerPrefs.Save();
		
		MobileAppTrackerHandler.TrackOnboardingCompleted(onboardingCompletedText);
		
		GameManager.Instance.uiComponents.highlightRecommendedQuest.GetComponent<UIRecommendedQuest>().HighlightQuest();
		
		GameManager.isOnboardingActive = false;
		
		// Onboarding Completed Event
		if(onOnbordingCompleted != null)
			onOnbordingCompleted.Invoke();
		
		// Show Daily Reward Modal
		if(onboardingCompletedText == "onboardingCompleted")
		{
			GameManager.Instance.ShowDailyRewardModal();
		}
		
		IAPStoreManager.Instance.LoadAssetBundles();
	}
	
	public static bool IsOnboardCompleted()
	{
		// Only the new-player, Train and Research keys count; finishing Quarry, House or another
		// building tutorial alone still returns false.
		if(PlayerPrefs.HasKey("onboardingCompleted") || PlayerPrefs.HasKey("onboardingTrainCompleted") || PlayerPrefs.HasKey("onboardingResearchCompleted"))
		{
			return true;
		}
		
		return false;
	}
	
	public static bool HasResourcesTrain()
	{
		// The comparisons are strict: with exactly 100 food the check fails, and 101 passes.
		bool hasResourceFood = Game.Instance.getResource(ResourcesTypes.FOOD).Amount > 100;
		bool hasResourceStone = Game.Instance.getResource(ResourcesTypes.STONE).Amount > 76;
		bool hasResourceIron = Game.Instance.getResource(ResourcesTypes.IRON).Amount > 100;
		
		if(hasResourceFood && hasResourceStone && hasResourceIron) return true;
		
		return false;
	}
	
	public static bool HasResourcesResearch()
	{
		// Needs at least 451 coins; exactly 450 returns false.
		bool hasResourceCoins = Game.Instance.getResource(ResourcesTypes.SILVER).Amount > 450;
		
		if(hasResourceCoins) return true;
		
		return false;
	}
}

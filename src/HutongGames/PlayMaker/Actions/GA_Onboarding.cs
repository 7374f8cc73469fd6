/*
 * Playmaker action that records onboarding progress. It saves and logs the step only when it moves
 * past the stored step or is zero, then always publishes the step to SkipOnboarding and finishes.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	
	public class GA_Onboarding : FsmStateAction
	{
		public int stepNumber;
		public string stepName = string.Empty;
		
		public override void OnEnter()
		{
			// GetInt returns 0 for a missing key, so step 1 logs on a first run. Step 0 always
			// passes and resets the stored value; repeated or lower steps are not logged again.
			if(stepNumber > PlayerPrefs.GetInt("OnBoardingStep") || stepNumber == 0){
				PlayerPrefs.SetInt("OnBoardingStep", stepNumber);
				LogOnboardingEvent(stepNumber, stepName);
			}
			SkipOnboarding.stepNumber = stepNumber;
			Finish();
		}
		
		public static void LogOnboardingEvent(  int stepNumber, string StepName) {
			MetricsManagerHandler.Log_ActionCityView(
				new string[]{"Onboarding",
				StepName,
				((int)Time.timeSinceLevelLoad).ToString()});

			GameManager.Instance.LogOnboardingStep(stepNumber, UIOnboarding.OnboardingType, false);
		}
	}
}

/*
 * Playmaker action that skips the quest-collect step when there is no quest list or no completed
 * quest. In that case it may call UIWindow.ShowClean and logs the step, then always finishes.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	public class SkipIfNoQuests : FsmStateAction
	{
		public string GA_OnboardingLog;
		public int stepNumber;
		public FsmEvent skipToNextStep;
		public bool showCleanNextStepIfNoQuests = true;

		public override void OnEnter(){
			if(GameManager.Instance.cityQuests == null || GameManager.Instance.cityQuests.Find(x => x.GetQuestCategory() == CityQuest.Category.Completed) == null){
				Fsm.Event(skipToNextStep);
				if (showCleanNextStepIfNoQuests) {
					UIWindow.ShowClean ();
				}
				// Calls the logger directly, so the saved-step check in GA_Onboarding.OnEnter is
				// bypassed.
				GA_Onboarding.LogOnboardingEvent(stepNumber, GA_OnboardingLog);
			}
			Finish();
		}

	}
}

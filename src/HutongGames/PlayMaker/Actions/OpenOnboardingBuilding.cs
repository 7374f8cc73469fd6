/*
 * PlayMaker state action that, on entering, opens a more-menu building view chosen by which
 * onboarding panel is active.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Color)]
	public class OpenOnboardingBuilding : FsmStateAction
	{
		public global::UIPanel onboardingTrain;
		public global::UIPanel onboardingResearch;

		public OpenOnboardingBuilding()
		{
		}

		public override void OnEnter()
		{
			if(this.onboardingTrain.gameObject.activeSelf)
			{
				global::GameManager.Instance.uiScripts.uiMoreMenu.OpenBuildingView(10, false);
				base.Finish();
			}

			// Both checks run independently; if neither panel is active, Finish is never called
			// and the action keeps running.
			if(this.onboardingResearch.gameObject.activeSelf)
			{
				global::GameManager.Instance.uiScripts.uiMoreMenu.OpenBuildingView(11, false);
				base.Finish();
			}
		}
	}
}

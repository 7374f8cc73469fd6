/*
 * Playmaker action that marks onboarding complete and finishes, but does nothing while the game is
 * shutting down.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	public class OnboardingCompleted : FsmStateAction
	{
		public override void OnEnter ()
		{
			if (!GameManager.isShuttingDown) {
				
				UIOnboarding.OnboardingCompleted ();
				Finish ();
			}
		}
	}
}

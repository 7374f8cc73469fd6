/*
 * Playmaker action that logs a tutorial step to metrics and the game manager on every entry, with
 * no saved-progress check, then finishes.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	
	public class GA_Tutorial : FsmStateAction
	{
		public int stepNumber;
		public string stepName = string.Empty;
		
		public override void OnEnter()
		{
			LogTutorialEvent(stepNumber, stepName);
			Finish();
		}
		
		/// <summary>
		/// Sends the category, step name and whole seconds since level load, then reports the step
		/// with the tutorial type.
		/// </summary>
		public static void LogTutorialEvent(int stepNumber, string StepName) {
			MetricsManagerHandler.Log_ActionCityView(
				new string[]{"Tutorial",
				StepName,
				((int)Time.timeSinceLevelLoad).ToString()});

			GameManager.Instance.LogTutorialStep(stepNumber, UIOnboarding.TutorialType);
		}
	}
}

/*
 * Playmaker action that picks the next onboarding branch from a building's state. Skip if it is
 * built, return to the build step if it is under construction, otherwise go to the next step. Then
 * it finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	public class OnboardingCheckBuildingConstructed : FsmStateAction
	{
		/// <summary>
		/// Only 6, checked against the farm, and 10, checked against the barrack, are handled. Any
		/// other value sends no event.
		/// </summary>
		public int typeBuilding;
		
		public FsmEvent GoToNextStep;
		public FsmEvent GoToBuildStep;
		public FsmEvent SkipBuildingSteps;

		public override void OnEnter ()
		{
			switch(typeBuilding)
			{
				case 6:
					if(Game.Instance.HasFarmBuildingBuilt())
					{
						Fsm.Event(SkipBuildingSteps);
					}
					else if( GameManager.isBuildingInProgress && GameManager.isBuildingType == 6)
					{
						Fsm.Event(GoToBuildStep);
					}
					else
					{
						Fsm.Event(GoToNextStep);
					}
					break;
				case 10:
					if(Game.Instance.HasBarrackBuildingBuilt())
					{
						Fsm.Event(SkipBuildingSteps);
					}
					else if( GameManager.isBuildingInProgress && GameManager.isBuildingType == 10)
					{
						Fsm.Event(GoToBuildStep);
					}
					else
					{
						Fsm.Event(GoToNextStep);
					}
					break;
			}
			Finish();
		}
		
		
	}
}

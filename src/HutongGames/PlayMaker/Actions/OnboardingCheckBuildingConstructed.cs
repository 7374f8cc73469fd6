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
				case BuildingsTypes.FARM:
					if(Game.Instance.HasFarmBuildingBuilt())
					{
						Fsm.Event(SkipBuildingSteps);
					}
					else if( GameManager.isBuildingInProgress && GameManager.isBuildingType == BuildingsTypes.FARM)
					{
						Fsm.Event(GoToBuildStep);
					}
					else
					{
						Fsm.Event(GoToNextStep);
					}
					break;
				case BuildingsTypes.BARRACKS:
					if(Game.Instance.HasBarrackBuildingBuilt())
					{
						Fsm.Event(SkipBuildingSteps);
					}
					else if( GameManager.isBuildingInProgress && GameManager.isBuildingType == BuildingsTypes.BARRACKS)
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

/*
 * Playmaker action that waits one second, then polls every 0.1 s until enough map cells are
 * subscribed. It gives up after about 10 further seconds, then finishes.
 */
using UnityEngine;
using System.Collections;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	public class OnBoardingWaitForMap : FsmStateAction
	{
		
		public override void OnEnter()
		{
			GameManager.Instance.StartCoroutine(IEnter());
		}

		IEnumerator IEnter(){
			float timeOut = 0;
			yield return new WaitForSeconds(1f);
			while(GameManager.onboardingCellsSubscriptionNr < CellSubscriptionManager.GetSubscribedCellsCount() && timeOut < 10)
			{
				yield return new WaitForSeconds(0.1f);
				timeOut += 0.1f;
			}
			Finish ();
		}
 
	}
}

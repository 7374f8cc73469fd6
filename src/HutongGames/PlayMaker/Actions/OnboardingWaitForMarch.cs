/*
 * Playmaker action that centres the map on the user, waits up to about two seconds for one of the
 * user's marches to appear, then keeps the map following that march until its time runs out before
 * finishing.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	public class OnboardingWaitForMarch : FsmStateAction
	{
		March march;
		float timeout;
		public override void OnEnter()
		{
			KingdomGridHandler.Instance.CenterGridPosition(new Vector2(Game.Instance.User.X, Game.Instance.User.Y));
			GameManager.Instance.StartCoroutine(IWaitForMarch());
		}

		IEnumerator IWaitForMarch(){

			timeout = 0;
			march = null;
			// About 20 polls of 0.1 s each.
			while(march == null && timeout < 2){
				yield return new WaitForSeconds(0.1f);
				timeout += 0.1f;
				march = MarchManager.Instance.Marches.FirstOrDefault(x => x.cacheResource.UserId == Game.Instance.User.Id);
			}
			if(march != null){
				while(march.TimeLeft > 0){
					if(KingdomGridHandler.Instance.scrollView != null && march.animator != null){
						// Negating the march's local position shifts the content so the march sits
						// at the scroll view's origin, every frame.
						KingdomGridHandler.Instance.scrollView.transform.localPosition = -1f * march.animator.transform.localPosition;
					}
					yield return new WaitForEndOfFrame();
				}
			}
			Finish();
		}

	}
}

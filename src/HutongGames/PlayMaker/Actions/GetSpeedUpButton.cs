/*
 * Playmaker action for the speed-up step. On entry a coroutine waits for the speed-up list, takes
 * the fourth item's button, locks scrolling and hooks the click. A click sends the event a frame
 * later, hides the step, unlocks scrolling and unhooks. OnboardingCheckQueueFinished can also pass
 * in a queue timer through TimerSetup. The action then finishes with the same cleanup once that
 * timer has been destroyed.
 */
using UnityEngine;
using System.Collections;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	
	public class GetSpeedUpButton : FsmStateAction
	{
		
		public GameObject speedUpItems;
		public GameObject speedUpScroolView;
		public FsmGameObject progressBarContainer;
		UIButton troopButton;
		private UIQueueTimer timer;
		private bool timerFound;
		public FsmGameObject deactivateStateOnPress;
		public FsmEvent buttonPressed;
		
		public override void OnEnter()
		{
			GameManager.Instance.StartCoroutine(IOnEnter());
		}

		public override void OnUpdate()
		{
			CheckIfTimerFinished();
		}
		
		IEnumerator IOnEnter()
		{
			// Requiring more than three children makes sure GetChild(3) exists.
			yield return new WaitUntil(()=>speedUpItems.transform.childCount > 3);
			troopButton = speedUpItems.transform.GetChild(3).Find("Button").GetComponent<UIButton>();
			// The list stays locked until the click or the timer's end, so the target item cannot
			// scroll away.
			speedUpScroolView.GetComponent<UIScrollView>().enabled = false;
			EventDelegate.Add(troopButton.onClick, ButtonPressed);
		}
		
		public void ButtonPressed(){
			GameManager.Instance.StartCoroutine(IButtonPressed());	
		}
		
		IEnumerator IButtonPressed(){
			yield return new WaitForEndOfFrame();
			Fsm.Event(buttonPressed);
			if(deactivateStateOnPress != null)
				NGUITools.SetActive(deactivateStateOnPress.Value, false);
			yield return new WaitForEndOfFrame();
			speedUpScroolView.GetComponent<UIScrollView>().enabled = true;
			EventDelegate.Remove(troopButton.onClick, ButtonPressed);
		}
		
		/// <summary>
		/// timerFound stays true once a timer is given, so a later null timer means the queue entry
		/// was destroyed.
		/// </summary>
		public void TimerSetup(UIQueueTimer t){
			timer = t;
			if(timer != null){
				Debug.Log("Found Timer --------------  ");
				timerFound = true;
			}
		}
		
		/// <summary>
		/// Runs every frame through OnUpdate. It only acts after TimerSetup has supplied a timer.
		/// </summary>
		void CheckIfTimerFinished(){
			if(timerFound && timer == null)
			{
				Finish();
				speedUpScroolView.GetComponent<UIScrollView>().enabled = true;
				EventDelegate.Remove(troopButton.onClick, ButtonPressed);
				if(deactivateStateOnPress != null)
					NGUITools.SetActive(deactivateStateOnPress.Value, false);
			}
		}
		
	}
}

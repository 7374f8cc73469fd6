/*
 * Playmaker action that follows one queue's progress bar timer. It finds the timer under the
 * container, or takes it from UIQueue when one is added. It hooks the timer's free button. When
 * the timer is destroyed, the action finishes and hides the step. A free-button press instead
 * hides the step, sends an event and can hand the timer to the GetSpeedUpButton action of another
 * state.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	public class OnboardingCheckQueueFinished : FsmStateAction
	{
		public QueueType type;
		public FsmGameObject progressBarContainer;
		public FsmGameObject StepToDeactivate;
		public FsmEvent timerButtonPressed;
		public FsmBool sendTimer;
		public FsmString sendTimerState;
		private UIQueueTimer timer;
		private bool timerFound;
		private System.Action<UIQueueTimer> childAddHandler;
		
		public override void OnEnter()
		{
			timer = GetTimerForProgressBar();
			TimerSetup();
			
			// Assigning replaces any earlier handler on UIQueue.OnChildAdd.
			UIQueue.OnChildAdd = (UIQueueTimer t) =>
			{
				timer = t;
				TimerSetup();
			};
			childAddHandler = UIQueue.OnChildAdd;
			
		}

		public override void OnExit()
		{
			if(UIQueue.OnChildAdd == childAddHandler)
				UIQueue.OnChildAdd = null;
			childAddHandler = null;
		}

		public override void OnUpdate()
		{
			CheckIfTimerFinished();
		}

		void TimerSetup(){
			if(timer != null){
				Debug.Log("Found Timer --------------  ");
				timerFound = true;
				// Troop training uses the free speed-up button; every other queue type uses the
				// free video-ad button.
				if(type == QueueType.TRAIN_TROOPS){
					EventDelegate.Add(timer.freeSpeedUpButton.onClick, FreeButtonPressed);
				} else {
					EventDelegate.Add(timer.freeVideoAdButton.onClick, FreeButtonPressed);
				}
			}
		}
		
		/// <summary>
		/// Returns null for an empty container or one with no child named "0".
		/// </summary>
		UIQueueTimer GetTimerForProgressBar(){
			if(progressBarContainer.Value.transform.childCount == 0) return null;
			Transform t = progressBarContainer.Value.transform.Find("0");
			if(t == null) return null;
			return t.GetComponent<UIQueueTimer>();
		}
		
		void CheckIfTimerFinished(){
			if(timerFound && timer == null)
			{
				Finish();
				DeactivateStep();
			}
		}
		
		
		void FreeButtonPressed(){
			if(timerFound){
				DeactivateStep();

				if (sendTimer.Value) {
					// The named state's first action must be a GetSpeedUpButton, or the cast
					// throws.
					GetSpeedUpButton button = (GetSpeedUpButton) Fsm.GetState (sendTimerState.Value).Actions [0];
					button.TimerSetup (timer);
				}
				Fsm.Event(timerButtonPressed);
				// Clearing timerFound stops this action finishing when the timer goes away. That
				// check then belongs to GetSpeedUpButton.
				timerFound = false;
			}
		}
		
		void DeactivateStep(){
			if(StepToDeactivate != null && StepToDeactivate.Value != null)
			 	StepToDeactivate.Value.SetActive(false);
		}
	}
}

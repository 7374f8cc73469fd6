/*
 * Playmaker action that waits for a quest button to exist, hooks its click, and on click sends the
 * step's event. OnEnter does nothing. OnUpdate polls each frame until a button is hooked. The
 * click optionally calls UIWindow.ShowClean, hides the step object and unhooks.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	public class NGUIButtonCollectQuest : FsmStateAction
	{
		public FsmOwnerDefault questsParent;
		UIButton but;
		public FsmGameObject deactivateStateOnPress;
		public FsmEvent buttonPressed;
		public bool showCleanOnCollectQuest = true;

		public override void OnEnter()
		{
		}
		/// <summary>
		/// Uses the second child of questsParent (index 1). With fewer than two children, or no
		/// UIButton under that child, it logs an error and the next frame tries again.
		/// </summary>
		void GetQuestButton(){
			if(questsParent.GameObject.Value.transform.childCount > 1){
				Transform t = questsParent.GameObject.Value.transform.GetChild(1);
				UIButton uib = t.GetComponentInChildren<UIButton>();
				if(uib != null){
					Debug.Log("uib is not null " + uib.gameObject.name);
					but = uib;
					EventDelegate.Add(but.onClick, ButtonPressed);
				}else{
					Debug.LogError("uib is null");
				}
			}else{
				Debug.LogError("not enough children: " + questsParent.GameObject.Value.transform.childCount + " quest parent name: "+questsParent.GameObject.Value.transform.name);
			}
		}

		public override void OnUpdate ()
		{
			// Once a button is stored, the handler is never added a second time.
			if(but == null){
				Debug.Log("Button is null");
				GetQuestButton();
			}
		}
		
		public void ButtonPressed(){
			if (showCleanOnCollectQuest) {
				UIWindow.ShowClean();
			}
			Fsm.Event(buttonPressed);
			if(deactivateStateOnPress != null && deactivateStateOnPress.Value != null)
				deactivateStateOnPress.Value.SetActive(false);
			EventDelegate.Remove(but.onClick, ButtonPressed);
		}
	}
}

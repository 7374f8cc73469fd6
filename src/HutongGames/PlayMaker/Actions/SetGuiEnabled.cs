/*
 * Playmaker action that sets Unity's immediate-mode GUI.enabled from an FsmBool every GUI pass
 * while its state is active. It never finishes on its own.
 */
using UnityEngine;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	[Tooltip("Set this value to false to disable all GUI interaction. All controls will be draw semi-transparently, and will not respond to user input.")]
	public class SetGuiEnabled : FsmStateAction
	{

	
		[RequiredField]
		public FsmBool enabled;


		public override void Reset()
		{
			// New or reset actions default to GUI enabled.
			enabled = true;
		}

	
		public override void OnGUI ()
		{
			GUI.enabled = enabled.Value;		
		}
	}
}

/*
 * On an NGUI click, sets the enabled flag of one assigned MonoBehaviour according to the chosen
 * action, and does nothing when no target is assigned.
 */
using UnityEngine;

public class UIButtonComponent : MonoBehaviour {
	
	public enum Action
	{
		Enable,
		Disable,
		Toggle,
	}
	
	public MonoBehaviour target;
	public Action action = Action.Disable;
	
	void Awake (){
	}

	void OnClick ()
	{
		if (target != null)
		{
			if (action == Action.Disable)
			{
				target.enabled = false;
			}
			else if (action == Action.Enable)
			{
				target.enabled = true;
			}
			else
			{
				// Toggle is the fallback, so any action other than Disable or Enable flips the
				// current flag.
				target.enabled = !target.enabled;
			}
		}
	}
}

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;

[AddComponentMenu("AoL/Window Button")]
public class UIWindowButton : MonoBehaviour 
{
	public enum Action
	{
		Show,
		Hide,
		GoBack,
		ShowClean
	}
	
	public UIPanel window = null;
	public bool eraseHistory = false;
	public Action action = Action.Hide;
	public bool hideLauncher = true;
	public bool executeOnEndOfFrame = true;
	
	// Use this for initialization
	void Start () 
	{
		UIPanel p = NGUITools.FindInParents<UIPanel>(gameObject);
		if (p != null && p.GetComponent<NotAnActiveWindow>() == null) UIWindow.Add(p);
	}

	IEnumerator HandleWindowsOnEndOfFrame()
	{
		if(executeOnEndOfFrame)
		{
			//waiting for the end of the frame so we can run the commands of this window after the history has been populated and the other windows are already closed
			yield return new WaitForEndOfFrame();
		}


		switch (action)
		{
			case Action.Show:
				if (window != null)
				{
					if (eraseHistory) UIWindow.Close();
					UIWindow.Show(window, hideLauncher);
				}
				break;
			
			case Action.Hide:
				UIWindow.Close();
				break;
			
			case Action.GoBack:
				UIWindow.GoBack();
				break;
			
			case Action.ShowClean:
				UIWindow.ShowClean(window, hideLauncher);
				break;
		}
		
		yield return null;
	}
	
	public void OnClick()
	{
		try{
			StartCoroutine(HandleWindowsOnEndOfFrame());			
		}
		catch (System.Exception e) { Debug.LogException(e, this); }
	}
}

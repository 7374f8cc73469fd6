/*
 * After one frame, if the city scroll view is the current UIWindow, the city view is made current.
 */
using UnityEngine;
using System.Collections;

public class UICityScrollView : MonoBehaviour {

	void OnEnable () {
		StartCoroutine (IDelay());
	}

	IEnumerator IDelay () {
		yield return new WaitForEndOfFrame ();
		if (UIWindow.current == GameManager.Instance.uiWindows.cityScrollView) {
			UIWindow.current = GameManager.Instance.uiWindows.cityView;
		}
	}
}

/*
 * Confirm/cancel popup. Start attaches the click handlers and copies the configured texts into
 * their labels. Any accepted click fades every child widget out, destroys the popup after half a
 * second and reports SUBMIT or CANCEL to the delegate set through SetClickDelegate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("NGUI/Interaction/Ex/Popup")]
public class UIPopUp:MonoBehaviour {

	/// <summary>
	/// When false, clicks on the cover do nothing and the popup stays open.
	/// </summary>
	public bool enableCoverCancel=true;

	public UIEventListener submitButton;

	public UIEventListener cancelButton;

	public UIEventListener coverButton;

	public UILabel mainLabel;

	public string mainText;

	public string submitText="ok";

	public UILabel submitLabel;

	public string cancelText="cancel";

	public UILabel cancelLabel;
	
	private ClickDelegate _popupDelegate = null;

	private bool _closing = false;

	void Start () {
		if (submitButton) {submitButton.onClick = onSubmitClicked;} 	
		if (cancelButton) {cancelButton.onClick = onCancelClicked;} 	
		if (coverButton) {coverButton.onClick = onCoverClicked;}
		if (mainLabel) {mainLabel.text = mainText;}
		if (submitLabel){submitLabel.text = submitText;}
		if (cancelLabel){cancelLabel.text = cancelText;}
	}
	
	void OnDestroy()
	{
		// Clearing the handlers keeps the listeners from calling back into this destroyed
		// component.
		if (submitButton) submitButton.onClick = null;
		if (cancelButton) cancelButton.onClick = null;
		if (coverButton) coverButton.onClick = null;
		
		submitButton = null;
		cancelButton = null;
		coverButton = null;
		mainLabel = null;
		submitLabel = null;
		cancelLabel = null;
	}
	
	public void SetClickDelegate (ClickDelegate del)
	{
		this._popupDelegate = del;	
	}

	void onSubmitClicked(GameObject go)
	{
		if (_closing) return;
		// The delegate runs right away, while the popup is still fading and has not yet been
		// destroyed.
		animateDestroy();
		callDelegte(UIPopupState.SUBMIT);
	}

	void onCancelClicked(GameObject go)
	{
		if (_closing) return;
		animateDestroy();
		callDelegte(UIPopupState.CANCEL);
	}

	void onCoverClicked(GameObject go)
	{
		if (_closing) return;
		if (enableCoverCancel)
		{
			animateDestroy();
			// A popup with no cancel button treats a cover click as a submit.
			if (cancelButton != null)
			{
				callDelegte(UIPopupState.CANCEL);	
			}else
			{
				callDelegte(UIPopupState.SUBMIT);
			}
		}
	}
	
	void animateDestroy() {
		
		_closing = true;
		UIWidget[] widgets = GetComponentsInChildren<UIWidget> ();
		Color transparent = new Color (1, 1, 1, 0);
		float time = 0.5f;
		
		foreach (UIWidget widget in widgets) {
			
			// Each widget tweens to white with zero alpha, fading it out over the same time the
			// coroutine below waits.
			TweenColor tween = TweenColor.Begin(widget.gameObject, time, transparent);
			tween.method = UITweener.Method.EaseOut;
			tween.Play(true);

		}

		StartCoroutine (OnAnimateDestroyFinished (time));
		
	}
	
	IEnumerator OnAnimateDestroyFinished (float time) {
		
		yield return new WaitForSeconds (time);
		Destroy (gameObject);
		
	}
	
	void callDelegte (UIPopupState state)
	{
		// Without a delegate, a click only closes the popup.
		if(_popupDelegate != null)
			_popupDelegate(state);
	}

}

/*
 * Colours two sprites to show a toggle's state: the sprite matching the current value gets
 * selectedColor and the other gets disabledColor, rechecked on enable and on each click.
 */
using UnityEngine;

public class UIToggleButtons : MonoBehaviour {

	public UISprite onState;
	public UISprite offState;
	public UIToggle toggle;

	/// <summary>
	/// Components are 0–1 fractions of 255, so the red part of 181/255 is about 0.71.
	/// </summary>
	public Color selectedColor = new Color (181f/255f, 236f/255f, 75f/255f);
	public Color disabledColor = new Color (133f/255f, 133f/255f, 133f/255f);

	public void CheckState() {
		if(toggle.value) {
			onState.color 	= selectedColor;
			offState.color 	= disabledColor;
		} else {
			onState.color 	= disabledColor;
			offState.color 	= selectedColor;
		}
	}

	void OnEnable () {
		CheckState();
	}

	void OnClick() {
		CheckState();
	}
}

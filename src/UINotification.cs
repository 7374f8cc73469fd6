/*
 * A singleton reached through Instance. Show fills whichever labels are assigned, reveals them and
 * schedules Hide through Invoke. ShowWithRewards formats a reward list into the message.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

// The toast shown at the top of the screen: a title, a message or a list of rewards, and an icon,
// hidden again after displayTime seconds.
public class UINotification : MonoBehaviour
{
	private static UINotification instance;

	public UILabel titleLabel;
	public UILabel messageLabel;
	public UISprite icon;
	public float displayTime = 3f;

	private bool m_Shown;

	public static UINotification Instance
	{
		get
		{
			// With no notification in the scene, a bare one is created. Its labels are unassigned,
			// which the null checks in Show and SetShown allow for.
			if (instance == null)
				instance = new GameObject("UINotification").AddComponent<UINotification>();
			return instance;
		}
	}

	public bool IsShown
	{
		get
		{
			return m_Shown;
		}
	}

	void Awake()
	{
		// The first instance to wake keeps the slot; later ones don't replace it.
		if (instance == null)
			instance = this;
		// Starts hidden until Show is called.
		SetShown(false);
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	public void Show(string title, string message, string iconName)
	{
		if (titleLabel != null)
			titleLabel.text = title;
		if (messageLabel != null)
			messageLabel.text = message;
		if (icon != null)
			icon.spriteName = iconName;
		SetShown(true);
		// Restarts the countdown: with displayTime 3, shows at 0 and 2 seconds hide at 5.
		CancelInvoke("Hide");
		Invoke("Hide", displayTime);
	}

	// rewards: icon sprite name (e.g. "food_s") -> amount text.
	public void ShowWithRewards(string title, Dictionary<string, string> rewards, string iconName)
	{
		StringBuilder message = new StringBuilder();
		foreach (KeyValuePair<string, string> reward in rewards)
		{
			if (message.Length > 0)
				message.Append('\n');
			// A trailing "_s" is cut, so key "food_s" with value "500" gives the line "food:
			// +500". An empty dictionary gives an empty message.
			string name = reward.Key.EndsWith("_s") ? reward.Key.Substring(0, reward.Key.Length - 2) : reward.Key;
			message.Append(name).Append(": +").Append(reward.Value);
		}
		Show(title, message.ToString(), iconName);
	}

	public void Hide()
	{
		CancelInvoke("Hide");
		SetShown(false);
	}

	private void SetShown(bool shown)
	{
		// Only the title, message and icon objects are toggled, never this GameObject itself.
		m_Shown = shown;
		if (titleLabel != null)
			titleLabel.gameObject.SetActive(shown);
		if (messageLabel != null)
			messageLabel.gameObject.SetActive(shown);
		if (icon != null)
			icon.gameObject.SetActive(shown);
	}
}

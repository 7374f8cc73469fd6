/*
 * Builds one toggle row per push setting under a category title.
 */
using UnityEngine;

public class UIPushSettingsCategory : MonoBehaviour
{
	public UILabel title;
	public UIGrid grid;
	public GameObject rowPrefab;

	public void Set(PushSettingsItem[] items, string categoryTitle)
	{
		title.text = categoryTitle;
		Utils.ClearChildren(grid.transform);
		foreach (PushSettingsItem item in items)
		{
			PushSettingsItem setting = item;
			GameObject row = NGUITools.AddChild(grid.gameObject, rowPrefab);
			row.name = setting.ItemId.ToString();
			row.GetComponent<UILabel>().text = I2.Loc.ScriptLocalization.Get("PushSetting" + setting.ItemId);
			UIToggle toggle = row.GetComponent<UIToggle>();
			// Set before the handler is attached, so loading the stored value doesn't pass through
			// it.
			toggle.value = setting.IsOn;
			EventDelegate.Set(toggle.onChange, () =>
			{
				// Only a real change marks the setting Modified, and it stays marked even if
				// toggled back.
				if (toggle.value != setting.IsOn)
				{
					setting.IsOn = toggle.value;
					setting.Modified = true;
				}
			});
		}
		grid.Reposition();
	}
}

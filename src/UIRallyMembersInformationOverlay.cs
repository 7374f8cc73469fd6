/*
 * Fills the overlay with one row per rally member, showing name and troops, and then activates it.
 * A null rally leaves it untouched.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRallyMembersInformationOverlay : MonoBehaviour
{
	public UIGrid grid;
	public GameObject rowPrefab;

	public void Show(Rally rally)
	{
		if (rally == null)
		{
			return;
		}
		Utils.ClearChildren(grid.transform);
		foreach (KeyValuePair<uint, RallyMember> member in rally.Members)
		{
			GameObject row = NGUITools.AddChild(grid.gameObject, rowPrefab);
			row.name = member.Key.ToString();
			// Members flagged IsRemoved are kept in the list but marked " (-)".
			row.GetComponent<UILabel>().text = member.Value.Name + ": " + Utils.FormatNumber(member.Value.Troops) + (member.Value.IsRemoved ? " (-)" : string.Empty);
		}
		grid.Reposition();
		NGUITools.SetActive(gameObject, true);
	}
}

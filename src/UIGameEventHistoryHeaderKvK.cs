/*
 * Sets the heading for a KvK event's history: title, a "start - finish" date range, and a
 * combatants label whose visibility the caller sets separately from its text.
 */
using UnityEngine;

public class UIGameEventHistoryHeaderKvK : MonoBehaviour
{
	public UILabel title;
	public UILabel dates;
	public UILabel combatants;

	public void Set(string titleText, string startDate, string finishDate, string combatantsText, bool showCombatants)
	{
		title.text = titleText;
		dates.text = startDate + " - " + finishDate;
		combatants.text = combatantsText;
		NGUITools.SetActive(combatants.gameObject, showCombatants);
	}
}

/*
 * Fills one row of an event's past results; the prizes button always gets the caller's callback
 * but is shown only when the prize array has entries.
 */
using SimpleJson;
using UnityEngine;

public class UIGameEventHistoryEntry : MonoBehaviour
{
	public UILabel rank;
	public UILabel playerName;
	public UILabel kingdomName;
	public UIButton prizesButton;

	public void Set(string rankText, string allianceAcronym, string name, string kingdom, JSONArray prizes, EventDelegate.Callback onPrizesClick)
	{
		rank.text = rankText;
		// An acronym such as "ABC" yields "<ABC>Name"; a null or empty acronym leaves the bare
		// name.
		playerName.text = string.IsNullOrEmpty(allianceAcronym) ? name : "<" + allianceAcronym + ">" + name;
		kingdomName.text = kingdom;
		EventDelegate.Set(prizesButton.onClick, onPrizesClick);
		NGUITools.SetActive(prizesButton.gameObject, prizes != null && prizes.Count > 0);
	}
}

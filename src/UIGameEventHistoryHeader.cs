/*
 * Sets an event history heading; the optional dates label reads "start - finish", or stays blank
 * when no start date is given.
 */
using UnityEngine;

public class UIGameEventHistoryHeader : MonoBehaviour
{
	public UILabel title;
	public UILabel dates;

	public void Set(string titleText, string startDate, string finishDate)
	{
		title.text = titleText;
		if (dates != null)
		{
			dates.text = startDate == null ? string.Empty : startDate + " - " + finishDate;
		}
	}
}

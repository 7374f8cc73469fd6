/*
 * A badge showing the number of uncollected alliance gifts. It is recounted on enable, on each
 * gift update and when called after a collection, and hidden at zero.
 */
using UnityEngine;

public class UIAllianceGiftsNotify : MonoBehaviour
{
	public UILabel count;

	private void OnEnable()
	{
		GameManager.UpdateAllianceGifts += OnUpdateEvent;
		OnUpdateEvent();
	}

	private void OnDisable()
	{
		GameManager.UpdateAllianceGifts -= OnUpdateEvent;
	}

	public void OnUpdateEvent()
	{
		// A null gift list counts as zero.
		int uncollected = Game.Instance.PlayerAllianceGifts == null ? 0 : Game.Instance.PlayerAllianceGifts.FindAll(x => !x.Collected).Count;
		count.text = uncollected.ToString();
		NGUITools.SetActive(count.gameObject, uncollected > 0);
	}
}

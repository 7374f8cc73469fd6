/*
 * On enable, takes the subscription the indicator reports as active and finds its pack id by
 * matching the same object among the player's subscriptions. Collecting is enabled only when that
 * subscription exists and is uncollected. Collecting runs as a coroutine: the UI is blocked during
 * the request, and on success the subscription is marked collected and the modal closed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Collects today's reward of the player's uncollected subscription (city.cityHandler.collectDailySubscription, by pack id: the key in Game.PlayerSubscriptions).
public class UIMonthlyChestDetails : MonoBehaviour
{
	public UILabel title;
	public UIButton collectButton;

	private Subscription m_Subscription;
	private int m_PackId;

	private void Awake()
	{
		EventDelegate.Set(collectButton.onClick, () => StartCoroutine(ICollect()));
	}

	private void OnEnable()
	{
		m_Subscription = GameManager.Instance.uiScripts.uiSubscriptionIndicator.CurrentActiveSubscription;
		if (Game.Instance.PlayerSubscriptions != null)
		{
			foreach (KeyValuePair<int, Subscription> entry in Game.Instance.PlayerSubscriptions)
			{
				// Matches by reference; if several entries hold the same object, the last one's
				// key is used.
				if (entry.Value == m_Subscription)
				{
					m_PackId = entry.Key;
				}
			}
		}
		title.text = I2.Loc.ScriptLocalization.Get("SubscriptionTitle");
		collectButton.isEnabled = m_Subscription != null && !m_Subscription.IsCollected;
	}

	private IEnumerator ICollect()
	{
		GameManager.Instance.BlockUI();
		Response response = new Response();
		yield return StartCoroutine(RequestManager.Instance.CollectDailySubscription(response, m_PackId.ToString()));
		// The UI is unblocked before the result is checked, so both outcomes leave it usable.
		GameManager.Instance.UnBlockUI();
		if (response.Code == Response.STATUS_OK)
		{
			m_Subscription.IsCollected = true;
			collectButton.isEnabled = false;
			UINotification.Instance.Show(I2.Loc.ScriptLocalization.CollectSecretGiftConfirmation, title.text, "chest_open");
			UIModal.Instance.Hide(gameObject);
		}
		else
		{
			UINotification.Instance.Show(I2.Loc.ScriptLocalization.ActionNotCompleted, I2.Loc.ScriptLocalization.PleaseTryAgainLater, "error_icon");
		}
	}
}

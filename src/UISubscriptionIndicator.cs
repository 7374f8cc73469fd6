/*
 * Drives one button that opens the subscription-pack modal when the player has an uncollected
 * subscription. For accounts under two days old with a subscription on sale, it instead opens the
 * store filtered to subscriptions. CheckForActiveSubscriptions polls SetActiveSubscription every
 * second until the object is disabled. shouldCollectSubscription records the collect state, so the
 * click handler is rewired only when that state changes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class UISubscriptionIndicator : MonoBehaviour
{

	/// <summary>
	/// True while the button is set up for collecting; stops every poll from reassigning the same
	/// handler.
	/// </summary>
	bool shouldCollectSubscription = false;

	public Subscription CurrentActiveSubscription { get; private set; }

	public void CheckForActiveSubscriptions(){
		InvokeRepeating ("SetActiveSubscription", 0f, 1f);
	}

	public void SetActiveSubscription(){
		CurrentActiveSubscription = null;

        if (Game.Instance.PlayerSubscriptions == null)
        {
            return;
        }

        // Takes the first uncollected subscription in dictionary order. A result equal to the
        // default pair means FirstOrDefault found no match.
        var kv = Game.Instance.PlayerSubscriptions.FirstOrDefault(x => !x.Value.IsCollected && !isSubscriptionExpired(x.Value));
        if (!kv.Equals(default(KeyValuePair<int, Subscription>)))
        {
            CurrentActiveSubscription = kv.Value;
        }
       

		if(CurrentActiveSubscription != null) {
			if(!shouldCollectSubscription) {
				NGUITools.SetActive(gameObject, true);
				UIButton button = gameObject.GetComponent<UIButton>();
				EventDelegate.Set(button.onClick, () => {
					UIModal.Instance.HideExistingAndShow(GameManager.Instance.uiModals.subscriptionPackModal.gameObject, 0f, true);
				});
				shouldCollectSubscription = true;
			}
		} else {
			shouldCollectSubscription = false;
			IncetiveSubscriptions ();
		}
	}

	public void IncetiveSubscriptions(){
		// TimeSpan.Days counts whole days, so an account created 1 day 23 hours ago still counts
		// as under two.
		bool displaySubscriptionsButton = ((DateTime.Now - Game.Instance.User.CreatedAt).Days < 2) && Game.Instance.InAppPurchaseStoreItems.Exists(x => x.IsAvailable && x.Type == IAPStoreProduct.PackType.Subscription);

		if(displaySubscriptionsButton && !shouldCollectSubscription) {
			NGUITools.SetActive(gameObject, displaySubscriptionsButton);
			UIButton button = gameObject.GetComponent<UIButton>();
			EventDelegate.Set(button.onClick, () => {
				GameManager.Instance.uiScripts.store.showOnlySubscriptions = true;
				UIWindow.Show(GameManager.Instance.uiWindows.store, true);
			});
		} else {
			// On the path from SetActiveSubscription the flag is false here, so the button hides.
			// Hiding its own gameObject fires OnDisable, which cancels the one-second poll.
			NGUITools.SetActive(gameObject, shouldCollectSubscription);
		}
	}

	/// <summary>
	/// After a re-enable, polling resumes only if CheckForActiveSubscriptions is called again.
	/// </summary>
	void OnDisable() {
		CancelInvoke ("SetActiveSubscription");
		GameManager.Instance.uiScripts.uiConnectivityButton.HandleConnectivity ();
	}

	bool isSubscriptionExpired(Subscription s) {
		return false;
	}
}

/*
 * Drives the HUD gold button. Its label shows the gold amount in kilo format and follows
 * UpdateGoldAmount events. Each UpdateStorePacks event checks for timed promo products and can
 * start an endless pulse-and-wiggle tween. A click opens the store and logs the visit.
 */
using UnityEngine;
using Holoville.HOTween;
using System.Collections.Generic;
using System.Linq;
using System;

public class UIGoldButton : MonoBehaviour
{

    [SerializeField]
    private UILabel m_GoldAmountLabel;

    public GameObject tester;
    private Sequence goldButtonSequence;

    void CheckForGoldPromo()
    {
        // FindIndex is used only to test whether any timed promo exists.
        int indexOfTimedPromo = Game.Instance.InAppPurchaseStoreItems.FindIndex((IAPStoreProduct item) => item.HasTimer == true);

        if (indexOfTimedPromo >= 0)
        {
            List<IAPStoreProduct> timedPromos = Game.Instance.InAppPurchaseStoreItems.FindAll((IAPStoreProduct item) => item.HasTimer == true);
            IAPStoreProduct promo = Game.Instance.InAppPurchaseStoreItems.First((IAPStoreProduct item) => item.HasTimer == true);
            // Two or more timed promos always start the animation. A single one is checked against
            // backend id 4.
            if (timedPromos.Count > 1)
            {
                StartPromoNotification();
            }
            else if (Convert.ToInt32(promo.ProductBackEndId) != 4)//This promo will only be for normal users, so if its 4 dont show it
            {
                StartPromoNotification();
            }
        }
    }

    public void OnEnable()
    {
        // Gold updates are subscribed only when a label is assigned. OnDisable unsubscribes in
        // every case.
        if (m_GoldAmountLabel != null)
        {
            m_GoldAmountLabel.text = Utils.FormatNumberKilo(Game.Instance.GoldAmount).ToString();
            GameManager.UpdateGoldAmount += OnGoldAmountUpdate;
        }

        GameManager.UpdateStorePacks += CheckForGoldPromo;
    }

    public void OnDisable()
    {
        GameManager.UpdateGoldAmount -= OnGoldAmountUpdate;
        GameManager.UpdateStorePacks -= CheckForGoldPromo;
    }

    void OnDestroy()
    {
        if (goldButtonSequence != null)
        {
            goldButtonSequence.Kill();
            goldButtonSequence = null;
        }
    }

    public void StartPromoNotification()
    {
        // Kills any running tween and resets scale and rotation, so the new sequence starts from
        // rest.
        if (goldButtonSequence != null)
        {
            goldButtonSequence.Kill();
            transform.localScale = Vector3.one;
            transform.localRotation = Quaternion.identity;
        }
        // Loops(-1, Yoyo) repeats forever, playing the timeline forward and then backward.
        // AutoKill(false) keeps the sequence alive until it is killed here or in OnDestroy.
        goldButtonSequence = new Sequence(new SequenceParms().Loops(-1, LoopType.Yoyo).AutoKill(false));
        GetComponent<UIWidget>().depth = 65;
        float speed = 0.1f;
        // One pass lasts 0.3 + 0.3 + 4 × 0.1 + 3 = 4.0 seconds: a scale pulse to 1.1 and back, a
        // z-rotation wiggle of -2, 2, -2 and 0, then a pause.
        goldButtonSequence.Append(HOTween.To(transform, .3f, "localScale", new Vector3(1.1f, 1.1f, 1.1f), false, EaseType.EaseInOutQuad, 0f));
        goldButtonSequence.Append(HOTween.To(transform, .3f, "localScale", Vector3.one, false, EaseType.EaseInOutQuad, 0f));

        goldButtonSequence.Append(HOTween.To(transform, speed, "localRotation", new Vector3(0, 0, -2f), false, EaseType.EaseInSine, 0f));
        goldButtonSequence.Append(HOTween.To(transform, speed, "localRotation", new Vector3(0, 0, 2f), false, EaseType.EaseInSine, 0f));
        goldButtonSequence.Append(HOTween.To(transform, speed, "localRotation", new Vector3(0, 0, -2f), false, EaseType.EaseInSine, 0f));
        goldButtonSequence.Append(HOTween.To(transform, speed, "localRotation", new Vector3(0, 0, 0f), false, EaseType.EaseInSine, 0f));
        goldButtonSequence.AppendInterval(3f);

        goldButtonSequence.Play();
    }

    void OnGoldAmountUpdate(uint goldAmount)
    {
        m_GoldAmountLabel.text = Utils.FormatNumberKilo(goldAmount).ToString();
    }

    void OnClick()
    {
        if (GameManager.Instance.uiWindows.store != null)
        {
            UIWindow.Show(GameManager.Instance.uiWindows.store, true);
            GameManager.Instance.LogEnterStore();
        }
    }
}

/*
 * Keeps a singleton stack of open modals. Show starts a coroutine that waits for the end of the
 * frame and an optional delay. If the city/kingdom view has not changed meanwhile, it adds the
 * view to modalHistory and fades and scales it in, with or without a darkened overlay. Hide
 * removes one view, and when the history becomes empty it runs GameManager's queued
 * ExecuteAfterHideAll action once. Instance and modalHistory are set in Start, so Start has to run
 * before any call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIModal : MonoBehaviour
{
    public static UIModal Instance;

    static List<GameObject> modalHistory;
    /// <summary>
    /// Show sets this only while it is null, so it keeps the first view shown until something
    /// clears it through current.
    /// </summary>
    static GameObject mActive;

    private UISprite modalOverlay;

    public static GameObject current { get { return mActive; } set { mActive = value; } }

    void Start()
    {
        Instance = this;
        modalHistory = new List<GameObject>();
        modalOverlay = GameManager.Instance.uiModals.modalOverlay;
    }

    public static bool HasDisplayedModals
    {
        get
        {
            // Counts views that IShow has actually activated, not Show calls still waiting on
            // their delay.
            return (modalHistory.Count > 0) ? true : false;
        }
    }
    
    public void Show(GameObject view, float delay = 0f)
    {
        StartCoroutine(IShow(view, delay, true));

        if (mActive == null)
        {
            mActive = view;
        }
    }

    public void Show(GameObject view, float delay, bool useOverlay)
    {
        StartCoroutine(IShow(view, delay, useOverlay));

        if (mActive == null)
        {
            mActive = view;
        }
    }

    private IEnumerator IShow(GameObject view, float delay, bool useOverlay)
    {
        yield return new WaitForEndOfFrame();

        // Captured after the end-of-frame wait. If the view mode changes during the delay, the
        // modal is dropped and never added to the history.
        bool startInCity = GameManager.inCityView;

        if (delay > 0.0f)
            yield return new WaitForSeconds(delay);

        if (GameManager.inCityView == startInCity && view != null)
        {
            if (useOverlay)
            {
                modalOverlay.cachedGameObject.SetActive(true);
                modalOverlay.alpha = 0.0f;
                // The overlay fades from alpha 0 to 0.7 over 0.2 seconds.
                TweenAlpha.Begin(modalOverlay.cachedGameObject, 0.2f, 0.7f, 0.0f);
            }
            else
            {
                modalOverlay.cachedGameObject.SetActive(false);
            }

            modalHistory.Add(view);
            view.SetActive(true);
            // The view starts at 0.8 scale and alpha 0 and tweens to full size and opacity in 0.2
            // seconds; it needs a UIPanel component.
            view.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            view.GetComponent<UIPanel>().alpha = 0.0f;
            TweenAlpha.Begin(view, 0.2f, 1f, 0.0f);
            TweenScale.Begin(view, 0.2f, new Vector3 (1f,1f,1f)).method = UITweener.Method.EaseIn;
        }

        yield return null;
    }

    public void Hide(GameObject go, float delay = 0f)
    {
        StartCoroutine(IHide(go, delay));
    }

    IEnumerator IHide(GameObject go, float delay)
    {
        if (delay != 0)
        {
            yield return new WaitForSeconds(delay);
        }

        yield return new WaitForEndOfFrame();

        if (go != null)
        {
            go.SetActive(false);
            modalHistory.Remove(go);

            // The queued action runs only when the last modal closes, and it is reset to None so
            // it runs once.
            if (modalHistory.Count == 0)
            {
                var doAfter = GameManager.Instance.ExecuteAfterHideAll;
                switch (doAfter)
                {
                    case GameManager.QueueAction.OpenTilePopup:
                        UIModalButton tileModal = GameManager.Instance.activeKingdomTile.GetComponent<UIModalButton>();
                        if (tileModal != null)
                            tileModal.OnClick();
                        break;
                }
                GameManager.Instance.ExecuteAfterHideAll = GameManager.QueueAction.None;
            }

        }

        // The overlay stays up while any other tracked modal is still active.
        if (!modalHistory.Exists(m => m != null && m.activeSelf))
            modalOverlay.cachedGameObject.SetActive(false);
    }

    public void HideAll()
    {
        if (modalHistory != null)
        {
            // The index stays at 0 because Remove shrinks the list, so each pass removes the first
            // element until the list is empty.
            for (int i = 0; i < modalHistory.Count;)
            {
                GameObject go = modalHistory[i];
                go.SetActive(false);
                modalHistory.Remove(go);
            }
        }

        GameManager.Instance.ExecuteAfterHideAll = GameManager.QueueAction.None;
        
        modalOverlay.cachedGameObject.SetActive(false);
    }

    /// <summary>
    /// Removes the most recent modal and turns the overlay off even when earlier modals remain; it
    /// does not run ExecuteAfterHideAll.
    /// </summary>
    public void HideLast()
    {
        if (modalHistory.Count > 0)
        {
            GameObject go = modalHistory[modalHistory.Count - 1];
            go.SetActive(false);
            modalHistory.Remove(go);
            modalOverlay.cachedGameObject.SetActive(false);
        }
    }

    public void HideExistingAndShow(GameObject view, float delayModal = 0f)
    {
        HideAll();
        Show(view, delayModal, true);
    }

    public void HideExistingAndShow(GameObject view, float delayModal, bool darkOverlay)
    {
        HideAll();
        Show(view, delayModal, darkOverlay);
    }
}

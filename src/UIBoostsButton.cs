/*
 * Shows active boosters on a button by polling Game.Instance.ActiveBoosts once a second while
 * enabled. The shown list is rebuilt whenever a booster appears or expires. With more than one
 * booster it cycles to the next every bufferSeconds through an animator trigger.
 * FromAnimationAboutToSwitch then commits the new index.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBoostsButton : MonoBehaviour
{
    public UISprite currentSprite;
    public UISprite nextSprite;
    public UILabel timerLabel;

    public GameObject noBoostsContainer;
    public GameObject activeBoostsContainer;
    public GameObject manyPlaceholder;

    private Animator thisAnimator;
    private List<Booster> visibleBoosts;
    private int bufferSeconds = 4;
    private int shownBoost;
    private int newShownBoost;
    private int remainingSeconds;

    private void Awake()
    {
        thisAnimator = GetComponent<Animator>();
    }

    public void OnEnable()
    {
        visibleBoosts = new List<Booster>();

        // The first check runs almost at once, then once a second until OnDisable cancels it.
        InvokeRepeating("CheckForBoosters", 0.001f, 1f);
    }

    public void CheckForBoosters()
    {
        var freshList = new List<Booster>();
        // Expired boosters are removed from the shared game list itself, not only from this view.
        Game.Instance.ActiveBoosts.RemoveAll(x => x.TimeLeft <= 0);
        bool refreshView = false;
        foreach (var booster in Game.Instance.ActiveBoosts)
        {
            if (booster.TimeLeft > 0)
            {
                freshList.Add(booster);

                if (!visibleBoosts.Contains(booster))
                {
                    refreshView = true;
                    visibleBoosts.Add(booster);
                }
            }
        }

        // An expired booster leaves visibleBoosts longer than freshList, which also forces a
        // rebuild.
        if (visibleBoosts.Count != freshList.Count)
        {
            refreshView = true;
        }

        if (refreshView)
        {
            shownBoost = 0;
            visibleBoosts = freshList;
            activeBoostsContainer.SetActive(visibleBoosts.Count > 0);
            noBoostsContainer.SetActive(visibleBoosts.Count <= 0);
            if (visibleBoosts.Count > 0)
            {
                currentSprite.spriteName = nextSprite.spriteName = visibleBoosts[0].BoosterName;
            }
            manyPlaceholder.SetActive(visibleBoosts.Count > 1);
            // Starting one below bufferSeconds makes the first rotation come three ticks after a
            // rebuild; later rotations come every four ticks.
            remainingSeconds = bufferSeconds - 1;
        }
        else if (visibleBoosts.Count > 1)
        {
            remainingSeconds--;
            if (remainingSeconds <= 0)
            {
                remainingSeconds = bufferSeconds;
                ShowNext();
            }
        }

        if (visibleBoosts.Count > 0)
        {
            timerLabel.text = Utils.FormatTime(visibleBoosts[shownBoost].TimeLeft);
        }
        else
        {
            activeBoostsContainer.SetActive(false);
            noBoostsContainer.SetActive(true);
        }
    }

    public void OnDisable()
    {
        CancelInvoke("CheckForBoosters");
    }

    public void ShowNext()
    {
        // Wraps round: with 3 boosters and index 2 shown, the next index is 0.
        newShownBoost = (shownBoost + 1)%visibleBoosts.Count;
        nextSprite.spriteName = visibleBoosts[newShownBoost].BoosterName;
        thisAnimator.SetTrigger("ShowNext");
    }

    public void FromAnimationAboutToSwitch()
    {
        currentSprite.spriteName = nextSprite.spriteName;
        // Falls back to 0 if the list shrank between ShowNext and this call.
        shownBoost = newShownBoost < visibleBoosts.Count ? newShownBoost : 0;

        if (visibleBoosts.Count > shownBoost)
        {
            timerLabel.text = Utils.FormatTime(visibleBoosts[shownBoost].TimeLeft);
        }
    }
}

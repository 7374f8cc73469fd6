/*
 * Shows the embassy window: a troop-capacity line plus one of three views, chosen by whether the
 * user is in an alliance and whether reinforcements are present. SetActiveView picks the view and
 * runs again on each GameManager.UpdateReinforcements event while the window is enabled. When
 * troops are present, GetBuildingStatus rebuilds the grid of troop listings from the nested
 * reinforcement data. Sending reinforcements home asks for confirmation first. A request coroutine
 * then releases the troops locally on success and redraws the window.
 */
using System;
using I2.Loc;
using UnityEngine;

public class UIEmbassyWindow : MonoBehaviour
{
    [Header("Components")]
    public UILabel troopCapacity;
    public UIButton sendReinforcementsHome;
    public UIButton moreInformation;

    [Header("Views")]
    public GameObject viewHolder;
    public GameObject activeReinforcementsView;
    public GameObject noReinforecementsView;
    public GameObject noAllianceView;

    [Header( "Reinforcement View Components" )]
    public GameObject troopPrefab;
    public UIGrid grid;
    public UIScrollView scrollView;

    private EmbassyBuildingDetails embassyDetails;

    void OnEnable()
    {
        SetActiveView();
        // The handler is removed in OnDisable, so it is attached only while the window is shown.
        GameManager.UpdateReinforcements += SetActiveView;
    }

    void OnDisable()
    {
        // Emptying the grid on disable means no stale rows remain if the window reopens without
        // reinforcements.
        ClearList();
        GameManager.UpdateReinforcements -= SetActiveView;
    }

    void Awake()
    {
        grid.onCustomSort = (Comparison<Transform>) Utils.SortByIdReversed;
    }

    void Start ()
    {
        EventDelegate.Add(sendReinforcementsHome.onClick, new EventDelegate.Callback(SendReinforcementsHome));
    }

    private void SetActiveView()
    {
        embassyDetails = Game.Instance.EmbassyDetails;
        bool isInAlliance = Game.Instance.User.IsInAlliance;
        NGUITools.SetActive(sendReinforcementsHome.gameObject, isInAlliance);
        NGUITools.SetActive(moreInformation.gameObject, isInAlliance);
        NGUITools.SetActive(troopCapacity.gameObject, isInAlliance);
        if (isInAlliance)
        {
            // Shows received troops over capacity, with both numbers formatted through
            // Utils.FormatNumber.
            troopCapacity.text = ScriptLocalization.ReinforceCapacity + ": " + Utils.FormatNumber(embassyDetails.TotalReinforcementsReceived) + " / " + Utils.FormatNumber(embassyDetails.TroopCapacity);
            if (embassyDetails.AreReinforcementsPresent )
            {
                sendReinforcementsHome.isEnabled = true;
                GetBuildingStatus();
            }
            else
            {
                // The send-home button is hidden outside an alliance and disabled here, so it can
                // only be used while troops are present.
                ShowView(noReinforecementsView);
                sendReinforcementsHome.isEnabled = false;
            }
        }
        else
            ShowView(noAllianceView);
    }

    private void ShowView(GameObject view)
    {
        // Hides every child of viewHolder before showing the chosen one, so exactly one view is
        // visible when view is a child of viewHolder.
        NGUITools.SetActiveChildren(viewHolder, false);
        NGUITools.SetActive(view, true);
    }

    private void ClearList()
    {
        // Always takes child 0. The loop relies on NGUITools.Destroy detaching the child at once,
        // so childCount drops on each pass.
        while (grid.transform.childCount > 0)
        {
            NGUITools.Destroy(grid.transform.GetChild(0).gameObject);
        }
    }

    public void SendReinforcementsHome()
    {
        // The confirm callback starts the request and closes the modal. The cancel callback only
        // closes the modal.
        GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(delegate
        {
            StartCoroutine(ISendReinforcementsHome());
            GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
        }, delegate
        {
            GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
        }, ScriptLocalization.Notice, ScriptLocalization.SendReinforcementsHomePopUpMessage, false);
        UIModal.Instance.Show(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject, 0.0f, true);
    }

    private System.Collections.IEnumerator ISendReinforcementsHome()
    {
        // Disabled for the whole request so it cannot be sent twice. On failure it is re-enabled.
        // On success SetActiveView sets it from the new reinforcement state.
        sendReinforcementsHome.isEnabled = false;

        Response response = new Response();
        yield return StartCoroutine(RequestManager.Instance.SendReinforcementsHome(response));

        if (response.Code == Response.STATUS_OK)
        {
            // Troops are released locally only after the server reports STATUS_OK, and the window
            // is then redrawn from the updated details.
            Game.Instance.EmbassyDetails.ReleaseTroops();
            SetActiveView();
        }
        else
        {
            UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted, ScriptLocalization.PleaseTryAgainLater, "error_icon");
            sendReinforcementsHome.isEnabled = true;
        }

        yield return null;
    }

    private void GetBuildingStatus()
    {
        ClearList();
        scrollView.SetDragAmount(0, 0, false); // Set initial position to be on top

        byte troopTier;
        byte troopType;
        // Toggles on every row across both loops, so rows alternate between 0.6 and 0 background
        // alpha, starting with 0.6.
        bool backGroundBoolean = true;

        // Outer keys are troop tiers and inner keys are troop types, with the troop count as the
        // value. For example, tier 2, type 1, count 300 gives a row with amount 300 and sprite
        // "troop_tier_2_1".
        foreach (var troop in embassyDetails.ReinforcementsReceived.NodesWithKeys)
        {
            troopTier = Convert.ToByte(troop.Key);
            foreach ( var singleTroopType in troop.Value.NodesWithKeys)
            {
                troopType = ConvertJson.ToByte(singleTroopType.Key);

                GameObject troopListing = NGUITools.AddChild(grid.gameObject, troopPrefab);
                UITroopReinforcementListing listing = troopListing.GetComponent<UITroopReinforcementListing>();

                UIWidget widget = troopListing.GetComponent<UIWidget>();

                
                if (backGroundBoolean)
                {
                    listing.background.alpha = 0.6f;
                    backGroundBoolean = false;
                }
                else
                {
                    listing.background.alpha = 0;
                    backGroundBoolean = true;
                }

                uint troopCount = ConvertJson.ToUInt32(singleTroopType.Value);

                troopListing.name = troopCount.ToString();

                listing.troopName.text = TroopTypes.GetNameFromTierAndType(troopTier, troopType);
                listing.troopAmount.text = Utils.FormatNumber(troopCount);

                string tierTypeForSprite = "troop_tier_" + troopTier + "_" + troopType;
                listing.troopIcon.spriteName = tierTypeForSprite;

                // Anchoring both edges to the scroll view with zero offset makes each row span the
                // scroll view's full width.
                widget.leftAnchor.target = scrollView.transform;
                widget.rightAnchor.target = scrollView.transform;
                widget.leftAnchor.absolute = 0;
                widget.rightAnchor.absolute = 0;
                widget.ResetAndUpdateAnchors();
            }
        }

        // Reposition runs once, after all rows exist, so the custom sort sees the full list.
        grid.Reposition();
        ShowView(activeReinforcementsView);
    }
}

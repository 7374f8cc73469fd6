/*
 * Shows a target's embassy capacity before reinforcing. ShowReinforceModal stores the target
 * coordinates and then shows this modal on its own; OnEnable reads those coordinates, so they have
 * to be set first. OnEnable resets the view and starts CheckTargetEmbassy, which queries the
 * server and shows either the embassy fill state or the no-embassy state. The send button opens
 * the reinforce window with the stored coordinates and capacity.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class UIReinforceStatusModal : MonoBehaviour
{
    public UIProgressBar progressBar;
    public UILabel progressBarLabel;
    public UIButton sendReinforcementsButton;
    public GameObject noEmbassyState;
    public GameObject embassyState;

    private Vector2 targetCoordinates;
    private uint targetEmbasyCapacity;

    void OnEnable()
    {
        // The button stays disabled and both states stay hidden until a response arrives, so a
        // failed request leaves both hidden.
        sendReinforcementsButton.isEnabled = false;
        targetEmbasyCapacity = 0;
        progressBar.value = 0f;
        progressBarLabel.text = string.Empty;
        NGUITools.SetActive(noEmbassyState, false);
        NGUITools.SetActive(embassyState, false);

        StartCoroutine(CheckTargetEmbassy());
    }

    public void ShowReinforceModal(Vector2 _targetCoordinates)
    {
        targetCoordinates = _targetCoordinates;
        UIModal.Instance.HideExistingAndShow(GameManager.Instance.uiModals.reinforceStatusModal.gameObject, 0f);
    }

    void Start()
    {
        EventDelegate.Add(sendReinforcementsButton.onClick, ShowSendReinforcementsWindow);
    }

    public void ShowSendReinforcementsWindow()
    {
        MilitaryManager.ShowReinforceWindow(targetCoordinates, targetEmbasyCapacity);
    }

    private IEnumerator CheckTargetEmbassy()
    {

        Response response = new Response();

        // The coordinates are truncated to uint for the request.
        yield return StartCoroutine(RequestManager.Instance.CheckTargetEmbassy((uint)targetCoordinates.x, (uint)targetCoordinates.y, response));

        if (response.Code == Response.STATUS_OK)
        {
            EmbassyBuildingDetails ebd = new EmbassyBuildingDetails(response.Message);

            // Level 0 shows the no-embassy state with the button disabled.
            if (ebd.Level > 0)
            {
                sendReinforcementsButton.isEnabled = true;
                // Example: 300 received against a capacity of 1200 gives 0.25 and the label "300 /
                // 1200", with both numbers formatted.
                progressBar.value = ebd.TotalReinforcementsReceived / (float)ebd.TroopCapacity;
                progressBarLabel.text = Utils.FormatNumber(ebd.TotalReinforcementsReceived) + " / " + Utils.FormatNumber(ebd.TroopCapacity);
                targetEmbasyCapacity = ebd.TroopCapacity;
                NGUITools.SetActive(noEmbassyState, false);
                NGUITools.SetActive(embassyState, true);
            }
            else
            {
                sendReinforcementsButton.isEnabled = false;
                NGUITools.SetActive(noEmbassyState, true);
                NGUITools.SetActive(embassyState, false);
            }
        }

        yield return null;
    }
}

/*
 * On click, shows, hides, or hides existing modals and then shows a view through UIModal. It uses
 * a configurable delay, 0.6 seconds by default, and an optional dark overlay, and then runs the
 * onClick delegates.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIModalButton : MonoBehaviour
{
    [SerializeField]
    public UIModalButton.ModalAction mAction;

    public bool darkOverlay;
    public GameObject view;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    public float delayModal = 0.6f;

    public void OnClick()
    {
        switch (mAction)
        {
            case ModalAction.Show:
                // A plain Show clears any queued after-hide action.
                GameManager.Instance.ExecuteAfterHideAll = GameManager.QueueAction.None;
                UIModal.Instance.Show(view, delayModal, darkOverlay);
                break;
            case ModalAction.Hide:
                UIModal.Instance.Hide(view, delayModal);
                break;
            case ModalAction.HideExistingAndShow:
                UIModal.Instance.HideExistingAndShow(view, delayModal, darkOverlay);
                break;
        }

        // The onClick delegates run after the modal action in every mode.
        EventDelegate.Execute(onClick);
    }

    public enum ModalAction
    {
        Show = 0,
        Hide = 1,
        HideExistingAndShow = 2
    }
}

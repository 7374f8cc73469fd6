/*
 * Manages one alliance member. SetUser stores the member and the alliance and enables each action
 * button by comparing the viewer's rank with the member's rank and checking whether the viewer
 * leads the alliance; the handlers then act on the stored member. Kick and transfer both go
 * through the shared confirmation modal. After a successful transfer, the members and the alliance
 * are refetched, and UpdateAlliance is subscribed to GameManager.UpdateAlliance until OnDisable
 * removes it.
 */
using UnityEngine;
using I2.Loc;

public class UIManageAllianceMemberModal : MonoBehaviour
{
    public UILabel userName;
    public UIButton goToButton;
    public UIButton giftButton;
    public UIButton messageButton;
    public UIButton promoteOrDemoteButton;
    public UIButton kickButton;
    public UIButton transferLeadership;

    private AllianceMember allianceMember;
    private Alliance alliance;

    public void SetUser(AllianceMember am, Alliance alliance)
    {
        allianceMember = am;
        this.alliance = alliance;

        // A null member gives an empty name, and the else branch below then disables every button.
        userName.text = am != null ? am.Name : string.Empty;

        if (this.alliance != null && am != null)
        {
            goToButton.isEnabled = false;
            giftButton.isEnabled = false;
            messageButton.isEnabled = true;
            promoteOrDemoteButton.isEnabled = false;
            transferLeadership.isEnabled = false;

            // Needs a rank above the member's and above 2. Example: viewer 3 and member 2 enables
            // the button; viewer 2 and member 1 does not, because 2 is not greater than 2.
            if (Game.Instance.User.AllianceRank > am.Rank && Game.Instance.User.AllianceRank > 2)
            {
                promoteOrDemoteButton.isEnabled = true;
            }

            // Go-to needs rank 3 or higher; gift stays disabled in every case.
            if (Game.Instance.User.AllianceRank >= 3)
            {
                goToButton.isEnabled = true;
            }

            // The leader, matched by id, can kick and transfer leadership whatever the ranks are.
            if (this.alliance.LeaderId == Game.Instance.User.Id)
            {
                kickButton.isEnabled = true;
                transferLeadership.isEnabled = true;
            }

            else
            {
                kickButton.isEnabled = false;

                // A non-leader can kick only at rank 4, and only members ranked below 4.
                if (Game.Instance.User.AllianceRank == 4 && am.Rank < 4 )
                {
                    kickButton.isEnabled = true;
                }

            }
        }
        else
        {
            goToButton.isEnabled = false;
            giftButton.isEnabled = false;
            messageButton.isEnabled = false;
            promoteOrDemoteButton.isEnabled = false;
            kickButton.isEnabled = false;
            transferLeadership.isEnabled = false;
        }
    }

    /// <summary>
    /// Uses the member's display coordinates and converts the member's real kingdom to its display
    /// id.
    /// </summary>
    public void GoToUser()
    {
        GameManager.Instance.GoToMapCoordinates(allianceMember.DisplayX, allianceMember.DisplayY, Game.Instance.Kingdoms.GetDisplayKingdomId(allianceMember.RealK));
    }

    public void GiftUser()
    {
    }

    public void MessageUser()
    {
        DestinationUser destinationUser = new DestinationUser(allianceMember.UserId, allianceMember.Name);
        GameManager.Instance.ComposeMessage(destinationUser);
    }

    /// <summary>
    /// Hands the member to the rank modal and closes the other modals before showing it.
    /// </summary>
    public void PromoteOrDemoteUser()
    {
        GameManager.Instance.uiModals.changeAllianceUserRankModal.Set(allianceMember);
        UIModal.Instance.HideExistingAndShow(GameManager.Instance.uiModals.changeAllianceUserRankModal.gameObject, 0f);
    }

    public void KickUser()
    {
        // The confirm callback logs the action and kicks the member; the cancel callback logs the
        // action and closes the modal.
        GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues
        (
            delegate()
            {
                MetricsManagerHandler.Log_ActionCityView("Alliance", "Manage Members", "OK Confirm Kick User Button");

                GameManager.Instance.KickAllianceUser(allianceMember.UserId);

                
            },
            delegate()
            {
                MetricsManagerHandler.Log_ActionCityView("Alliance", "Manage Members", "Cancel Confirm Kick User Button");
                
                GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
            },
            ScriptLocalization.Kick,
            ScriptLocalization.KickUserPopUp
        );

        UIModal.Instance.Show(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject, 0f, true);
    }

    public void TransferLeadershipToUser()
    {
        GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues
        (
            delegate()
            {
                // Sends rank 5 for the member; the bool callback chooses between the success and
                // failure messages.
                GameManager.Instance.SetAllianceUserRank(allianceMember.UserId, 5, (bool val) => {
                    if (val)
                    {
                        GameManager.Instance.ShowGeneralModal(ScriptLocalization.LeadershipTransferSuccesful, string.Empty, ScriptLocalization.LeadershipTransferedSuccesfulDescription);
                        GameManager.Instance.GetAllianceMembers();
                        // Subscribes before calling GetAlliance, so the refreshed alliance reaches
                        // UpdateAlliance.
                        GameManager.UpdateAlliance += UpdateAlliance;
                        GameManager.Instance.GetAlliance();
                    }
                    else
                    {
                        GameManager.Instance.ShowGeneralModal(ScriptLocalization.LeadershipTransferFailed, string.Empty, ScriptLocalization.LeadershipTransferedFailedDescription);
                    }
                });
            },
            delegate()
            {
                GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
            },
            ScriptLocalization.TransferLeadership,
            ScriptLocalization.TransferLeadership
        );

        UIModal.Instance.Show(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject, 0f, true);
    }

    /// <summary>
    /// Stores the refreshed alliance in the static field that UIAllianceProfile reads.
    /// </summary>
    void UpdateAlliance(Alliance alliance)
    {
        UIAllianceProfile.selectedAlliance = alliance;
    }

    void OnDisable()
    {
        GameManager.UpdateAlliance -= UpdateAlliance;
    }
}

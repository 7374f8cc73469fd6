/*
 * The alliance profile window shows the alliance held in the static selectedAlliance. Management
 * buttons are enabled only when that alliance is the player's own. On enable it subscribes to the
 * alliance events, drops a selection that isn't the player's alliance and requests the player's
 * alliance; OnUpdateAlliance stores and shows it when the event fires. A reported flag change
 * turns off the flag selector mode and reloads the alliance.
 */
using UnityEngine;

public class UIAllianceProfile : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares it and it outlives the window being disabled.
	/// </summary>
	public static Alliance selectedAlliance;

	public UILabel allianceName;
	public UILabel leader;
	public UILabel power;
	public UILabel members;
	public UIButton membersButton;
	public UIButton leaveButton;
	public UISprite flag;
	public UIButton storeButton;
	public UIButton giftsButton;
	public UIButton helpButton;
	public UIButton flagButton;
	public UIButton privilegesButton;
	public UIPanel storeWindow;
	public UIPanel giftsWindow;
	public UIChangeCountryFlagModal flagModal;

	private void Awake()
	{
		EventDelegate.Set(membersButton.onClick, () => UIWindow.Show(GameManager.Instance.uiWindows.allianceMembersViews));
		EventDelegate.Set(leaveButton.onClick, ConfirmLeave);
		EventDelegate.Set(storeButton.onClick, () => UIWindow.Show(storeWindow, false));
		EventDelegate.Set(giftsButton.onClick, () => UIWindow.Show(giftsWindow, false));
		EventDelegate.Set(helpButton.onClick, () => UIWindow.Show(GameManager.Instance.uiWindows.helpRequests));
		EventDelegate.Set(privilegesButton.onClick, () => UIWindow.Show(GameManager.Instance.uiWindows.allianceRankPrivileges));
		EventDelegate.Set(flagButton.onClick, () =>
		{
			UIChangeCountryFlagModal.isAllianceCountryFlagSelector = true;
			UIModal.Instance.Show(flagModal.gameObject, 0f, true);
		});
	}

	private void OnEnable()
	{
		GameManager.UpdateAlliance += OnUpdateAlliance;
		GameManager.UpdateAllianceCountry += OnUpdateAllianceCountry;
		// A remembered alliance other than the player's is cleared, so on enable only the player's
		// own alliance, or nothing, is shown.
		if (selectedAlliance != null && selectedAlliance.Id != Game.Instance.User.AllianceId)
		{
			selectedAlliance = null;
		}
		if (Game.Instance.User.IsInAlliance)
		{
			// The view is filled again by OnUpdateAlliance when the UpdateAlliance event fires;
			// until then it shows the current selection or empty fields.
			GameManager.Instance.GetAlliance();
		}
		UpdateView();
	}

	private void OnDisable()
	{
		GameManager.UpdateAlliance -= OnUpdateAlliance;
		GameManager.UpdateAllianceCountry -= OnUpdateAllianceCountry;
	}

	private void OnUpdateAllianceCountry(string code)
	{
		// The selector mode set by flagButton is switched off once the country change is reported,
		// and the alliance is reloaded to pick up the new flag.
		UIChangeCountryFlagModal.isAllianceCountryFlagSelector = false;
		GameManager.Instance.GetAlliance();
	}

	private void OnUpdateAlliance(Alliance alliance)
	{
		selectedAlliance = alliance;
		UpdateView();
	}

	private void UpdateView()
	{
		Alliance alliance = selectedAlliance;
		// Every field falls back to empty when nothing is selected, and own is false then, so the
		// management buttons are disabled and leave is hidden.
		bool own = alliance != null && alliance.Id == Game.Instance.User.AllianceId;
		// The name is shown as the acronym in angle brackets followed by the name, e.g.
		// "<ABC>Name".
		allianceName.text = alliance != null ? "<" + alliance.Acronym + ">" + alliance.Name : string.Empty;
		leader.text = alliance != null ? alliance.LeaderName : string.Empty;
		power.text = alliance != null ? Utils.FormatNumber(alliance.Power) : string.Empty;
		members.text = alliance != null ? alliance.Members.ToString() : string.Empty;
		flag.spriteName = alliance != null ? alliance.CountryCode : string.Empty;
		membersButton.isEnabled = own;
		storeButton.isEnabled = own;
		giftsButton.isEnabled = own;
		helpButton.isEnabled = own;
		// Changing the flag also needs alliance rank 4 or higher.
		flagButton.isEnabled = own && Game.Instance.User.AllianceRank >= 4;
		NGUITools.SetActive(leaveButton.gameObject, own);
	}

	private void ConfirmLeave()
	{
		UIGeneralModalWithConfirmation modal = GameManager.Instance.uiModals.generalModalWithConfirmation;
		// Confirm closes the modal and then leaves the alliance; cancel only closes it.
		modal.SetValues(() =>
		{
			modal.CloseModal();
			GameManager.Instance.LeaveAlliance();
		}, modal.CloseModal, I2.Loc.ScriptLocalization.LeaveAlliance, I2.Loc.ScriptLocalization.Get("LeaveAllianceConfirmation"), false);
		UIModal.Instance.Show(modal.gameObject, 0f, true);
	}
}

using UnityEngine;

public class UIAllianceProfile : MonoBehaviour
{
	public static Alliance selectedAlliance;

	public UILabel allianceName;
	public UILabel leader;
	public UILabel power;
	public UILabel members;
	public UIButton membersButton;
	public UIButton leaveButton;

	private void Awake()
	{
		EventDelegate.Set(membersButton.onClick, () => UIWindow.Show(GameManager.Instance.uiWindows.allianceMembersViews));
		EventDelegate.Set(leaveButton.onClick, ConfirmLeave);
	}

	private void OnEnable()
	{
		GameManager.UpdateAlliance += OnUpdateAlliance;
		if (selectedAlliance == null || selectedAlliance.Id == Game.Instance.User.AllianceId)
		{
			GameManager.Instance.GetAlliance();
		}
		UpdateView();
	}

	private void OnDisable()
	{
		GameManager.UpdateAlliance -= OnUpdateAlliance;
	}

	private void OnUpdateAlliance(Alliance alliance)
	{
		selectedAlliance = alliance;
		UpdateView();
	}

	private void UpdateView()
	{
		Alliance alliance = selectedAlliance;
		bool own = alliance != null && alliance.Id == Game.Instance.User.AllianceId;
		allianceName.text = alliance != null ? "<" + alliance.Acronym + ">" + alliance.Name : string.Empty;
		leader.text = alliance != null ? alliance.LeaderName : string.Empty;
		power.text = alliance != null ? Utils.FormatNumber(alliance.Power) : string.Empty;
		members.text = alliance != null ? alliance.Members.ToString() : string.Empty;
		membersButton.isEnabled = own;
		NGUITools.SetActive(leaveButton.gameObject, own);
	}

	private void ConfirmLeave()
	{
		UIGeneralModalWithConfirmation modal = GameManager.Instance.uiModals.generalModalWithConfirmation;
		modal.SetValues(() =>
		{
			modal.CloseModal();
			GameManager.Instance.LeaveAlliance();
		}, modal.CloseModal, I2.Loc.ScriptLocalization.LeaveAlliance, I2.Loc.ScriptLocalization.Get("LeaveAllianceConfirmation"), false);
		UIModal.Instance.Show(modal.gameObject, 0f, true);
	}
}

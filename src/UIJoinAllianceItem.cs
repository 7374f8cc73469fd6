/*
 * Fills one row of the join-alliance list and sends a join request when its button is pressed.
 * Each time the row is enabled it links its InfiniteItemBehavior to the join-alliance tab panel
 * and to that panel's InfiniteListPopulator.
 */
using UnityEngine;
using I2.Loc;

public class UIJoinAllianceItem : MonoBehaviour {

	public UILabel		allianceLeaderLabel;
	public UILabel 		allianceNameLabel;
	public UILabel 		allianceDetails;
	public UISprite		iconSprite;
	public int			allianceID;
	public UIButton		joinButton;
	public UISprite		countryFlag;
	
	void OnEnable()
	{
		InfiniteItemBehavior item = GetComponent<InfiniteItemBehavior>();
		item.panel = GameManager.Instance.uiWindows.joinAllianceTab;
		item.listPopulator = GameManager.Instance.uiWindows.joinAllianceTab.cachedGameObject.GetComponent<InfiniteListPopulator>();
	}
	
	public void SetAlliance(string leaderName, string allianceName, string allianceAcronym, int allianceId, string spriteName, Alliance allianceObj)
	{
		allianceLeaderLabel.text = ScriptLocalization.AllianceLeader + ": " + leaderName;
		// The acronym goes in angle brackets in front of the name, so acronym "ABC" and name
		// "Knights" display as "<ABC>Knights".
		allianceNameLabel.text = "<" + allianceAcronym + ">" + allianceName;
		allianceDetails.text = ScriptLocalization.AlliancePower + ": " + Utils.FormatNumber(allianceObj.Power) + "     " + ScriptLocalization.Members + ": " + Utils.FormatNumber(allianceObj.Members) + "     " + ScriptLocalization.AllianceGiftLevel + ": " + allianceObj.GiftLevel;
		// JoinAlliance reads this stored id, so the row joins whichever alliance was set here
		// last.
		allianceID = allianceId;
		countryFlag.spriteName = allianceObj.CountryCode;
		
		EventDelegate.Add(joinButton.onClick, JoinAlliance);
	}
	
	public void JoinAlliance()
	{
 		GameManager.Instance.JointAlliance(allianceID);
		MetricsManagerHandler.Log_ActionCityView(new string[] { "Alliance", "Join Alliance", "Join Alliance Button" });
		// After the request is sent and the metric logged, ShowClean is called on UIWindow.
		UIWindow.ShowClean();
	}
}

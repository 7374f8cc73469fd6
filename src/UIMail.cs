/*
 * Runs the mail window's tabs. Toggling the mail or reports tab calls ShowView, which activates
 * the matching panel and asks GameManager for inbox or reports data. Reports come back through the
 * GameManager.UpdateReports event, which is subscribed only while the window is enabled, and
 * OnUpdateReports rebuilds one clickable row per report. A row's label comes from ReportTitle, and
 * a click puts ReportText into the shared reportDetails label. Both choose their wording by the
 * report's "type" field.
 */
using SimpleJson;
using UnityEngine;

public class UIMail : MonoBehaviour
{
	public enum View
	{
		Inbox,
		Reports,
		Compose
	}

	/// <summary>
	/// The last view shown; OnEnable reopens it, so the window comes back on the tab it was left
	/// on.
	/// </summary>
	public View selectedView;
	public UIToggle mailTab;
	public UIToggle reportsTab;
	public GameObject reportsView;
	public UIGrid reportsGrid;
	public GameObject reportRowPrefab;
	public UILabel reportDetails;

	private void Awake()
	{
		// onChange also fires when a toggle turns off, so only the toggle that became active
		// switches the view.
		EventDelegate.Add(mailTab.onChange, () => { if (mailTab.value) ShowView(View.Inbox); });
		EventDelegate.Add(reportsTab.onChange, () => { if (reportsTab.value) ShowView(View.Reports); });
	}

	private void OnEnable()
	{
		// Subscribed before ShowView is called, so a reports reply triggered from there reaches
		// OnUpdateReports.
		GameManager.UpdateReports += OnUpdateReports;
		// Without a logged-in user, no view is shown and nothing is requested.
		if (Game.Instance.User != null)
		{
			ShowView(selectedView);
		}
	}

	private void OnDisable()
	{
		GameManager.UpdateReports -= OnUpdateReports;
		GameManager.isMailOpen = false;
	}

	private void OnUpdateReports(JSONArray reports)
	{
		// The rows are rebuilt from scratch each time, so an update replaces the list instead of
		// adding to it.
		Utils.ClearChildren(reportsGrid.transform);
		foreach (JSONNode report in reports)
		{
			GameObject row = NGUITools.AddChild(reportsGrid.gameObject, reportRowPrefab);
			// The row is named by the report's "id" from the JSON.
			row.name = ConvertJson.ToString(report.GetValue("id"));
			row.GetComponent<UILabel>().text = ReportTitle(report) + " " + Utils.FormatTimeToLocalFromString(ConvertJson.ToString(report.GetValue("timestamp")));
			// A local copy, so each row's click handler keeps its own report.
			JSONNode r = report;
			EventDelegate.Set(row.GetComponent<UIButton>().onClick, () => reportDetails.text = ReportText(r));
		}
		reportsGrid.Reposition();
		// Called once the rows are built, releasing the UI block after a reports load.
		GameManager.Instance.UnBlockUI();
	}

	// A report's title, read through its model class.
	private static string ReportTitle(JSONNode report)
	{
		// The attack and rallyMember cases read their names from the nested "details" object
		// instead of the report's own fields.
		switch (ConvertJson.ToString(report.GetValue("type")))
		{
			case "scout":
				ScoutReport scout = new ScoutReport(report);
				return "Scout report: " + scout.ScouterUserName + " on " + scout.ScoutedUserName;
			case "monster":
				return "Monster report: level " + new MonsterReport(report).MonsterLevel;
			case "attack":
				JSONNode battle = report.GetValue("details");
				return "Battle report: " + ConvertJson.ToString(battle.GetValue("attacker").GetValue("name")) + " on " + ConvertJson.ToString(battle.GetValue("defender").GetValue("name"));
			case "gather":
				return "Gathering report: " + new GatherReport(report).ResourceName;
			case "invite":
				return "Invitation from " + new InviteReport(report).SenderUserName;
			case "kingTax":
				return "King's tax";
			case "shieldExpiration":
				return "Shield ended";
			case "rallyMember":
				return "Rally report: " + new RallyMemberReport(report.GetValue("details"), string.Empty).Name;
		}
		// Any other type shows its raw type string as the title, and ReportText falls back the
		// same way.
		return ConvertJson.ToString(report.GetValue("type"));
	}

	// What a report says, read through its model class.
	private static string ReportText(JSONNode report)
	{
		switch (ConvertJson.ToString(report.GetValue("type")))
		{
			case "scout":
				ScoutReport scout = new ScoutReport(report);
				return scout.ScouterUserName + " scouted " + scout.ScoutedUserName + ": about " + scout.ScoutedEstimatedTroopsNumber + " troops";
			case "monster":
				MonsterReport monster = new MonsterReport(report);
				return (monster.HasWon ? "Victory" : "Defeat") + " against a level " + monster.MonsterLevel + " monster: " + monster.TroopsLost + " troops lost, " + monster.Xp + " xp";
			case "attack":
				JSONNode battle = report.GetValue("details");
				return ConvertJson.ToString(battle.GetValue("attacker").GetValue("name")) + " attacked " + ConvertJson.ToString(battle.GetValue("defender").GetValue("name")) + ": " + ConvertJson.ToString(battle.GetValue("result")) + ", " + ConvertJson.ToInt32(battle.GetValue("troopsLost")) + " troops lost";
			case "gather":
				GatherReport gather = new GatherReport(report);
				return "Gathered " + gather.ResourceAmount + " " + gather.ResourceName;
			case "invite":
				InviteReport invite = new InviteReport(report);
				return invite.SenderUserName + " invited you: " + invite.GoldAmount + " gold";
			case "kingTax":
				string taxes = string.Empty;
				// TradedResources is keyed by resource type number. Each entry adds " <resource
				// name> <amount>", so key "1" with value 500 adds ResourcesTypes.names[1] and 500.
				foreach (System.Collections.Generic.KeyValuePair<string, JSONNode> resource in new KingTaxReport(report).TradedResources.NodesWithKeys)
				{
					taxes += " " + ResourcesTypes.names[ConvertJson.ToInt32(resource.Key)] + " " + ConvertJson.ToInt32(resource.Value);
				}
				return "King's tax:" + taxes;
			case "shieldExpiration":
				ShieldExpirationRaport shield = new ShieldExpirationRaport(report);
				// ShieldType goes through FormatTime as a duration, and " by <name>" is appended
				// only when ReasonPlayer is true.
				return "Shield of " + Utils.FormatTime(shield.ShieldType) + " ended: " + shield.ReasonType + (shield.ReasonPlayer ? " by " + shield.ReasonPlayerName : string.Empty);
			case "rallyMember":
				RallyMemberReport member = new RallyMemberReport(report.GetValue("details"), string.Empty);
				return member.Name + " rallied " + member.TroopsCount + " troops, lost " + member.TroopsLost;
		}
		return ConvertJson.ToString(report.GetValue("type"));
	}

	public void ShowView(View view)
	{
		// The three panels are toggled so only the chosen one is active. Compose switches panels
		// and requests nothing.
		selectedView = view;
		NGUITools.SetActive(GameManager.Instance.uiScripts.uiInbox.gameObject, view == View.Inbox);
		NGUITools.SetActive(reportsView, view == View.Reports);
		NGUITools.SetActive(GameManager.Instance.uiScripts.uiCompose.gameObject, view == View.Compose);
		if (view == View.Inbox)
		{
			GameManager.Instance.GetInbox();
		}
		else if (view == View.Reports)
		{
			GameManager.Instance.GetReports();
		}
	}
}

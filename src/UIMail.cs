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

	public View selectedView;
	public UIToggle mailTab;
	public UIToggle reportsTab;
	public GameObject reportsView;
	public UIGrid reportsGrid;
	public GameObject reportRowPrefab;

	private void Awake()
	{
		EventDelegate.Add(mailTab.onChange, () => { if (mailTab.value) ShowView(View.Inbox); });
		EventDelegate.Add(reportsTab.onChange, () => { if (reportsTab.value) ShowView(View.Reports); });
	}

	private void OnEnable()
	{
		GameManager.UpdateReports += OnUpdateReports;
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
		Utils.ClearChildren(reportsGrid.transform);
		foreach (JSONNode report in reports)
		{
			GameObject row = NGUITools.AddChild(reportsGrid.gameObject, reportRowPrefab);
			row.name = ConvertJson.ToString(report.GetValue("id"));
			row.GetComponent<UILabel>().text = ConvertJson.ToString(report.GetValue("type")) + " " + ConvertJson.ToString(report.GetValue("timestamp"));
		}
		reportsGrid.Reposition();
		GameManager.Instance.UnBlockUI();
	}

	public void ShowView(View view)
	{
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

/*
 * Lists pending help requests as buttons and sends help for a single request or for all of them.
 * Help calls the server through GameManager, removes the helped entries from the game's local
 * list, hides the main help-all shortcut once none remain, and rebuilds the list. While enabled,
 * the view also rebuilds whenever GameManager raises UpdateHelpRequestsView.
 */
using SimpleJson;
using UnityEngine;

// Help requests from Game.getHelpRequests(): { "userId", "name", "type", "helps_received", "helps_requested" }.
public class UIHelpRequestsView : MonoBehaviour
{
	public UIGrid grid;
	public GameObject rowPrefab;
	public UIButton helpAllButton;

	private void Awake()
	{
		EventDelegate.Set(helpAllButton.onClick, HelpAll);
	}

	private void OnEnable()
	{
		GameManager.UpdateHelpRequestsView += UpdateView;
		UpdateView();
	}

	private void OnDisable()
	{
		GameManager.UpdateHelpRequestsView -= UpdateView;
	}

	private void UpdateView()
	{
		Utils.ClearChildren(grid.transform);
		JSONArray requests = Game.Instance.getHelpRequests();
		for (int i = 0; i < requests.Count; i++)
		{
			JSONNode request = requests[i];
			GameObject row = NGUITools.AddChild(grid.gameObject, rowPrefab);
			row.name = ConvertJson.ToString(request.GetValue("userId")) + "_" + ConvertJson.ToString(request.GetValue("type"));
			row.GetComponent<UILabel>().text = ConvertJson.ToString(request.GetValue("name")) + ": " + ConvertJson.ToString(request.GetValue("type")) + " " + ConvertJson.ToString(request.GetValue("helps_received")) + "/" + ConvertJson.ToString(request.GetValue("helps_requested"));
			// The lambda captures this row's own request, which is declared inside the loop, so
			// each button helps only its requester.
			EventDelegate.Set(row.GetComponent<UIButton>().onClick, () =>
			{
				JSONArray users = new JSONArray();
				users.Add(request);
				Help(users);
			});
		}
		grid.Reposition();
		// With no requests the help-all button is disabled.
		helpAllButton.isEnabled = requests.Count > 0;
	}

	private void HelpAll()
	{
		JSONArray users = new JSONArray();
		foreach (JSONNode request in Game.Instance.getHelpRequests())
		{
			users.Add(request);
		}
		Help(users);
	}

	private void Help(JSONArray users)
	{
		GameManager.Instance.HelpUsers(users);
		foreach (JSONNode user in users)
		{
			Game.Instance.removeHelpRequest(user);
		}
		if (Game.Instance.getHelpRequests().Count == 0)
		{
			GameManager.Instance.uiComponents.helpAllButton.SetActive(false);
		}
		UpdateView();
	}
}

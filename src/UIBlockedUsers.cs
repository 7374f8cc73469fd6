/*
 * Lists each entry of GameManager.Instance.blockedUsers as a row while the panel is enabled. Rows
 * are keyed by user id, so an unblock event can remove just that row. Rows are rebuilt on each
 * enable and destroyed on disable.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIBlockedUsers : MonoBehaviour {

	public UIGrid grid;
	public GameObject blockedUserPrefab;
	public Transform anchorObject;
	public GameObject noBlockedUsersStatus;

	Dictionary<int, GameObject> blockedUsersGo = new Dictionary<int,GameObject>();

	void OnEnable () {


		if(GameManager.Instance.blockedUsers.Count > 0) {
			NGUITools.SetActive (noBlockedUsersStatus, false);
		} else {
			NGUITools.SetActive (noBlockedUsersStatus, true);
		}

		// Dictionary.Add throws if two entries share a UserId, so the ids must be distinct.
		foreach (var item in GameManager.Instance.blockedUsers) {

			var detailRow = NGUITools.AddChild (grid.gameObject, blockedUserPrefab);
			var w = detailRow.GetComponent<UIWidget> ();
			var block = detailRow.GetComponent<UIBlockedUser> ();

			block.Set (item.Value.AllianceAcronym, item.Value.UserName, item.Value.UserId);
			detailRow.name = item.Value.UserName;

			w.leftAnchor.target = anchorObject;
			w.leftAnchor.absolute = 20;
			w.rightAnchor.target = anchorObject;
			w.rightAnchor.absolute = -20;
			w.ResetAnchors ();
			w.UpdateAnchors ();

			blockedUsersGo.Add (item.Value.UserId, detailRow);
		}

		grid.Reposition ();

		// Subscribed after the rows exist. OnDisable removes the handler, so a disabled panel gets
		// no unblock events.
		GameManager.UnblockUserEvent += OnUnblockUser;
	}

	void OnDisable() {

		// for some reasons when Unity destroys the views the GameManager is null at this point, so check for it this way
		if (!GameManager.isShuttingDown) {
			// delete all the children since they are being added on enable
			while (grid.gameObject.transform.childCount > 0) {
				NGUITools.Destroy (grid.gameObject.transform.GetChild (0).gameObject);
			}
		}

		blockedUsersGo = new Dictionary<int, GameObject> ();

		GameManager.UnblockUserEvent -= OnUnblockUser;
	}

	/// <summary>
	/// userId must be one of the rows added here, or the indexer throws. The empty-state notice
	/// comes back once the last row is gone.
	/// </summary>
	void OnUnblockUser(int userId) {
		NGUITools.Destroy (blockedUsersGo[userId]);
		blockedUsersGo.Remove (userId);
		if (blockedUsersGo.Count == 0) {
			NGUITools.SetActive (noBlockedUsersStatus, true);
		}
		grid.Reposition ();
	}
}

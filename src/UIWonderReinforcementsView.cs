/*
 * Each enable clears the old rows and asks the server for the target embassy of the active tile.
 * On an OK reply it fills the capacity label and adds one row for each tier and type in
 * ReinforcementsReceived. A failed request leaves the grid and the capacity label empty.
 */
using System;
using System.Collections;
using UnityEngine;
using I2.Loc;

// The troops reinforcing the wonder (uiWindows.uiWonderReinforcementsView): the wonder's garrison as the server counts it
// (the target embassy of its tile), one row a troop kind, and the capacity used.
public class UIWonderReinforcementsView : MonoBehaviour
{
	public UILabel capacity;
	public UIGrid grid;
	public GameObject rowPrefab;

	void OnEnable()
	{
		StartCoroutine(ShowGarrison());
	}

	IEnumerator ShowGarrison()
	{
		while (grid.transform.childCount > 0)
			NGUITools.Destroy(grid.transform.GetChild(0).gameObject);
		capacity.text = string.Empty;
		Vector2 at = GameManager.Instance.activeKingdomTile.GetGridPosition();
		Response response = new Response();
		// Waits for the request coroutine to finish filling response before the status is checked.
		yield return StartCoroutine(RequestManager.Instance.CheckTargetEmbassy((uint)at.x, (uint)at.y, response));
		if (response.Code != Response.STATUS_OK)
			yield break;
		EmbassyBuildingDetails garrison = new EmbassyBuildingDetails(response.Message);
		capacity.text = ScriptLocalization.ReinforceCapacity + ": " + Utils.FormatNumber(garrison.TotalReinforcementsReceived) + " / " + Utils.FormatNumber(garrison.TroopCapacity);
		// The capacity line is still shown when no reinforcements are listed.
		if (garrison.ReinforcementsReceived == null)
			yield break;
		foreach (var tier in garrison.ReinforcementsReceived.NodesWithKeys)
		{
			foreach (var type in tier.Value.NodesWithKeys)
			{
				UITroopReinforcementListing row = NGUITools.AddChild(grid.gameObject, rowPrefab).GetComponent<UITroopReinforcementListing>();
				// Rows are named tier_type, so tier 2 type 3 gives "2_3".
				row.name = tier.Key + "_" + type.Key;
				row.troopName.text = TroopTypes.GetNameFromTierAndType(Convert.ToByte(tier.Key), ConvertJson.ToByte(type.Key));
				row.troopAmount.text = Utils.FormatNumber(ConvertJson.ToUInt32(type.Value));
			}
		}
		grid.Reposition();
	}
}

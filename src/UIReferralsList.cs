/*
 * Lists the players who entered this player's referral code. Each time the list is enabled it
 * shows a preloader, fetches the referrals and adds one UIReferralListing row per entry. When it
 * is disabled, all rows are removed, so every visit starts from an empty grid.
 */
using System;
using System.Collections;
using UnityEngine;

using SimpleJson;
using I2.Loc;

public class UIReferralsList : MonoBehaviour
{
	public UIGrid grid;	
	public UIScrollView scrollView;
	public GameObject prefab;
	public GameObject preloader;
	public GameObject noReferrals;

	public UILabel noReferralsMessage;
	public UIReferAFriend uiReferAFriend;

	void Start ()
	{
		// Fills the gold placeholder from the goldRewardValue that UIReferAFriend sets in its own
		// Start method, then applies the right-to-left fix for RTL languages.
		noReferralsMessage.text 						 = ScriptLocalization.Get ("NoReferralsText").Replace("{GOLD_AMOUNT}", uiReferAFriend.goldRewardValue);
		if (LocalizationManager.IsRight2Left)
			noReferralsMessage.text 					 = LocalizationManager.ApplyRTLfix (noReferralsMessage.text);
	}

	IEnumerator IGetReferrals ()
	{
		Response response 								 = new Response ();
		JSONArray referralsObject 						 = null;
		yield return StartCoroutine (RequestManager.Instance.GetReferrals (response));
		
		// A 500 response only raises an error notification and adds no rows.
		if (response.Code == 500)
			UINotification.Instance.Show (ScriptLocalization.ActionNotCompleted, ScriptLocalization.PleaseTryAgainLater, "error_icon");
		else
		{
			referralsObject 							 = response.Message.GetValue ("referrals") as JSONArray;
			if (referralsObject != null)
				DisplayReferrals (referralsObject);
		}

		// The "no referrals" view is shown when the request failed, the key was missing or the
		// array was empty. The preloader is hidden in every case.
		if (referralsObject != null && referralsObject.Count > 0)
			NGUITools.SetActive (noReferrals, false);
		else
			NGUITools.SetActive (noReferrals, true);
		NGUITools.SetActive (preloader, false);
	}

	/// <summary>
	/// Each row is stretched to the scroll view's full width with no inset, and is filled from the
	/// keys name, allianceAcronym, id and castleLevel.
	/// </summary>
	void DisplayReferrals (JSONArray obj)
	{
		foreach (JSONNode item in obj)
		{
			GameObject reward 							 = NGUITools.AddChild(grid.gameObject, prefab);
			UIReferralListing listing 					 = reward.GetComponent<UIReferralListing> ();
			UIWidget uiWidget 							 = reward.GetComponent<UIWidget> ();
			
			uiWidget.leftAnchor.target 					 = scrollView.transform;								
			uiWidget.rightAnchor.target 				 = scrollView.transform;
			uiWidget.leftAnchor.absolute 				 = 0;
			uiWidget.rightAnchor.absolute 				 = 0;
			uiWidget.ResetAndUpdateAnchors ();

			listing.Set (ConvertJson.ToString (item.GetValue ("name")), 
			             ConvertJson.ToString (item.GetValue ("allianceAcronym")), 
			             ConvertJson.ToInt32 (item.GetValue ("id")), 
			             ConvertJson.ToInt32 (item.GetValue ("castleLevel")));
		}
		grid.Reposition ();
	}
	
	void OnEnable ()
	{
		NGUITools.SetActive (preloader, true);
		StartCoroutine(IGetReferrals ());
	}

	void OnDisable ()
	{
		// The loop ends only if NGUITools.Destroy removes each child from the grid at once, since
		// childCount has to drop on every pass.
		while (grid.transform.childCount > 0)
			NGUITools.Destroy (grid.transform.GetChild (0).gameObject);
	}
}
